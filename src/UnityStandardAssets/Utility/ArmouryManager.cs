/*
 * Equips inventory items and flips between two-page food and craft menus. weaponInHand shows the
 * chosen held model and hides the others. It toggles the inventory through the shared
 * InventoryButton.show flag and records the weapon in the static PlayerBehaviour.CurrentWeapon,
 * with the action button shown only for a real weapon. Index 6 is handled apart and only swaps the
 * player body's material.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class ArmouryManager : MonoBehaviour {

		public GameObject[] itemsInHand;
		public GameObject food1;
		public GameObject food2;
		public GameObject craft1;
		public GameObject craft2;
		public GameObject ActionButton;
		//Components
		Animator anim;
		public bool SwingAxe;
		public static bool IsSwimming;
		public Material tigerClothes;
		public GameObject playerbody;
		// Use this for initialization
		void Start () 
		{
			anim = GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator>();
		}
		
		// Update is called once per frame
		void Update () {
			
		}
public void weaponInHand(int i) 
{
    // Index 6 skips the item loop and the weapon change entirely, so the current weapon and held
    // model stay as they were.
    if (i != 6)
    {
        for (int c = 0; c < itemsInHand.Length; c++)
        {
            if (i == c)
            {
                itemsInHand[c].SetActive(true);
                // The flip happens only when a slot matches the index, so an index beyond
                // itemsInHand leaves the inventory panel as it is.
                InventoryButton.show = !InventoryButton.show;
            }
            else if (itemsInHand[c] != null)
            {
                itemsInHand[c].SetActive(false);
            }
        }
        switch (i)
        {
            case 0:
                PlayerBehaviour.CurrentWeapon = PlayerBehaviour.weapons.axe;
                ActionButton.SetActive(true);
                break;
            case 1:
                PlayerBehaviour.CurrentWeapon = PlayerBehaviour.weapons.bowAndArrow;
                ActionButton.SetActive(true);
                break;
            case 2:
                PlayerBehaviour.CurrentWeapon = PlayerBehaviour.weapons.Sword;
                ActionButton.SetActive(true);
                break;
            case 3:
                PlayerBehaviour.CurrentWeapon = PlayerBehaviour.weapons.knife;
                ActionButton.SetActive(true);
                break;
            case 4:
                PlayerBehaviour.CurrentWeapon = PlayerBehaviour.weapons.spear;
                ActionButton.SetActive(true);
                break;
            // Any other index, such as 5, clears the weapon and hides the action button.
            default:
                PlayerBehaviour.CurrentWeapon = PlayerBehaviour.weapons.none;
                ActionButton.SetActive(false);
                break;
        }
    }
    else if (i == 6)
    {
        playerbody.GetComponent<Renderer>().material = tigerClothes;
    }
}
public void MenuPart2 ()
{
    // Exactly one page is expected to be active; if neither is, a press changes nothing.
    if (food1.activeInHierarchy) { food1.SetActive(false); food2.SetActive(true); } 
    else if (food2.activeInHierarchy) { food2.SetActive(false); food1.SetActive(true); }
}
public void MenuCraft2()
{
    if (craft1.activeInHierarchy) { craft1.SetActive(false); craft2.SetActive(true); }
    else if (craft2.activeInHierarchy) { craft2.SetActive(false); craft1.SetActive(true); }
}
	}
}
