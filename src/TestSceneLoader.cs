/*
 * Makes each mission button load its scene, but only once saved progress has reached that mission.
 * Start takes the mission number from the button's sibling position and reads MissionCompleted. It
 * then hooks SceneLoad to the click and disables the button while the mission is locked. SceneLoad
 * writes that mission's hint into the loading text, shows the loading panel, and loads the scene
 * whose build index equals the mission number. For this to work, the button order in the hierarchy
 * must match the scene order in the build.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TestSceneLoader : MonoBehaviour {

	/// <summary>
	/// A 1-based mission number set in Start. It is also the build index that SceneLoad loads.
	/// </summary>
	public int childNumber;
	public Button thisButton;
	public int totalMissionUnlocked;
	private MainMenuManager manager;
	public GameObject loadingPanel;
	/// <summary>
	/// The hint label on the loading panel. It is separate from the child Text that Start toggles
	/// as the locked marker.
	/// </summary>
	public GameObject LoadingText;
	public void SceneLoad()
	{
		// A number outside 1 to 29 matches no case, so the hint is left unchanged and only the
		// panel and the scene load happen.
		switch (childNumber) {
		case 1:
		{   
			
			LoadingText.GetComponent<Text> ().text = "Your ship is about to wreck up near an island. swim over to beach to survive.";
			LoadingText.SetActive (true);

		}
			break;

		case 2:
		{
			{
				LoadingText.GetComponent<Text> ().text = "The Storm is worst.You need to get some water as you are getting dehydrated.";

				LoadingText.SetActive (true);
			}
		}
			break;

		case 3:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Find a Cave and stay the night. Watch around you may find some stuff uselful";

				LoadingText.SetActive (true);
			}
		}
			break;

		case 4:
		{
			{
				LoadingText.GetComponent<Text> ().text = "The Island is Rich in all Resources. Just open your eyes and Find and craft resources";

				LoadingText.SetActive (true);
			}
		}
			break;

		case 5:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Follow the minimap and mind the objectives.Open Inventory for checking all the resources you have";

				LoadingText.SetActive (true);
			}
		}
			break;

		case 6:
		{
			{
				LoadingText.GetComponent<Text> ().text = "You should have crafted an axe to cut trees. You will need wood and stones to make other items.";
				LoadingText.SetActive (true);
			}
		}

			break;

		case 7:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Hunt to survive.boost up your consumable resources.Keep more arrows in quiver in case you miss a shot.";
				LoadingText.SetActive (true);
			}
		}
			break;

		case 8:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Make more stones by hitting Big Rocks.Collect stones. Home making isn't any easy thing";
				LoadingText.SetActive (true);
			}
		}
			break;

		case 9:
		{
			{
				LoadingText.GetComponent<Text> ().text = "That Small Island seems more safe than here. Swim over there and start making a home";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 10:
		{
			{
				LoadingText.GetComponent<Text> ().text = "More stones required for making walls.watch out for other resources as well.";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 11:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Storm is coming.you better be prepared for it.and the roof above your head is life saving.";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 12:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Run and don't look back. The predators aren't gonna stay anymore starving.";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 13:
		{
			{
				LoadingText.GetComponent<Text> ().text = "More usable tree would better if near home. so start planting seeds.";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 14:
		{
			{
				LoadingText.GetComponent<Text> ().text = "it's time to lit up a signal if something passes by.That beach on big Island would be a better idea";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 15:
		{
			{
				LoadingText.GetComponent<Text> ().text = "The Predators are moving toward light.be prepared";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 16:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Home Sweet Home. Take Rest";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 17:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Very Unlucky. Another unfortunate ship wreck. Check for survivors";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 18:
		{
			{
				// Missions 18 to 29 all show the same general hint.
				LoadingText.GetComponent<Text> ().text = "Survival at any cost. Use your own Methods to achieve your goals";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 19:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Survival at any cost. Use your own Methods to achieve your goals";
				LoadingText.SetActive (true);
			}
		}
			break;

		case 20:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Survival at any cost. Use your own Methods to achieve your goals";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 21:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Survival at any cost. Use your own Methods to achieve your goals";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 22:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Survival at any cost. Use your own Methods to achieve your goals";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 23:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Survival at any cost. Use your own Methods to achieve your goals";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 24:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Survival at any cost. Use your own Methods to achieve your goals";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 25:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Survival at any cost. Use your own Methods to achieve your goals";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 26:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Survival at any cost. Use your own Methods to achieve your goals";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 27:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Survival at any cost. Use your own Methods to achieve your goals";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 28:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Survival at any cost. Use your own Methods to achieve your goals";
				LoadingText.SetActive (true);
			}
		}
			break;
		case 29:
		{
			{
				LoadingText.GetComponent<Text> ().text = "Survival at any cost. Use your own Methods to achieve your goals";
				LoadingText.SetActive (true);
			}
		}
			break;
		


		}

		// Mission 1 loads build index 1, so these buttons can never load index 0.
		loadingPanel.SetActive (true);
		SceneManager.LoadScene (childNumber);

	}
	void Start () {
		// Every button runs this, so the shared panel starts hidden however many buttons there
		// are.
		loadingPanel.SetActive (false);
		// The first Text on this button or its children. It is shown on locked buttons as the
		// locked marker.
		GameObject lockedMarker = GetComponentInChildren<Text> ().gameObject;
		manager = FindObjectOfType<MainMenuManager> ();
		totalMissionUnlocked = PlayerPrefs.GetInt ("MissionCompleted");
		// The first child of the container gets 1, and the fifth child gets 5.
		childNumber = (transform.GetSiblingIndex ()) + 1;
		thisButton = GetComponent<Button> ();
		// The listener is added to locked buttons as well. Setting interactable to false is what
		// blocks their clicks.
		thisButton.onClick.AddListener (SceneLoad);
		// Example: with MissionCompleted at 3, buttons 1 to 3 are clickable and button 4 onward
		// stays locked, with its marker visible.
		if (totalMissionUnlocked >= childNumber) {
			thisButton.interactable = true;
			lockedMarker.SetActive (false);
		} else {
			thisButton.interactable = false;
			lockedMarker.SetActive (true);
		}
	}
	void Update () {
	}
}
