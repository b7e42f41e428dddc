/*
 * Casts a ray forward from this object each frame to find where a held campfire or hunting trap
 * would go. If the ray hits an object tagged Terrain and hand slot 5 or 7 of the ArmouryManager is
 * active, that item moves to the hit point plus adjheight and the matching placement object is
 * shown. PlaceFire and PlaceHuntTrap then spawn the prefab at the stored position, hide the held
 * item and lower a count kept in PlayerPrefs, updating its counter text.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using UnityEngine.UI;

namespace UnityStandardAssets.Utility
{
    public class RaycastManager : MonoBehaviour
    {
        public GameObject Canvas, Player,  placefire;
        private Vector3 itemPlacePos;
        public GameObject campfire,  HuntTrap, PlaceAtrap;
        /// <summary>
        /// Static so other scripts can read it. It is set true on a Terrain hit and false on any
        /// other hit, and left unchanged when the ray hits nothing.
        /// </summary>
        public static bool playeronTerrain;
        public Vector3 adjheight = new Vector3(0, 0.3f, 0);
        // Use this for initialization
        void Start()
        {
            playeronTerrain = false;
        }

        // Update is called once per frame
        void Update()
        {
            RaycastHit colPlayer;      // Does the ray intersect any objects
            // The direction has length 5, but Physics.Raycast without a distance argument is
            // unbounded, so only the debug line is 5 units long.
            Vector3 fwd = transform.TransformDirection(Vector3.forward * 5);
            Debug.DrawRay(transform.position, fwd, Color.red);
            if (Physics.Raycast(transform.position, fwd, out colPlayer))                                      // Update the ray, if it collides with an object
            {
                if (colPlayer.collider.tag == "Terrain")
                {
                    playeronTerrain = true;
                    // The fire slot wins: if both items are active, only the fire is positioned.
                    if (Canvas.GetComponent<ArmouryManager>().itemsInHand[5].activeInHierarchy)
                    {

                        placefire.SetActive(true);
                        PlaceAtrap.SetActive(false);
                        // Stored for the place methods, e.g. a hit at y 2 gives y 2.3.
                        itemPlacePos = colPlayer.point + adjheight;
                        Canvas.GetComponent<ArmouryManager>().itemsInHand[5].transform.position = itemPlacePos;
                        print("You can now place the object");
                    }
                    else if (Canvas.GetComponent<ArmouryManager>().itemsInHand[7].activeInHierarchy)
                    {
                     
                        PlaceAtrap.SetActive(true);
                        placefire.SetActive(false);
                        itemPlacePos = colPlayer.point + adjheight;
                        Canvas.GetComponent<ArmouryManager>().itemsInHand[7].transform.position = itemPlacePos;
                        print("trap position changes");
                    }
                    else
                    {
                        PlaceAtrap.SetActive(false);
                        placefire.SetActive(false);
                    }
                }
                else
                {
                    playeronTerrain = false;
                    placefire.SetActive(false);
                    PlaceAtrap.SetActive(false);
                }
            }
        }

        public void PlaceFire()
        {
           
            // With one or no fires left, the armoury button is disabled before placing, since this
            // placement uses the last one.
            if (PlayerPrefs.GetInt("Fire") <= 1)
            {
                Player.GetComponent<InventoryManager>().armouryItem[5].GetComponent<Button>().interactable = false;
            }
         
            Canvas.GetComponent<ArmouryManager>().itemsInHand[5].SetActive(false);
            Instantiate(campfire, itemPlacePos, Quaternion.identity);

            // The stored count drops by one, e.g. 2 becomes 1 and the counter text reads " 1".
            PlayerPrefs.SetInt("Fire", PlayerPrefs.GetInt("Fire") - 1);
            Player.GetComponent<InventoryManager>().craftcounter[1].GetComponent<Text>().text = " " + PlayerPrefs.GetInt("Fire");

        }

        public void PlaceHuntTrap()
        {

            // Same rule as for fires: with one or no traps left, the trap button is disabled
            // before placing.
            if (PlayerPrefs.GetInt("Traps") <= 1)
            {
                Player.GetComponent<InventoryManager>().armouryItem[7].GetComponent<Button>().interactable = false;
            }
            Canvas.GetComponent<ArmouryManager>().itemsInHand[7].SetActive(false);
            // itemPlacePos keeps the last Terrain hit, so the trap goes there even if the ray has
            // since moved off the terrain.
            Instantiate(HuntTrap, itemPlacePos, Quaternion.Euler(-90, 0, 0));

            PlayerPrefs.SetInt("Traps", PlayerPrefs.GetInt("Traps") - 1);
            Player.GetComponent<InventoryManager>().craftcounter[3].GetComponent<Text>().text = " " + PlayerPrefs.GetInt("Traps");

        }

    }
}
