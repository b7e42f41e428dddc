/*
 * Switches the main menu between its main, missions, exit and rate panels, and sets default save
 * keys on first run. Start shows only the main menu, and MissionCompleted defaults to 1 so the
 * first mission button unlocks. The other public methods are button handlers that play the click
 * sound and then swap panels or open store pages.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour {
	public GameObject MainMenu, MissionsMenu, ExitDialog;
	public AudioClip buttonSound;
	public AudioSource source;
	public GameObject RateUsDialog;
	void Start () {
		AdsCaller.showInterstitial = true;
		MainMenu.SetActive (true);
		ExitDialog.SetActive (false);
		MissionsMenu.SetActive (false);
		RateUsDialog.SetActive (false);



		// Defaults to 1. TestSceneLoader unlocks every button whose position is at or below this
		// value.
		if (!PlayerPrefs.HasKey ("MissionCompleted")) {
			PlayerPrefs.SetInt ("MissionCompleted", 1);
		}
		if (!PlayerPrefs.HasKey ("Rated")) {
			PlayerPrefs.SetInt ("Rated", 0);
		}

	
	}
	void Update()
	{
		// GetKey stays true while the key is held, but QuitGame hides MainMenu, so this check
		// fires on only one frame.
		if (Input.GetKey (KeyCode.Escape) && MainMenu.activeInHierarchy) {
			QuitGame ();
		}
	}
	public void QuitGame()
	{
		AdsCaller.showVideo = true;   
		ExitDialog.SetActive (true);
		MainMenu.SetActive (false);

	}
	public void Yes()
	{
		Application.Quit ();
	}
	public void No()
	{
		MainMenu.SetActive (true);
		ExitDialog.SetActive (false);
	}
	public void Play()
	{
		source.PlayOneShot (buttonSound);
		MissionsMenu.SetActive (true);
		MainMenu.SetActive (false);

	}
	public void share(){
		source.PlayOneShot (buttonSound);
		string sharemessage = "Share App";
		string url = "https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier;
		// Builds an Android ACTION_SEND text intent whose body is the store link, then starts it
		// through a chooser from Unity's current activity.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), sharemessage);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), url);
		AndroidJavaClass unity  = new  AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, "Share Via");
		currentActivity.Call ("startActivity", chooser);

	}
	public void MoreGames()
	{
		source.PlayOneShot (buttonSound);
		Application.OpenURL ("market://search?q=pub:" + Application.companyName);
	}
	public void RateUs()
	{
		// Saved before the store opens, so the player counts as rated even if they leave the store
		// page without rating.
		PlayerPrefs.SetInt ("Rated", 1);
		source.PlayOneShot (buttonSound);
		Application.OpenURL ("market://details?id=" + Application.bundleIdentifier);
		RateUsDialog.SetActive (false);

	}
	public void RateLater(){
		RateUsDialog.SetActive (false);
	}
	public void BackButton()
	{
		source.PlayOneShot (buttonSound);
		MissionsMenu.SetActive (false);
		MainMenu.SetActive (true);
	}
}
