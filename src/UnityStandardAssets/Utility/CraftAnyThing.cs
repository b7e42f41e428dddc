/*
 * Runs a crafting spot. Entering the trigger shows a prompt naming Thing along with a button.
 * While the player is inside, Update checks the "Pushed" cross-platform button, and on a press the recipe chosen
 * by Thing's object name is tested against resource counts saved in PlayerPrefs. On success Thing
 * appears, the prompt and button hide and this spot deactivates. Most recipes also set the static
 * Objectives.LevelClear flag after a delay.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets.Utility
{
    public class CraftAnyThing : MonoBehaviour
    {
		public GameObject promt;
        public GameObject button;
        public GameObject Thing;
		bool ispushed;
		bool playerInside;

	void Start ()
	{
	}
	void Update ()
	{
		    CraftFuntion ();
	}	
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") 
		{
                playerInside = true;
                // The prompt reuses Thing's name, so the text always names the recipe the switch
                // will pick.
                promt.GetComponent<UnityEngine.UI.Text>().text = "Carft  " + Thing.transform.name;
                promt.SetActive(true);
                button.SetActive(true);
		}
	}
    void OnTriggerExit(Collider col)
	{
		if (col.tag == "Player") 
		{
			playerInside = false;
			promt.SetActive(false);
            button.SetActive(false);
		}
	}
    public void CraftFuntion()
	{
		// GetButtonDown is true only on the frame the button goes down, so one press runs at most
		// one check.
		ispushed = playerInside && CrossPlatformInputManager.GetButtonDown("Pushed");
		if (ispushed) 
		{
            // The case labels must match the GameObject names exactly; a name with no case does
            // nothing on a press.
            switch (Thing.transform.name)
            {
                case "Home stone base":
                    // GetInt returns 0 for a missing key, so a player who never saved any stone
                    // fails this check.
                    if (PlayerPrefs.GetInt("StoneStock") >= 20)
                    {
                        Thing.SetActive(true);
                        button.SetActive(false);
                        promt.SetActive(false);
                        // Level clear is set 2 s after Thing appears; the Signal Fire recipe waits
                        // 5 s instead.
                        Invoke("CallLevelFinish", 2f);
                        gameObject.SetActive(false);
                    }
                    break;
                case "Roof":
                    if (PlayerPrefs.GetInt("WoodStock") >= 30)
                    {
                        Thing.SetActive(true);
                        button.SetActive(false);
                        promt.SetActive(false);
                        Invoke("CallLevelFinish", 2f);
                        gameObject.SetActive(false);
                    }
                    break;
                case "Home Walls":
                    if (PlayerPrefs.GetInt("StoneStock") >= 40)
                    {
                        Thing.SetActive(true);
                        button.SetActive(false);
                        promt.SetActive(false);
                        Invoke("CallLevelFinish", 2f);
                        gameObject.SetActive(false);
                    }
                    break;
                case "Home Door":
                    if (PlayerPrefs.GetInt("WoodStock") >= 10)
                    {
                        Thing.SetActive(true);
                        button.SetActive(false);
                        promt.SetActive(false);
                        Invoke("CallLevelFinish", 2f);
                        gameObject.SetActive(false);
                    }
                    break;
                case "Signal Fire":
                    // All three counts must be met at once. For example, 15 wood and 2 stone with
                    // only 2 dry grass fails and shows the shortage message.
                    if (PlayerPrefs.GetInt("WoodStock") >= 15 && PlayerPrefs.GetInt("StoneStock") >= 2 && PlayerPrefs.GetInt("DryGrassStock") >= 3)
                    {
                        Thing.SetActive(true);
                        button.SetActive(false);
                        promt.SetActive(false);
                        Invoke("CallLevelFinish", 5f);
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        promt.GetComponent<UnityEngine.UI.Text>().text = "You are short of some resources. Collect those and come back.";
                        promt.SetActive(true);
                    }
                    break;
                // Raft is the only recipe that never schedules CallLevelFinish, so building it
                // does not clear the level.
                case "Raft":
                    if (PlayerPrefs.GetInt("WoodStock") >= 10 && PlayerPrefs.GetInt("RopeStock") >= 3)
                    {
                        Thing.SetActive(true);
                        button.SetActive(false);
                        promt.SetActive(false);
                        gameObject.SetActive(false);
                    }
                    break;
            }
		}
	}
    private void CallLevelFinish()
    {
        Objectives.LevelClear = true;
    }
    }
}
