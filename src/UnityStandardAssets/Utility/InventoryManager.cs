/*
 * Keeps a survival game's inventory in PlayerPrefs and mirrors it onto UI Text counters and
 * armoury buttons. Trigger callbacks on this object record the world item the player has reached
 * in itemfound and show the matching pick button. The public pick methods, wired to those buttons,
 * add a fixed amount to the stored stock, bump Objectives counters and hide the world object after
 * a short delay. Crafting methods check stock against a recipe, deduct it, set a one-off flag or
 * raise a count, close the panel and show one of three alerts that CancelAlert clears a second
 * later. Every count lives under a PlayerPrefs key, so loaddata in Awake can rebuild the whole
 * display from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets.Utility
{
    public class InventoryManager : MonoBehaviour
    {
        /// <summary>
        /// The most recent pickable or checkpoint object entered; each pick method acts on whatever
        /// is stored here, so when triggers overlap, the last one entered wins.
        /// </summary>
        private GameObject itemfound;
        /// <summary>
        /// pickedItems holds objects waiting to be hidden and pickedWater holds water sources
        /// waiting to reappear; both are first in, first out, and each Enqueue is paired with one
        /// delayed Invoke that does the matching Dequeue.
        /// </summary>
        private Queue<GameObject> pickedItems = new Queue<GameObject>(), pickedWater = new Queue<GameObject>();
        /// <summary>
        /// Indexed by item: 0 fruit, 1 water, 2 medic, 3 stones, 4 wood, 5 rope, 6 metal, 7 meat, 8
        /// fish, 9 skin, 10 dry grass, 11 water bowl; the pick methods and the trigger handlers
        /// both rely on this order.
        /// </summary>
        public GameObject[] PickButton;
        /// <summary>
        /// UI objects whose Text component shows the stock count for each resource.
        /// </summary>
        public GameObject fruitcntr, watercntr, mediccntr, stonecntr, woodcntr, ropecntr, metalcntr,
            meatcntr, fishcntr, skincntr, drygrasscntr, arrowcntr;
        /// <summary>
        /// armouryItem buttons are enabled as items become available: 0 to 7 follow the same order
        /// as the craft counters and flags below, 8 to 11 are the raft, home, shack and stairs
        /// checkpoints, and 12 is the water bowl. CraftPanels are indexed by recipe, 0 for the axe
        /// through 12 for arrows.
        /// </summary>
        public GameObject[] armouryItem, CraftPanels;
        /// <summary>
        /// Three mutually exclusive results of a craft attempt: already crafted, not enough stock,
        /// crafted successfully.
        /// </summary>
        public GameObject alertcrafted, alertnostock, alertcraftitsc;
        /// <summary>
        /// Text counters for crafted consumables: 0 spear, 1 fire, 2 skin, 3 traps, 4 raft, 5
        /// stairs, 6 arrows.
        /// </summary>
        public GameObject[] craftcounter;
        public GameObject CraftHomePrompt, waterBowltoFill,WaterBubbles,BowlGlow,player;
        /// <summary>
        /// Static so other scripts can read it without a reference; it is cleared in Start and set
        /// by EndBubbles once the player has drunk from the bowl.
        /// </summary>
        public static bool WaterFound;

        /// <summary>
        /// Shared message line reused by every pick and trigger handler; each writer overwrites the
        /// previous text.
        /// </summary>
        public GameObject Prompt;
        public static int watercounter, fruitcounter, woodcounter, metalcounter, ropecounter, stonecounter;
        /// <summary>
        /// When false, a picked water source comes back after five seconds; when true, it stays
        /// hidden.
        /// </summary>
        public bool waterobjective;

        /// <summary>
        /// Runs before any Start, so the counters and buttons already reflect saved data by the
        /// first frame.
        /// </summary>
        private void Awake()
        {
            loaddata();
        }

        private void Start()
        {
            // Resets the flag on each scene load, because a static field keeps its value across
            // scenes.
            WaterFound = false;
        }

        private void Update()
        {
           
          
        }


        /// <summary>
        /// PlayerPrefs.GetInt returns 0 for a key that was never saved, so a fresh game shows zeros
        /// everywhere.
        /// </summary>
        void loaddata()
        {
            fruitcntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("FruitStock");

            watercntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("WaterStock");

            mediccntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("MedicStock");

            stonecntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("StoneStock");

            woodcntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("WoodStock");

            ropecntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("RopeStock");

            metalcntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("MetalStock");

            meatcntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("MeatStock");

            fishcntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("FishStock");

            skincntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("SkinStock");

            drygrasscntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("DryGrassStock");

            // Crafted counters get a leading space here, while the crafting methods later write
            // "Crafted " or "Arrows " in front of the same numbers.
            craftcounter[0].GetComponent<Text>().text = " " + PlayerPrefs.GetInt("Spear");
            craftcounter[1].GetComponent<Text>().text = " " + PlayerPrefs.GetInt("Fire");
            craftcounter[2].GetComponent<Text>().text = " " + PlayerPrefs.GetInt("Skin");
            craftcounter[3].GetComponent<Text>().text = " " + PlayerPrefs.GetInt("Traps");
            craftcounter[4].GetComponent<Text>().text = " " + PlayerPrefs.GetInt("Raft");
            craftcounter[5].GetComponent<Text>().text = " " + PlayerPrefs.GetInt("Stairs");
            craftcounter[6].GetComponent<Text>().text = " " + PlayerPrefs.GetInt("Arrows");

            // One-off tools use a flag equal to 1, while consumables from index 4 on only need a
            // count above zero. This method only ever enables buttons and never disables one
            // already enabled in the scene.
            if (PlayerPrefs.GetInt("Axe") == 1)
            {

                armouryItem[0].GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("Bow") == 1)
            {

                armouryItem[1].GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("Sword") == 1)
            {

                armouryItem[2].GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("Knife") == 1)
            {

                armouryItem[3].GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("Spear") > 0)
            {
                armouryItem[4].GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("Fire") > 0)
            {
                armouryItem[5].GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("Skin") > 0)
            {
                armouryItem[6].GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("Traps") > 0)
            {
                armouryItem[7].GetComponent<Button>().interactable = true;
            }
        }

        /// <summary>
        /// Called on every physics step while the player stays inside a water trigger, so the
        /// prompt and button keep being reasserted for as long as the overlap lasts.
        /// </summary>
        void OnTriggerStay(Collider coll)
        {
            if (coll.tag == "Water")
            {
                // Two conditions must both hold before water can be picked: HasBowl, set by
                // CraftBowlNow, and the bowl object actually being active in the hierarchy.
                if (PlayerPrefs.GetInt("HasBowl") == 1)
                {

                    // Only this branch stores itemfound, so pickWater always acts on the water
                    // source last seen with the bowl ready.
                    if (waterBowltoFill.activeInHierarchy)
                    {
                        PickButton[1].SetActive(true);
                        itemfound = coll.gameObject;
                    }
                    else
                    {
                        // The player owns a bowl but does not have it out, so the prompt turns
                        // red.
                        Prompt.GetComponent<Text>().text = "take the bowl from armoury";
                        Prompt.GetComponent<Text>().color = Color.red;
                        Prompt.SetActive(true);
                    }
                }
                else
                {
                    Prompt.GetComponent<Text>().text = "Craft the water bowl from mud";
                    Prompt.SetActive(true);
                }

            }
        }

        /// <summary>
        /// Most tags only reveal a pick button and remember the object; checkpoints enable an
        /// armoury button instead, and seeds are collected immediately without any button.
        /// </summary>
        void OnTriggerEnter(Collider col)
        {
            switch (col.tag)
            {
                case "Fruit":
                    PickButton[0].SetActive(true);
                    itemfound = col.gameObject;
                    break;

                case "Medic":
                    PickButton[2].SetActive(true);
                    itemfound = col.gameObject;
                    break;

                case "Stones":
                    PickButton[3].SetActive(true);
                    itemfound = col.gameObject;
                    break;

                case "Wood":
                    PickButton[4].SetActive(true);
                    itemfound = col.gameObject;
                    break;

                case "Rope":
                    PickButton[5].SetActive(true);
                    itemfound = col.gameObject;
                    break;

                case "Metal":
                    PickButton[6].SetActive(true);
                    itemfound = col.gameObject;
                    break;

                case "Meat":
                    PickButton[7].SetActive(true);
                    itemfound = col.gameObject;
                    break;

                case "Fish":
                    PickButton[8].SetActive(true);
                    itemfound = col.gameObject;
                    break;

                case "Skin":
                    PickButton[9].SetActive(true);
                    itemfound = col.gameObject;
                    break;

                case "DryGrass":
                    PickButton[10].SetActive(true);
                    itemfound = col.gameObject;
                    break;

                // The armoury button is enabled in both branches, but the craft prompt only
                // appears while the home is unbuilt, and is hidden again three seconds later by
                // hidemenudelay.
                case "HomeCP":
                    if (PlayerPrefs.GetInt("WoodHome") == 0)
                    {
                        armouryItem[9].GetComponent<Button>().interactable = true;
                        CraftHomePrompt.SetActive(true);
                        itemfound = col.gameObject;
                        Invoke("hidemenudelay", 3);
                    }
                    else
                    {
                        armouryItem[9].GetComponent<Button>().interactable = true;
                    }
                    break;

                // Unlike HomeCP, nothing is enabled once the shack flag is set.
                case "ShackCP":
                    if (PlayerPrefs.GetInt("ShackHome") == 0)
                    {
                        armouryItem[10].GetComponent<Button>().interactable = true;
                        CraftHomePrompt.SetActive(true);
                        itemfound = col.gameObject;
                        Invoke("hidemenudelay", 3);
                    }
                    break;

                // The stairs key here is the same count that craftStairs increments, so the prompt
                // only shows before the first set is crafted.
                case "StairsCP":
                    if (PlayerPrefs.GetInt("Stairs") == 0)
                    {
                        armouryItem[11].GetComponent<Button>().interactable = true;
                        CraftHomePrompt.SetActive(true);
                        itemfound = col.gameObject;
                        Invoke("hidemenudelay", 3);
                    }
                    break;

                // No saved flag is checked, so the raft prompt appears on every entry.
                case "RaftCP":


                    armouryItem[8].GetComponent<Button>().interactable = true;
                    CraftHomePrompt.SetActive(true);
                    itemfound = col.gameObject;
                    print("raftPosReached");
                    Invoke("hidemenudelay", 3);

                    break;

                // Does not set itemfound; ShowWaterBowl does not need a target object.
                case "WaterBowl":
                    PickButton[11].SetActive(true);
                    break;

                    case "Seeds":
                    // Seeds are taken on contact: the counter rises and the object is deactivated
                    // at once, with no delay or queue.
                    Objectives.seedsCollect += 1;
                    col.transform.gameObject.SetActive(false);
                    Prompt.GetComponent<Text>().text = "Seeds taken! now go to plantation area";
                    Prompt.SetActive(true);

                    break;

            }
        }

        /// <summary>
        /// Scheduled three seconds after a checkpoint prompt is shown; if the player leaves
        /// earlier, OnTriggerExit has already hidden it.
        /// </summary>
        void hidemenudelay()
        {
            CraftHomePrompt.SetActive(false);
        }

        /// <summary>
        /// Dequeues the oldest entry, not the current itemfound, so two quick picks each hide their
        /// own object in order. If this runs with the queue empty, Dequeue throws
        /// InvalidOperationException.
        /// </summary>
        void HideItemFound()
        {
            pickedItems.Dequeue().SetActive(false);
        }

        //.........................PICK BUTTON ITEMS...............................

        #region pick button flags

        public void pickFruit()
        {
            if (player != null)
            {
                // The animation trigger is optional because player may be left unassigned; the
                // stock update below runs either way.
                player.GetComponent<Animator>().SetTrigger("TakeItem");
                }
            Objectives.FruitCollect += 1;
            // Read, add and write back: a saved 7 becomes 10, and the counter Text is refreshed
            // from the stored value rather than from a local copy.
            PlayerPrefs.SetInt("FruitStock", PlayerPrefs.GetInt("FruitStock") + 3);
            fruitcntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("FruitStock");
            Prompt.GetComponent<Text>().text = "3 Fruits added to your Food Catagory";
            Prompt.SetActive(true);
            PickButton[0].SetActive(false);
            // The object stays visible for 0.8 seconds while the take animation plays, then
            // HideItemFound deactivates it.
            pickedItems.Enqueue(itemfound);
            Invoke("HideItemFound", 0.8f);
        }

        public void pickWater()
        {
            if (player != null)
            {
                player.GetComponent<Animator>().SetTrigger("FillWater");
            }
            // Water adds 1 per pick, and unlike the other items the source is hidden at once
            // instead of after a delay.
            PlayerPrefs.SetInt("WaterStock", PlayerPrefs.GetInt("WaterStock") + 1); //SAVE WATER TO INVENTORY;
            watercntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("WaterStock");
            PickButton[1].SetActive(false);
            if (!waterobjective)
            {
                itemfound.SetActive(false);
                Prompt.GetComponent<Text>().text = "water added to your inventory";
                Prompt.SetActive(true);
                // Queued so Reappearwater can bring back the oldest hidden source; sources picked
                // five seconds apart reappear in the same order.
                pickedWater.Enqueue(itemfound);
                Invoke("Reappearwater", 5f);
            }
            else
            {
                // With the objective flag set, the source is hidden without a prompt and never
                // queued, so it does not come back.
                itemfound.SetActive(false);
            }


        }

        /// <summary>
        /// Each call reactivates exactly one source, matching the one Invoke scheduled per queued
        /// pick.
        /// </summary>
        void Reappearwater()
        {
            pickedWater.Dequeue().SetActive(true);
        }

        public void pickMedic()
        {
            if (player != null)
            {
                player.GetComponent<Animator>().SetTrigger("TakeItem");
            }
            // Bandages add 3 per pick and, unlike most resources, do not touch any Objectives
            // counter.
            PlayerPrefs.SetInt("MedicStock", PlayerPrefs.GetInt("MedicStock") + 3);
            mediccntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("MedicStock");
            PickButton[2].SetActive(false);
            pickedItems.Enqueue(itemfound);
            Invoke("HideItemFound", 0.8f);
            Prompt.GetComponent<Text>().text = "3 bandages added to your Medic Catagory";
            Prompt.SetActive(true);
        }

        public void pickStones()
        {
            if (player != null)
            {
                player.GetComponent<Animator>().SetTrigger("TakeItem");
            }
            Objectives.StonesCollect += 1;
            // Stones and wood give 5 per pick, the largest amount of any resource.
            PlayerPrefs.SetInt("StoneStock", PlayerPrefs.GetInt("StoneStock") + 5);
            stonecntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("StoneStock");
            PickButton[3].SetActive(false);
            pickedItems.Enqueue(itemfound);
            Invoke("HideItemFound", 0.8f);
            Prompt.GetComponent<Text>().text = "5 stones added to your Resources";
            Prompt.SetActive(true);
        }

        public void pickWood()
        {
            if (player != null)
            {
                player.GetComponent<Animator>().SetTrigger("TakeItem");
            }
            Objectives.WoodCollect += 1;
            PlayerPrefs.SetInt("WoodStock", PlayerPrefs.GetInt("WoodStock") + 5);
            woodcntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("WoodStock");
            PickButton[4].SetActive(false);
            pickedItems.Enqueue(itemfound);
            Invoke("HideItemFound", 0.8f);
            Prompt.GetComponent<Text>().text = "5 Wood pieces added to your Resources";
            Prompt.SetActive(true);
        }

        public void pickRope()
        {
            if (player != null)
            {
                player.GetComponent<Animator>().SetTrigger("TakeItem");
            }
            Objectives.RopeCollect += 1;
            PlayerPrefs.SetInt("RopeStock", PlayerPrefs.GetInt("RopeStock") + 3);
            ropecntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("RopeStock");
            PickButton[5].SetActive(false);
            pickedItems.Enqueue(itemfound);
            Invoke("HideItemFound", 0.8f);
            Prompt.GetComponent<Text>().text = "3 Rope pieces added to your Resources";
            Prompt.SetActive(true);
        }

        public void pickMetal()
        {
            if (player != null)
            {
                player.GetComponent<Animator>().SetTrigger("TakeItem");
            }
            Objectives.MetalCollect += 1;
            PlayerPrefs.SetInt("MetalStock", PlayerPrefs.GetInt("MetalStock") + 3);
            metalcntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("MetalStock");
            PickButton[6].SetActive(false);
            pickedItems.Enqueue(itemfound);
            Invoke("HideItemFound", 0.8f);
            Prompt.GetComponent<Text>().text = "3 Metal pieces added to your Resources";
            Prompt.SetActive(true);
        }

        public void pickMeat()
        {
            if (player != null)
            {
                player.GetComponent<Animator>().SetTrigger("TakeItem");
            }
            // Picking meat counts toward hunt kills rather than a collect counter.
            Objectives.HuntKills += 1;
            PlayerPrefs.SetInt("MeatStock", PlayerPrefs.GetInt("MeatStock") + 3);
            meatcntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("MeatStock");
            PickButton[7].SetActive(false);
            pickedItems.Enqueue(itemfound);
            Invoke("HideItemFound", 0.8f);
            Prompt.GetComponent<Text>().text = "3 times meat added to your Food Catagory";
            Prompt.SetActive(true);
        }

        public void pickFish()
        {
            if (player != null)
            {
                player.GetComponent<Animator>().SetTrigger("TakeItem");
            }
            Objectives.FishCollect += 1;
            // Fish adds only 1 per pick, though its Objectives counter still rises by 1 like the
            // others.
            PlayerPrefs.SetInt("FishStock", PlayerPrefs.GetInt("FishStock") + 1);
            fishcntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("FishStock");
            PickButton[8].SetActive(false);
            pickedItems.Enqueue(itemfound);
            Invoke("HideItemFound", 0.8f);
            Prompt.GetComponent<Text>().text = "1 fish added to your Fodd Catagory";
            Prompt.SetActive(true);
        }

        public void pickSkin()
        {
            if (player != null)
            {
                player.GetComponent<Animator>().SetTrigger("TakeItem");
            }
            PlayerPrefs.SetInt("SkinStock", PlayerPrefs.GetInt("SkinStock") + 1);
            skincntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("SkinStock");
            // Skin also adds 1 and counts a predator kill.
            Objectives.PredatorKills += 1;
            PickButton[9].SetActive(false);
            pickedItems.Enqueue(itemfound);
            Invoke("HideItemFound", 0.8f);
            Prompt.GetComponent<Text>().text = "you have Lion skin in your resources";
            Prompt.SetActive(true);

        }

        public void pickDryGrass()
        {
            if (player != null)
            {
                player.GetComponent<Animator>().SetTrigger("TakeItem");
            }
            Objectives.DrygrassCollect += 1;
            // Dry grass is the only resource craftFire needs besides wood and stone.
            PlayerPrefs.SetInt("DryGrassStock", PlayerPrefs.GetInt("DryGrassStock") + 3);
            drygrasscntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("DryGrassStock");
            PickButton[10].SetActive(false);
            pickedItems.Enqueue(itemfound);
            Invoke("HideItemFound", 0.8f);
            Prompt.GetComponent<Text>().text = "3 Dry grass added to your Resources";
            Prompt.SetActive(true);
        }

        #endregion

        void reappearfruit()
        {

        }

        /// <summary>
        /// Fires for any collider leaving, so all pick buttons and the craft prompt are cleared
        /// even if the player is still inside another item's trigger.
        /// </summary>
        void OnTriggerExit(Collider col)
        {
            for (int c = 0; c < PickButton.Length; c++)
            {
                PickButton[c].SetActive(false);
            }
            CraftHomePrompt.SetActive(false);
            // Only the home button is disabled on exit; the raft, shack and stairs buttons stay
            // enabled once reached.
            armouryItem[9].GetComponent<Button>().interactable = false;
        }


        //.........................CRAFTING FUNCTIONS...............................

        void CancelAlert()
        {
            // Every craft result schedules this one second later, so all three alerts are cleared
            // together whichever one was shown.
            alertcrafted.SetActive(false);
            alertnostock.SetActive(false);
            alertcraftitsc.SetActive(false);
            // Flips InventoryButton's static show flag instead of setting it, so each call toggles
            // it once.
            InventoryButton.show = !InventoryButton.show;
        }

        /// <summary>
        /// Shows only panel i and hides all others; an index outside the array hides every panel.
        /// </summary>
        public void ChooseTobeCrafted(int i)
        {
            for (int c = 0; c < CraftPanels.Length; c++)
            {
                if (c == i)
                {
                    CraftPanels[c].SetActive(true);
                }
                else
                {
                    CraftPanels[c].SetActive(false);
                }
            }
        }
        //.................................TOOL METHODS.....................................
        public void craftAxe()
        {
            // Tools are one-off: a set flag leads straight to the already-crafted alert without
            // touching stock.
            if (PlayerPrefs.GetInt("Axe") == 0)
            {
                // Each check mirrors the deduction below, so counts can never go negative: wood 1
                // and metal 1 passes and leaves 0 and 0.
                if (PlayerPrefs.GetInt("WoodStock") > 0 && PlayerPrefs.GetInt("MetalStock") > 0)
                {
                    PlayerPrefs.SetInt("WoodStock", PlayerPrefs.GetInt("WoodStock") - 1);
                    PlayerPrefs.SetInt("MetalStock", PlayerPrefs.GetInt("MetalStock") - 1);
                    PlayerPrefs.SetInt("Axe", 1);
                    armouryItem[0].GetComponent<Button>().interactable = true;
                    CraftPanels[0].SetActive(false);
                    alertcraftitsc.SetActive(true);
                    Invoke("CancelAlert", 1f);
                }
                else
                {
                    CraftPanels[0].SetActive(false);
                    alertnostock.SetActive(true);
                    Invoke("CancelAlert", 1f);
                }
            }
            else
            {
                CraftPanels[0].SetActive(false);
                alertcrafted.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
        }

        public void craftKnife()
        {
            if (PlayerPrefs.GetInt("Knife") == 0)
            {
                if (PlayerPrefs.GetInt("WoodStock") > 0 && PlayerPrefs.GetInt("MetalStock") > 0)
                {
                    PlayerPrefs.SetInt("WoodStock", PlayerPrefs.GetInt("WoodStock") - 1);
                    PlayerPrefs.SetInt("MetalStock", PlayerPrefs.GetInt("MetalStock") - 1);
                    PlayerPrefs.SetInt("Knife", 1);
                    armouryItem[3].GetComponent<Button>().interactable = true;
                    CraftPanels[3].SetActive(false);
                    alertcraftitsc.SetActive(true);
                    Invoke("CancelAlert", 1f);
                }
                else
                {
                    CraftPanels[3].SetActive(false);
                    alertnostock.SetActive(true);
                    Invoke("CancelAlert", 1f);
                }
            }
            else
            {
                CraftPanels[3].SetActive(false);
                alertcrafted.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
        }

        public void craftBow()
        {
            // "> 1" means at least two wood, matching the 2 deducted; with wood 2 and rope 1 the
            // bow is crafted and both drop to 0.
            if (PlayerPrefs.GetInt("Bow") == 0)
            {
                if (PlayerPrefs.GetInt("WoodStock") > 1 && PlayerPrefs.GetInt("RopeStock") > 0)
                {
                    PlayerPrefs.SetInt("WoodStock", PlayerPrefs.GetInt("WoodStock") - 2);
                    PlayerPrefs.SetInt("RopeStock", PlayerPrefs.GetInt("RopeStock") - 1);
                    PlayerPrefs.SetInt("Bow", 1);
                    // A new bow also grants 3 arrows on top of any saved count, without refreshing
                    // the arrow counter text.
                    PlayerPrefs.SetInt("Arrows", PlayerPrefs.GetInt("Arrows") + 3);
                    armouryItem[1].GetComponent<Button>().interactable = true;
                    CraftPanels[1].SetActive(false);
                    alertcraftitsc.SetActive(true);
                    // Compared by exact scene name, so renaming that scene stops this objective
                    // from counting.
                    if (SceneManager.GetActiveScene().name == "scene 5")
                    {
                        Objectives.bigTasks++;
                    }
                    Invoke("CancelAlert", 1f);
                }
                else
                {
                    CraftPanels[1].SetActive(false);
                    alertnostock.SetActive(true);
                    Invoke("CancelAlert", 1f);
                }
            }
            else
            {
                CraftPanels[1].SetActive(false);
                alertcrafted.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
        }

        public void craftSword()
        {
            if (PlayerPrefs.GetInt("Sword") == 0)
            {
                // The sword reverses the knife's recipe: 1 wood and 2 metal.
                if (PlayerPrefs.GetInt("WoodStock") > 0 && PlayerPrefs.GetInt("MetalStock") > 1)
                {
                    PlayerPrefs.SetInt("WoodStock", PlayerPrefs.GetInt("WoodStock") - 1);
                    PlayerPrefs.SetInt("MetalStock", PlayerPrefs.GetInt("MetalStock") - 2);
                    PlayerPrefs.SetInt("Sword", 1);
                    armouryItem[2].GetComponent<Button>().interactable = true;
                    CraftPanels[2].SetActive(false);
                    alertcraftitsc.SetActive(true);
                    Invoke("CancelAlert", 1f);
                }
                else
                {
                    CraftPanels[2].SetActive(false);
                    alertnostock.SetActive(true);
                    Invoke("CancelAlert", 1f);
                }
            }
            else
            {
                CraftPanels[2].SetActive(false);
                alertcrafted.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
        }

        //.........................MISC ITEM METHODS...........................
        public void craftSpear()
        {

            // Consumables have no already-crafted branch; each success adds 1 and can be repeated
            // as long as stock lasts.
            if (PlayerPrefs.GetInt("WoodStock") > 0 && PlayerPrefs.GetInt("MetalStock") > 0)
            {
                PlayerPrefs.SetInt("WoodStock", PlayerPrefs.GetInt("WoodStock") - 1);
                PlayerPrefs.SetInt("MetalStock", PlayerPrefs.GetInt("MetalStock") - 1);
                PlayerPrefs.SetInt("Spear", PlayerPrefs.GetInt("Spear") + 1);
                craftcounter[0].GetComponent<Text>().text = "Crafted " + PlayerPrefs.GetInt("Spear");
                armouryItem[4].GetComponent<Button>().interactable = true;
                CraftPanels[4].SetActive(false);
                alertcraftitsc.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
            else
            {
                CraftPanels[4].SetActive(false);
                alertnostock.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
        }

        public void craftFire()
        {
            // Needs at least 4 wood, 2 stone and 1 dry grass: wood 4, stone 2, grass 1 passes and
            // leaves all three at 0, while wood 3 shows the no-stock alert.
            if (PlayerPrefs.GetInt("WoodStock") > 3 && PlayerPrefs.GetInt("StoneStock") > 1 && PlayerPrefs.GetInt("DryGrassStock") > 0)
            {
                PlayerPrefs.SetInt("WoodStock", PlayerPrefs.GetInt("WoodStock") - 4);
                PlayerPrefs.SetInt("StoneStock", PlayerPrefs.GetInt("StoneStock") - 2);
                PlayerPrefs.SetInt("DryGrassStock", PlayerPrefs.GetInt("DryGrassStock") - 1);
                PlayerPrefs.SetInt("Fire", PlayerPrefs.GetInt("Fire") + 1);
                craftcounter[1].GetComponent<Text>().text = "Crafted " + PlayerPrefs.GetInt("Fire");
                armouryItem[5].GetComponent<Button>().interactable = true;
                CraftPanels[5].SetActive(false);
                alertcraftitsc.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
            else
            {
                CraftPanels[5].SetActive(false);
                alertnostock.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
        }

        /// <summary>
        /// Turns one picked skin into one crafted skin item, tracked under the key "Skin" that
        /// loaddata reads for armoury button 6.
        /// </summary>
        public void craftShirt()
        {
            if (PlayerPrefs.GetInt("SkinStock") > 0)
            {
                PlayerPrefs.SetInt("SkinStock", PlayerPrefs.GetInt("SkinStock") - 1);
                PlayerPrefs.SetInt("Skin", PlayerPrefs.GetInt("Skin") + 1);
                craftcounter[2].GetComponent<Text>().text = "Crafted " + PlayerPrefs.GetInt("Skin");
                armouryItem[6].GetComponent<Button>().interactable = true;
                CraftPanels[6].SetActive(false);
                alertcraftitsc.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
            else
            {
                CraftPanels[6].SetActive(false);
                alertnostock.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
        }

        public void craftTraps()
        {
            // Four rope per trap: rope 4 passes and leaves 0, rope 3 fails.
            if (PlayerPrefs.GetInt("RopeStock") > 3)
            {
                PlayerPrefs.SetInt("RopeStock", PlayerPrefs.GetInt("RopeStock") - 4);
                PlayerPrefs.SetInt("Traps", PlayerPrefs.GetInt("Traps") + 1);
                craftcounter[3].GetComponent<Text>().text = "Crafted " + PlayerPrefs.GetInt("Traps");
                armouryItem[7].GetComponent<Button>().interactable = true;
                CraftPanels[7].SetActive(false);
                alertcraftitsc.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
            else
            {
                CraftPanels[7].SetActive(false);
                alertnostock.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
        }

        public void craftRaft()
        {
            // At least 10 wood and 5 rope; the raft only updates its counter and does not enable
            // an armoury button here, as button 8 comes from the RaftCP trigger.
            if (PlayerPrefs.GetInt("WoodStock") > 9 && PlayerPrefs.GetInt("RopeStock") > 4)
            {
                PlayerPrefs.SetInt("WoodStock", PlayerPrefs.GetInt("WoodStock") - 10);
                PlayerPrefs.SetInt("RopeStock", PlayerPrefs.GetInt("RopeStock") - 5);
                PlayerPrefs.SetInt("Raft", PlayerPrefs.GetInt("Raft") + 1);
                craftcounter[4].GetComponent<Text>().text = " " + PlayerPrefs.GetInt("Raft");
                CraftPanels[8].SetActive(false);

                alertcraftitsc.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
            else
            {
                CraftPanels[8].SetActive(false);
                alertnostock.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
        }
        //.....................HOME METHODS .......................................
        public void craftHome()
        {
            // The home costs 20 wood, 40 stone and 10 metal, each threshold one below its cost so
            // exact amounts succeed. Setting WoodHome also stops the HomeCP prompt from showing
            // again.
            if (PlayerPrefs.GetInt("WoodHome") == 0)
            {
                if (PlayerPrefs.GetInt("WoodStock") > 19 &&
          PlayerPrefs.GetInt("StoneStock") > 39 && PlayerPrefs.GetInt("MetalStock") > 9)
                {
                    PlayerPrefs.SetInt("WoodStock", PlayerPrefs.GetInt("WoodStock") - 20);
                    PlayerPrefs.SetInt("StoneStock", PlayerPrefs.GetInt("StoneStock") - 40);
                    PlayerPrefs.SetInt("MetalStock", PlayerPrefs.GetInt("MetalStock") - 10);
                    PlayerPrefs.SetInt("WoodHome", 1);
                    CraftPanels[9].SetActive(false);

                    alertcraftitsc.SetActive(true);
                    Invoke("CancelAlert", 1f);
                }
                else
                {
                    CraftPanels[9].SetActive(false);
                    alertnostock.SetActive(true);
                    Invoke("CancelAlert", 1f);
                }
            }
            else
            {
                CraftPanels[9].SetActive(false);
                alertcrafted.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
        }

        public void craftShack()
        {
            if (PlayerPrefs.GetInt("ShackHome") == 0)
            {
                // The shack costs 40 wood, 4 rope and 5 metal, and setting ShackHome stops the
                // ShackCP trigger from enabling its button again.
                if (PlayerPrefs.GetInt("WoodStock") > 39 &&
          PlayerPrefs.GetInt("RopeStock") > 3 && PlayerPrefs.GetInt("MetalStock") > 4)
                {
                    PlayerPrefs.SetInt("WoodStock", PlayerPrefs.GetInt("WoodStock") - 40);
                    PlayerPrefs.SetInt("RopeStock", PlayerPrefs.GetInt("RopeStock") - 4);
                    PlayerPrefs.SetInt("MetalStock", PlayerPrefs.GetInt("MetalStock") - 5);
                    PlayerPrefs.SetInt("ShackHome", 1);
                    CraftPanels[10].SetActive(false);

                    alertcraftitsc.SetActive(true);
                    Invoke("CancelAlert", 1f);
                }
                else
                {
                    CraftPanels[10].SetActive(false);
                    alertnostock.SetActive(true);
                    Invoke("CancelAlert", 1f);
                }
            }
            else
            {
                CraftPanels[10].SetActive(false);
                alertcrafted.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
        }

        public void craftStairs()
        {
            // Stairs are counted, not flagged, so they can be built more than once; after the
            // first, the StairsCP trigger no longer shows its prompt.
            if (PlayerPrefs.GetInt("WoodStock") > 19 &&
          PlayerPrefs.GetInt("MetalStock") > 2)
            {
                PlayerPrefs.SetInt("WoodStock", PlayerPrefs.GetInt("WoodStock") - 20);
                PlayerPrefs.SetInt("MetalStock", PlayerPrefs.GetInt("MetalStock") - 3);
                PlayerPrefs.SetInt("Stairs", PlayerPrefs.GetInt("Stairs") + 1);
                craftcounter[5].GetComponent<Text>().text = "Crafted " + PlayerPrefs.GetInt("Stairs");


                CraftPanels[11].SetActive(false);

                alertcraftitsc.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
            else
            {
                CraftPanels[11].SetActive(false);
                alertnostock.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
        }

        public void craftArrow()
        {
            // One wood gives three arrows, the same number a newly crafted bow adds.
            if (PlayerPrefs.GetInt("WoodStock") > 0)
            {
                PlayerPrefs.SetInt("WoodStock", PlayerPrefs.GetInt("WoodStock") -1);
                PlayerPrefs.SetInt("Arrows", PlayerPrefs.GetInt("Arrows") + 3);
                craftcounter[6].GetComponent<Text>().text = "Arrows " + PlayerPrefs.GetInt("Arrows");
                CraftPanels[12].SetActive(false);

                alertcraftitsc.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
            else
            {
                CraftPanels[12].SetActive(false);
                alertnostock.SetActive(true);
                Invoke("CancelAlert", 1f);
            }
        }


        /// <summary>
        /// Plays the animation on this object's Animator, not the player's, and defers the actual
        /// bowl to CraftBowlNow two seconds later.
        /// </summary>
        public void ShowWaterBowl()
        {
            gameObject.GetComponent<Animator>().SetTrigger("PlantTree");
            Invoke("CraftBowlNow", 2f);
            BowlGlow.SetActive(false);
            PickButton[11].SetActive(false);
        }
        /// <summary>
        /// Setting HasBowl here is what lets OnTriggerStay offer the water pick button from then
        /// on.
        /// </summary>
        void CraftBowlNow()
        {
            waterBowltoFill.SetActive(true);
            armouryItem[12].GetComponent<Button>().interactable = true;
            PlayerPrefs.SetInt("HasBowl", 1);
        }

        /// <summary>
        /// StartBubbles and EndBubbles form a pair: the first adds 4 water and shows the effect and
        /// prompt, and the second hides both and applies the drink.
        /// </summary>
        public void StartBubbles()
        {
            PlayerPrefs.SetInt("WaterStock", PlayerPrefs.GetInt("WaterStock") + 4);
            watercntr.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("WaterStock");
            Prompt.GetComponent<Text>().text = "3 glass water added to your water Catagory";
            Prompt.SetActive(true);
            WaterBubbles.SetActive(true);
        }

        public void EndBubbles()
        {
            Prompt.SetActive(false);
            WaterBubbles.SetActive(false);
            // Reads HealthManager from the assigned player object, so player must be set when this
            // runs.
            player.GetComponent<HealthManager>().DrinkWater();
            // Static, so it stays true until the next Start resets it.
            WaterFound = true;
        }
    }
    }
