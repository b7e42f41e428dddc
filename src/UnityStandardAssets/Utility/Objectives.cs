/*
 * Runs the mission logic for whichever scene is loaded. Each frame, Update picks an ObjectiveN
 * method by the active scene's name. That method sets CurrentObjective from the objectives array
 * and checks that scene's goal against location triggers, static counters or PlayerPrefs values.
 * When a goal is met it schedules LevelClearInvoke by name after a delay, which raises the static
 * LevelClear flag. Update then moves the saved "MissionCompleted" index one past this scene. Start
 * must run first, because it caches the scene, the components and the tree list, and resets the
 * shared flags.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets.Utility
{
    public class Objectives : MonoBehaviour
    {

        /// <summary>
        /// Indexed by scene number, so "scene N" shows objectives[N]; the array holds 35 entries,
        /// which keeps every call from Objective0 to Objective34 inside its bounds.
        /// </summary>
        public string[] objectives = {
        "Swim over to Beach,be careful of the whale in waters", //0
        "Go to Water point, Craft a bowl and drink water", //1
        "Find a Cave to stay the night", //2
        "Find Some Fruit to eat. Be Careful of Traps",//3
        "Find Some Wood plankets and metal pieces to craft an axe. You can find it near fallen trees and damaged cars",//4 
        "Swim over to other side.Cut Some Trees.boost up wood resources. craft bow and Arrows",//5
        "Hunt a deer for meat resources",//6
        "Craft at least 20 Stones by hitting those big Rocks. Collect it for making home base",//7
        "Swim over to other Island and start crafting home over there",//8
        "Craft some more stones to make walls for your home",//9
        "Go to Big Island and Cut some trees and collect the wood pieces. Make a roof for your home",//10
        "Go back to home island and craft roof for your home. Be aware of Predators",//11
        "find Seeds floating on water near your home island and plant those seeds in planting area",//12
        "Acquire All the resources and make a signal fire on pointed location",//13
        "Survive the attacks of wild bear.Use any means to kill it",//14
        "You need some rest.Go to home and sleep.",//15
        "A rescue boat has been wrecked up on shore of big island.Go find any survivors or resources",//16
        "Go to Fishing Point and catch some fish for eating",//17
        "Those Big Rocks have a nice view. Make Fishing BBQ Over there",//18
        "Go back to your home and take some rest",//19
        "Find an old home for more kind of weapons",//20
        "The Door is locked.Find a key to open it. you may need a raft to search for key in sea",//21
        "Use the key to open the home lock. get inside home and fine more wepaons for zombies killing",//22
        "Get to a safe point. Zombies are coming on your way. Kill them before they kill you",//23
        "Find a map to get out of this savage Island",//24
        "Go to your home on small island. pick out your sword.Some fast zombies are coming on your way",//25
        "Go To the wrecked ship and try to fix it.",//26
        "Fix The Rudder. Be aware of the whales in water",//27
        "Fix the Exahaust Pipe.",//28
        "Aye Aye Captin, Get to the wheel on Deck",//29
        "",//30
        "",//31
        "",//32
        "",//33
        "",//34
    };
        public GameObject[] missionStuffs;
        /// <summary>
        /// Loaded from PlayerPrefs in Start, raised by CallitLevel2 and Objective2, and written
        /// back by Objective0 and CallitLevel2.
        /// </summary>
        public int objectivesCompleted;
        private string ObjectiveCompletedKey;
        public string CurrentObjective;
        private PlayerBehaviour player;
        public int thisMission;
        /// <summary>
        /// Static, so other scripts can read it without a reference; Start sets it to false on
        /// every scene load.
        /// </summary>
        public static bool GameOver;
        /// <summary>
        /// Each trigger below is checked only through its reached flag, and only by the objective
        /// method of the scene that uses it.
        /// </summary>
        public LocationReachedScript level12PlantArea;
        public LocationReachedScript levelcompletePoint;
        public LocationReachedScript destination;
        public LocationReachedScript level7;
        public LocationReachedScript WaterPoint;
        public LocationReachedScript fishingPoint;
        public LocationReachedScript beach;
        public LocationReachedScript Cave;
        public LocationReachedScript Axe;
        public LocationReachedScript BowArrow;
        /// <summary>
        /// Filled in Start with every TreesHealth in the scene, whatever the Inspector held, and
        /// read by allTreesCut.
        /// </summary>
        public TreesHealth[] health;
        public LocationReachedScript raft;
        public LocationReachedScript ship;
        public GameObject oar;
        public GameObject RaftObject;
        public GameObject playerOar;
        public GameObject PlayerRaftPosition;
        public GameObject glow, glow1;
        /// <summary>
        /// One-shot guard for boarding the raft in Objective21 and Objective22 and for flagging the
        /// last scene in Objective29; it is separate from onetimeanim, so the same scene can use
        /// both.
        /// </summary>
        private bool once;
        public DeerBehaviour[] deers;
        /// <summary>
        /// Read only by gotAllRopes; each entry needs a MeshRenderer, a first child and a
        /// makeMapObject component.
        /// </summary>
        public LocationReachedScript[] ropes;
        public static bool LevelClear = false;
        /// <summary>
        /// Cached in Start, so Update compares a fixed scene's name and build index instead of
        /// querying SceneManager every frame.
        /// </summary>
        public UnityEngine.SceneManagement.Scene s;
        public SoundManager sound;
        /// <summary>
        /// Both are reset to 0 in Start; Objective5 needs bigTasks to equal exactly 1 before it
        /// clears the level.
        /// </summary>
        public static int smalltasks, bigTasks;
        /// <summary>
        /// Needs a Text component; objectives write a hint into it and activate it while the player
        /// is at a goal point without the required items.
        /// </summary>
        public GameObject GeneralPromt;
        int[] sleepScenes;

        //points to collect in given scene
        public static int WoodCollect, WaterCollect, FruitCollect, RopeCollect, MetalCollect, DrygrassCollect, FishCollect, PredatorKills, HuntKills, seedsCollect, StonesCollect;
        /// <summary>
        /// Guards one-time animations and level-clear scheduling, so a trigger that stays reached
        /// across many frames fires them only once.
        /// </summary>
        bool onetimeanim;
        /// <summary>
        /// Every objective method depends on the fields set here, so this must run before the first
        /// Update.
        /// </summary>
        private void Start()
        {
            // Build indices of the scenes that open with the player waking up.
            sleepScenes = new int[3]
            {
                4,
                10,
                11,
            };
            // These checks use build indices, but Update matches scene names, so renaming or
            // reordering scenes in the build list affects the two differently.
            for (int i = 0; i < sleepScenes.Length; i++)
            {
                if (SceneManager.GetActiveScene().buildIndex == sleepScenes[i])
                {
                    print("Good Morning");
                    gameObject.GetComponent<Animator>().SetTrigger("WakeUp");
                }
            }
            // Build index 6 removes the saved bow; Objective22 gives it back by setting "Bow" to
            // 1.
            if (SceneManager.GetActiveScene().buildIndex == 6)
            {
                PlayerPrefs.SetInt("Bow", 0);
            }
            onetimeanim = false;
            bigTasks = 0;
            smalltasks = 0;
            once = false;
            // The SoundManager, PlayerBehaviour and Animator used here must sit on the same
            // GameObject as this component.
            sound = GetComponent<SoundManager>();
            health = FindObjectsOfType<TreesHealth>();
            player = GetComponent<PlayerBehaviour>();
            ObjectiveCompletedKey = "objectivesCompleted";
            s = SceneManager.GetActiveScene();
            // The key is zeroed on every load, so the read below always sets objectivesCompleted
            // to 0 when a scene starts.
            PlayerPrefs.SetInt(ObjectiveCompletedKey, 0);
            if (!PlayerPrefs.HasKey(ObjectiveCompletedKey))
            {
                PlayerPrefs.SetInt(ObjectiveCompletedKey, 0);
            }
            // LevelClear is static, so without this reset a cleared flag from the previous scene
            // would carry into this one.
            LevelClear = false;
            GameOver = false;
            objectivesCompleted = PlayerPrefs.GetInt(ObjectiveCompletedKey);
        }

        void Update()
        {
            // Progress moves only when the saved index equals this scene. For example, a value of
            // 5 in build index 5 becomes 6, and the next frame no longer matches. A player
            // replaying scene 3 with a saved 7 leaves it at 7.
            if (LevelClear)
            {
                if (PlayerPrefs.GetInt("MissionCompleted") == s.buildIndex)
                {
                    PlayerPrefs.SetInt("MissionCompleted", (s.buildIndex + 1));
                }
            }
            // A scene whose name matches no case runs no objective, and CurrentObjective keeps its
            // last value.
            switch (s.name)
            {
                case "scene 0": Objective0(); break;
                case "scene 1": Objective1(); break;
                case "scene 2": Objective2(); break;
                case "scene 3": Objective3(); break;
                case "scene 4": Objective4(); break;
                case "scene 5": Objective5(); break;
                case "scene 6": Objective6(); break;
                case "scene 7": Objective7(); break;
                case "scene 8": Objective8(); break;
                case "scene 9": Objective9(); break;
                case "scene 10": Objective10(); break;
                case "scene 11": Objective11(); break;
                case "scene 12": Objective12(); break;
                case "scene 13": Objective13(); break;
                case "scene 14": Objective14(); break;
                case "scene 15": Objective15(); break;
                case "scene 16": Objective16(); break;
                case "scene 17": Objective17(); break;
                case "scene 18": Objective18(); break;
                case "scene 19": Objective19(); break;
                case "scene 20": Objective20(); break;
                case "scene 21": Objective21(); break;
                case "scene 22": Objective22(); break;
                case "scene 23": Objective23(); break;
                case "scene 24": Objective24(); break;
                case "scene 25": Objective25(); break;
                case "scene 26": Objective26(); break;
                case "scene 27": Objective27(); break;
                case "scene 28": Objective28(); break;
                case "scene 29": Objective29(); break;
                case "scene 30": Objective30(); break;
                case "scene 31": Objective31(); break;
                case "scene 32": Objective32(); break;
                case "scene 33": Objective33(); break;
                case "scene 34": Objective34(); break;
            }
        }
        #region Objectives
       
        /// <summary>
        /// Scene 0 is cleared by reaching the cave: the cave's first child is hidden, the camera
        /// flag is set, and the crawl animation plays once before LevelClear is raised 5 seconds
        /// later.
        /// </summary>
        void Objective0()
        {
            if (Cave.reached)
            {
                Cave.transform.GetChild(0).gameObject.SetActive(false);
                PlayerPrefs.SetInt(ObjectiveCompletedKey, objectivesCompleted);
                MyCamAction.Action = true;
                if (!onetimeanim)
                {
                    gameObject.GetComponent<Animator>().SetTrigger("Crawl");
                    Invoke("LevelClearInvoke", 5f);
                    onetimeanim = true;
                }
            }
            CurrentObjective = objectives[0];
        }

        void Objective1()
        {
            // Clearing WaterFound right after scheduling ensures CallitLevel2 is queued once for
            // each time water is found, not once per frame.
            if (WaterPoint.reached && InventoryManager.WaterFound)
            {
                Invoke("CallitLevel2", 5f);
                InventoryManager.WaterFound = false;
                MyCamAction.Action = true;
            }
            CurrentObjective = objectives[1];
        }
        /// <summary>
        /// The level clears about 10 seconds after the water goal is met: 5 seconds before this
        /// method runs, then another 5 before LevelClearInvoke.
        /// </summary>
        void CallitLevel2()
        {
            objectivesCompleted++;
            WaterPoint.gameObject.SetActive(false);
            PlayerPrefs.SetInt(ObjectiveCompletedKey, objectivesCompleted);
            Invoke("LevelClearInvoke", 5f);
        }
        /// <summary>
        /// Every objective reaches this only through Invoke with its name as a string, so renaming
        /// it breaks each of those calls without a compile error.
        /// </summary>
        void LevelClearInvoke()
        {
            LevelClear = true;
        }
        /// <summary>
        /// The cave object is turned off every frame while reached, but the objective count, the
        /// sleep animation and the clear timer run only once because of onetimeanim.
        /// </summary>
        void Objective2()
        {
            if (Cave.reached)
            {
                MyCamAction.Action = true;
                Cave.gameObject.SetActive(false);
                if (!onetimeanim)
                {
                    objectivesCompleted++;
                    gameObject.GetComponent<Animator>().SetTrigger("Sleep");
                    Invoke("LevelClearInvoke", 5f);
                    onetimeanim = true;
                }
            }
            CurrentObjective = objectives[2];
        }

        void Objective3()
        {
            // Needs four fruits in the static counter; with 3 the objective stays open.
            if (FruitCollect >= 4)
            {
                Invoke("LevelClearInvoke", 5f);
            }
            CurrentObjective = objectives[3];
        }

        void Objective4()
        {
            if (WoodCollect >= 3 && MetalCollect >= 1)
            {
                Invoke("LevelClearInvoke", 5f);
            }
            CurrentObjective = objectives[4];
        }

        void Objective5()
        {
            // Both branches need 3 wood and 1 rope; bigTasks then decides between clearing the
            // level and showing the craft-bow hint.
            if (WoodCollect >= 3 && RopeCollect >= 1 && bigTasks == 1)
            {
                Invoke("LevelClearInvoke", 5f);
            }
            else if (WoodCollect >= 3 && RopeCollect >= 1 && bigTasks != 1)
            {
                GeneralPromt.GetComponent<Text>().text = "Craft Bow and Arrows from Craft panel in Inventory";
                GeneralPromt.SetActive(true);
            }
            CurrentObjective = objectives[5];
        }

        void Objective6()
        {
            if (HuntKills >= 1)
            {
                Invoke("LevelClearInvoke", 5f);
            }
            CurrentObjective = objectives[6];
        }

        void Objective7()
        {
            if (level7.reached)
            {
                // Stone stock is read from PlayerPrefs rather than the static StonesCollect
                // counter, and a smaller 2-second delay is used.
                if (PlayerPrefs.GetInt("StoneStock") >= 20)
                {
                    Invoke("LevelClearInvoke", 2f);
                }
                else
                {
                    GeneralPromt.GetComponent<Text>().text = "Acquire the Required Resources and then come to this point";
                    GeneralPromt.SetActive(true);
                }
            }
            CurrentObjective = objectives[7];
        }

        void Objective8()
        {
            // Scenes 8 to 11 only set the objective text; nothing in this class clears those
            // levels.
            CurrentObjective = objectives[8];
        }

        void Objective9()
        {
            CurrentObjective = objectives[9];
        }

        void Objective10()
        {
            CurrentObjective = objectives[10];
        }

        void Objective11()
        {
            CurrentObjective = objectives[11];
        }

        void Objective12()
        {
            // Reaching the plant area with at least one seed hides the area and plays the planting
            // animation once; reaching it with none shows the seed hint instead.
            if (level12PlantArea.reached)
            {
                if (seedsCollect >= 1)
                {
                    level12PlantArea.transform.gameObject.SetActive(false);
                    if (!onetimeanim)
                    {
                        gameObject.GetComponent<Animator>().SetTrigger("PlantTree");
                        Invoke("LevelClearInvoke", 5f);
                        onetimeanim = true;
                    }
                }
                else
                {
                    GeneralPromt.GetComponent<Text>().text = "Get Seeds floating on leaf in water and come back to this point";
                    GeneralPromt.SetActive(true);
                }
            }
            CurrentObjective = objectives[12];
        }

        void Objective13()
        {
            CurrentObjective = objectives[13];
        }

        void Objective14()
        {
            if (PredatorKills >= 1)
            {
                Invoke("LevelClearInvoke", 5f);
            }
            CurrentObjective = objectives[14];
        }

        void Objective15()
        {
            // Scenes 15 and 19 share this pattern: reach the point, hide it, play the sleep
            // animation once and clear 5 seconds later.
            if (levelcompletePoint.reached)
            {
                levelcompletePoint.gameObject.SetActive(false);
                if (!onetimeanim)
                {
                    gameObject.GetComponent<Animator>().SetTrigger("Sleep");
                    Invoke("LevelClearInvoke", 5f);
                    onetimeanim = true;
                }
            }
            CurrentObjective = objectives[15];
        }

        void Objective16()
        {
            CurrentObjective = objectives[16];
        }

        void Objective17()
        {
            CurrentObjective = objectives[17];
        }

        void Objective18()
        {
            CurrentObjective = objectives[18];
        }

        void Objective19()
        {
            if (levelcompletePoint.reached)
            {
                levelcompletePoint.gameObject.SetActive(false);
                if (!onetimeanim)
                {
                    gameObject.GetComponent<Animator>().SetTrigger("Sleep");
                    Invoke("LevelClearInvoke", 5f);
                    onetimeanim = true;
                }
            }
            CurrentObjective = objectives[19];
        }

        void Objective20()
        {
            if (destination.reached)
            {
                Invoke("LevelClearInvoke", 1f);
            }
            CurrentObjective = objectives[20];
        }
        /// <summary>
        /// Drives the raft in three stages while the player is on it: the first frame swaps in the
        /// held oar and starts boarding; frames before the destination push the player through the
        /// water; frames after it detach the raft and put the oar back.
        /// </summary>
        void Objective21()
        {
            if (raft.reached)
            {
                if (!once)
                {
                    once = true;
                    playerOar.SetActive(true);
                    oar.SetActive(false);
                    // activeInHierarchy is true only if playerOar's parents are also active. If
                    // the kayak flag is already set, boarding is skipped and RowNow is never
                    // queued.
                    if (playerOar.activeInHierarchy == true && !player.anim.GetBool("kayak"))
                    {
                        player.anim.SetTrigger("Crawl");
                        Invoke("RowNow", 2f);
                        print("Kayak anim played");
                    }
                }
                else if (!destination.reached)
                {
                    print("Moving forward");
                    // Velocity is set only off terrain, so on land the normal controls move the
                    // player.
                    if (!RaycastManager.playeronTerrain)
                    {
                        print("PlayerInWater");
                        float v = CrossPlatformInputManager.GetAxis("Vertical");
                        // calculate movement
                        Vector3 move = transform.forward * v * 3f;
                        // Forward speed is the input times 3. For example, a Vertical of 1 gives 3
                        // units per second along this object's forward, and -0.5 gives 1.5
                        // backward. The object is the player itself, since player comes from
                        // GetComponent.
                        player.body.velocity = move;

                    }
                }
                else
                {
                    // This branch runs on every frame after the destination is reached while the
                    // raft trigger stays reached.
                    player.anim.SetBool("kayak", false);
                    RaftObject.transform.SetParent(null);
                    playerOar.SetActive(false);
                    oar.SetActive(true);
                }
            }

            // Checked apart from the raft stages, so the level can clear at this point whether or
            // not the player is rowing.
            if (levelcompletePoint.reached && !onetimeanim)
            {
                onetimeanim = true;
                player.GetComponent<Animator>().SetTrigger("TakeItem");

                Invoke("LevelClearInvoke", 1f);
            }
            CurrentObjective = objectives[21];
        }
        /// <summary>
        /// Called by name through Invoke after boarding. Root motion is turned off so the kayak
        /// animation cannot move the body, leaving the velocity set in Objective21 and Objective22
        /// to move it. The player is moved to the raft seat first and the raft is then parented to
        /// the player, so it follows.
        /// </summary>
        void RowNow()
        {
            player.anim.SetBool("kayak", true);
            player.anim.applyRootMotion = false;
            player.transform.position = PlayerRaftPosition.transform.position;
            RaftObject.transform.SetParent(player.transform);
        }

        /// <summary>
        /// Same raft stages as Objective21, except the player is moved to the seat at once and
        /// RowNow follows after half a second.
        /// </summary>
        void Objective22()
        {
            if (raft.reached)
            {
                if (!once)
                {
                    once = true;
                    playerOar.SetActive(true);
                    oar.SetActive(false);
                    if (playerOar.activeInHierarchy == true && !player.anim.GetBool("kayak"))
                    {
                        player.anim.SetTrigger("Crawl");
                        player.transform.position = PlayerRaftPosition.transform.position;
                        Invoke("RowNow", .5f);
                        print("Kayak anim played");
                    }
                }
                else if (!destination.reached)
                {
                    print("Moving forward");
                    if (!RaycastManager.playeronTerrain)
                    {
                        print("PlayerInWater");
                        float v = CrossPlatformInputManager.GetAxis("Vertical");
                        // calculate movement
                        Vector3 move = transform.forward * v * 3f;
                        player.body.velocity = move;

                    }
                }
                else
                {
                    player.anim.SetBool("kayak", false);
                    RaftObject.transform.SetParent(null);
                    playerOar.SetActive(false);
                    oar.SetActive(true);
                }
            }

            if (levelcompletePoint.reached && !onetimeanim)
            {
                onetimeanim = true;
                player.anim.SetTrigger("OpenLid");
                levelcompletePoint.gameObject.SetActive(false);
                // Adds to the saved arrows; for example, 4 arrows become 19. It also restores the
                // bow removed in build index 6, and the level clears 10 seconds later to give the
                // lid animation time.
                PlayerPrefs.SetInt("Arrows", PlayerPrefs.GetInt("Arrows") + 15);
                PlayerPrefs.SetInt("Bow", 1);
                Invoke("LevelClearInvoke", 10f);
            }
            CurrentObjective = objectives[22];
        }

        void Objective23()
        {
            if (destination.reached)
            {
                Invoke("LevelClearInvoke", 1f);
            }
            CurrentObjective = objectives[23];
        }

        void Objective24()
        {
            if (destination.reached)
            {
                Invoke("LevelClearInvoke", 1f);
            }
            CurrentObjective = objectives[24];
        }

        void Objective25()
        {
            // Scenes 23 to 25 clear one second after the player reaches their destination, with no
            // animation.
            if (destination.reached)
            {
                Invoke("LevelClearInvoke", 1f);
            }
            CurrentObjective = objectives[25];
        }

        void Objective26()
        {
            // Scenes 26 to 28 reuse the planting animation at the destination and clear after 3
            // seconds.
            if (destination.reached && !onetimeanim)
            {
                onetimeanim = true;
                player.anim.SetTrigger("PlantTree");
                Invoke("LevelClearInvoke", 3f);
            }
            CurrentObjective = objectives[26];
        }

        void Objective27()
        {
            if (destination.reached && !onetimeanim)
            {
                onetimeanim = true;
                player.anim.SetTrigger("PlantTree");
                Invoke("LevelClearInvoke", 3f);
            }
            CurrentObjective = objectives[27];
        }

        void Objective28()
        {
            if (destination.reached && !onetimeanim)
            {
                onetimeanim = true;
                player.anim.SetTrigger("PlantTree");
                Invoke("LevelClearInvoke", 3f);
            }
            CurrentObjective = objectives[28];
        }

        void Objective29()
        {
            // Only sets LastMissionShip's static flag once; this method never schedules
            // LevelClearInvoke.
            if (destination.reached && !once)
            {
                once = true;
                LastMissionShip.isLastScene = true;
            }
            CurrentObjective = objectives[29];
        }

        void Objective30()
        {
            // Scenes 30 to 34 only set the objective text and have no goal checks.
            CurrentObjective = objectives[30];
        }

        void Objective31()
        {
            CurrentObjective = objectives[31];
        }

        void Objective32()
        {
            CurrentObjective = objectives[32];
        }

        void Objective33()
        {
            CurrentObjective = objectives[33];
        }

        void Objective34()
        {
            CurrentObjective = objectives[34];
        }

        #endregion

        #region HelperFunctions

        /// <summary>
        /// The first pass hides each collected rope once: its mesh, first child and makeMapObject
        /// component are turned off, and the enabled mesh check stops that from repeating. The
        /// second pass returns false at the first rope not yet reached, and an empty array returns
        /// true.
        /// </summary>
        bool gotAllRopes()
        {
            foreach (LocationReachedScript o in ropes)
            {
                if (o.reached)
                {
                    MeshRenderer m = o.GetComponent<MeshRenderer>();
                    if (m.enabled)
                    {
                        m.enabled = false;
                        m.transform.GetChild(0).gameObject.SetActive(false);
                        m.GetComponent<makeMapObject>().enabled = false;

                    }
                }
            }
            
            foreach (LocationReachedScript l in ropes)
            {
                if (!l.reached)
                {
                    return false;


                }

            }
            return true;
        }

        bool allTreesCut()
        {
            int treesCut = -1;
            foreach (TreesHealth h in health)
            {
                if (h.Health <= 0)
                {
                    treesCut++;
                }
            }

            // The result comes from this loop: false at the first tree with Health above 0, true
            // when every tree is at 0 or below, or when the array is empty.
            foreach (TreesHealth h in health)
            {
                if (h.Health > 0)
                {
                    return false;
                }
            }
            return true;

        }

        #endregion
    }
}
