/*
 * Tracks hunger and thirst on UI sliders, drains player health from them, and applies food, water
 * and medicine from the inventory. Start restores the saved hunger and thirst levels from
 * PlayerPrefs. Update lowers both sliders over time and, once either reaches zero, lowers the
 * static PlayerBehaviour.Health. All draining pauses while the static Objectives.LevelClear or
 * GameOver flag is set. Each consume method spends one saved item, raises the matching stat,
 * refreshes the counter text on InventoryManager and toggles the shared inventory flag.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.Utility
{
	public class HealthManager : MonoBehaviour {

		public AudioClip DrinkSound;
		public AudioClip EatSound;
		public AudioClip MedicRelief;
		//Health
		public Slider healthSlider;
		public int maxHealth;
		public int healthFallRate;
		//Thirst
		public Slider thirstSlider;
		public int maxThirst;
		public int thirstFallRate;
		//Hunger
		public Slider hungerSlider;
		public int maxHunger;
		public int hungerFallRate;
		//Components
		Animator anim;
		public GameObject waterbottle;
		public GameObject medicbottle;
		public GameObject fillingbowl;
		AudioSource Source;

		public bool once;

		void Awake ()
		{
		}
		// Use this for initialization
		void Start ()
		{
			once = false;
			Source = GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource> ();
			// A first run starts at 100; a returning player whose saved level is below 30 is
			// lifted to 30 before the slider is set.
			if (!PlayerPrefs.HasKey ("ThirstLevel"))
			{
				PlayerPrefs.SetFloat ("ThirstLevel", 100);
			}
			else if (PlayerPrefs.GetFloat ("ThirstLevel") < 30) 
			{
				PlayerPrefs.SetFloat ("ThirstLevel", 30);
			}

			if (!PlayerPrefs.HasKey ("HungerLevel"))
			{
				PlayerPrefs.SetFloat ("HungerLevel", 100);
			}
			else if (PlayerPrefs.GetFloat ("HungerLevel") < 30) 
			{
				PlayerPrefs.SetFloat ("HungerLevel", 30);
			}

			hungerSlider.value = PlayerPrefs.GetFloat ("HungerLevel");
			thirstSlider.value = PlayerPrefs.GetFloat ("ThirstLevel");
			anim = GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator>();
		}
		
		// Update is called once per frame
		void Update () 
		{
			// Both stats empty doubles the drain. The division is float, so healthFallRate 5
			// removes 0.2 per second with one stat empty and 0.4 with both. The fall rates must be
			// non-zero.
			if (hungerSlider.value <= 0 && thirstSlider.value <= 0 && Objectives.LevelClear==false && Objectives.GameOver==false) 
			{
				PlayerBehaviour.Health -=Time.deltaTime/healthFallRate * 2;
			}
			else if((hungerSlider.value <=0 || thirstSlider.value <=0) && Objectives.LevelClear==false && Objectives.GameOver==false)
			{
				PlayerBehaviour.Health -=Time.deltaTime/healthFallRate;
			}
			if (PlayerBehaviour.Health <= 0) 
			{
			}

			// Each stat falls by 1/fallRate per second, so hungerFallRate 2 takes 200 s to empty a
			// slider at 100. The zero and max branches run only when the first is skipped, meaning
			// draining is paused or the value has dropped below zero.
			if (hungerSlider.value >= 0 && Objectives.LevelClear==false && Objectives.GameOver==false)
				hungerSlider.value -=Time.deltaTime/hungerFallRate;
			else if (hungerSlider.value <= 0)
				hungerSlider.value = 0;
			else if(hungerSlider.value >= maxHunger)
				hungerSlider.value = maxHunger;
			
			if (thirstSlider.value >= 0 && Objectives.LevelClear==false && Objectives.GameOver==false)
				thirstSlider.value -=Time.deltaTime/thirstFallRate;
			else if (thirstSlider.value <= 0)
				thirstSlider.value = 0;
			else if(thirstSlider.value >= maxThirst)
				thirstSlider.value = maxThirst;
		}
	

		/// <summary>
		/// The once flag makes repeated calls fire the Death trigger and schedule GameOver only a
		/// single time, 5 seconds later.
		/// </summary>
		public void CharacterDeath()
		{
			if (!once) 
			{
				anim.SetTrigger ("Death");
				Invoke ("ShowGameOver", 5f);
				once = true;
			}
		}
		void ShowGameOver()
		{
			Objectives.GameOver = true;
		}

		
		/////////////////////////////////////////////////////////////////////////////////////////////
		//////////////////////////////using Inventory///////////////////////////////////////////////
		/////////////////////////////////////////////////////////////////////////////////////////////


		public void EatFruit()
		{
			if (PlayerPrefs.GetInt ("FruitStock") > 0) 
			{
                // Eating always unequips the current weapon.
                PlayerBehaviour.CurrentWeapon = PlayerBehaviour.weapons.none;
                InventoryButton.show = !InventoryButton.show;
				gameObject.GetComponent<SoundManager> ().EatingSound ();
				anim.SetTrigger ("Eat");
				PlayerPrefs.SetInt ("FruitStock", PlayerPrefs.GetInt ("FruitStock") - 1);
				// Fruit, fish and meat add 20, 30 and 50; the Slider keeps its value within its
				// own min and max.
				hungerSlider.value += 20;
				gameObject.GetComponent<InventoryManager> ().fruitcntr.GetComponent<UnityEngine.UI.Text> ().text = "" + PlayerPrefs.GetInt ("FruitStock");
			}
		}

		public void EatFish()
		{
			if (PlayerPrefs.GetInt ("FishStock") > 0) 
			{
                PlayerBehaviour.CurrentWeapon = PlayerBehaviour.weapons.none;
                InventoryButton.show = !InventoryButton.show;
				gameObject.GetComponent<SoundManager> ().EatingSound ();
				anim.SetTrigger ("Eat");
				PlayerPrefs.SetInt ("FishStock", PlayerPrefs.GetInt ("FishStock") - 1);
				hungerSlider.value += 30;
				gameObject.GetComponent<InventoryManager> ().fishcntr.GetComponent<UnityEngine.UI.Text> ().text = "" + PlayerPrefs.GetInt ("FishStock");
			}
		}

		public void EatMeat()
		{
			if (PlayerPrefs.GetInt ("MeatStock") > 0) 
			{
                PlayerBehaviour.CurrentWeapon = PlayerBehaviour.weapons.none;
                InventoryButton.show = !InventoryButton.show;
				gameObject.GetComponent<SoundManager> ().EatingSound ();
				anim.SetTrigger ("Eat");
				PlayerPrefs.SetInt ("MeatStock", PlayerPrefs.GetInt ("MeatStock") - 1);
				hungerSlider.value += 50;
				gameObject.GetComponent<InventoryManager> ().meatcntr.GetComponent<UnityEngine.UI.Text> ().text = "" + PlayerPrefs.GetInt ("MeatStock");
			}
		}
		public void DrinkWater()
		{
			// With an empty stock nothing happens, not even the inventory toggle.
			if (PlayerPrefs.GetInt ("WaterStock") > 0) 
			{
			InventoryButton.show = !InventoryButton.show;
				anim.SetTrigger ("Drink");
				PlayerPrefs.SetInt ("WaterStock", PlayerPrefs.GetInt ("WaterStock") - 1);
				thirstSlider.value += 20;
				gameObject.GetComponent<InventoryManager> ().watercntr.GetComponent<UnityEngine.UI.Text> ().text = "" + PlayerPrefs.GetInt ("WaterStock");
				waterbottle.SetActive (true);
				fillingbowl.SetActive (false);
				// Set here and cleared by HideBottle after 5 s, together with both bottle models.
				MyCamAction.Action = true;
				Invoke ("HideBottle", 5f);
			}
		}
		void HideBottle()
		{
			waterbottle.SetActive(false);
			medicbottle.SetActive(false);
			MyCamAction.Action = false;
		}

		/// <summary>
		/// Adds 20 to PlayerBehaviour.Health. Unlike DrinkWater it does not set MyCamAction.Action,
		/// yet the shared HideBottle still clears it 5 s later.
		/// </summary>
		public void DrinkMedic()
		{
			if (PlayerPrefs.GetInt ("MedicStock") > 0) 
			{
				anim.SetTrigger ("Drink");
				InventoryButton.show = !InventoryButton.show;
				PlayerPrefs.SetInt ("MedicStock", PlayerPrefs.GetInt ("MedicStock") - 1);
				PlayerBehaviour.Health += 20;
				gameObject.GetComponent<InventoryManager> ().mediccntr.GetComponent<UnityEngine.UI.Text> ().text = "" + PlayerPrefs.GetInt ("MedicStock");
				medicbottle.SetActive(true);
				Invoke ("HideBottle", 5f);
			}
		}
	}
}
