/*
 * A one-time BBQ trigger. On player entry it starts the Fishing animation, shows a message and
 * sets PlayerBehaviour.Health to 100. It then hides the HUD and MainObjec, shows the held object,
 * sets the camera action flag and marks the level clear 10 seconds later.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class FishBBQ : MonoBehaviour {
		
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
				GerneralPrompt.GetComponent<UnityEngine.UI.Text>().text="Enjoy Fish BBQ. Your hunger is for a long time.";
				GerneralPrompt.SetActive(true);
                PlayerBehaviour.Health = 100;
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
