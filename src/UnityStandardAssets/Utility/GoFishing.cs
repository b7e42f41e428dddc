/*
 * A one-time fishing trigger. On player entry it starts the Fishing animation, adds five to the
 * saved FishStock count and hides the HUD and MainObjec. It also shows the held object, sets the
 * camera action flag and marks the level clear 10 seconds later.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class GoFishing : MonoBehaviour {
		
		public GameObject MainObjec;
		public GameObject ObjecInHand;
		public GameObject GerneralPrompt;
		public GameObject HUD;
		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {
			
		}
		void OnTriggerEnter(Collider col)
		{
			if (col.tag == "Player") 
			{
				col.gameObject.GetComponent<Animator>().SetBool("Fishing", true);
				GerneralPrompt.GetComponent<UnityEngine.UI.Text>().text="Good Job. Five more Fish added to your Food stock";
				GerneralPrompt.SetActive(true);
				// A missing key reads as 0, so a first catch stores 5.
				PlayerPrefs.SetInt ("FishStock",PlayerPrefs.GetInt("FishStock") +5);
				HUD.SetActive (false);
				ObjecInHand.SetActive (true);
				MyCamAction.Action =true;
				MainObjec.SetActive(false);
                Invoke("LevelClear", 10f);
			}
		}
        void LevelClear()
        {
            Objectives.LevelClear = true;
        }
    }
}
