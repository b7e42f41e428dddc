/*
 * When the player enters this trigger, it starts the player's Fishing animation and shows an
 * Objective Acquired prompt. It also hides the HUD and the world object, shows the in-hand copy
 * and turns on the orbit camera. Ten seconds later it sets Objectives.LevelClear.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using UnityEngine.UI;

namespace UnityStandardAssets.Utility
{
    public class TakeAndComplete : MonoBehaviour
    {
        // Use this for initialization
        public GameObject MainObjec;
        public GameObject ObjecInHand;
        public GameObject GerneralPrompt;
        public GameObject HUD;
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
        void OnTriggerEnter(Collider col)
        {
            if (col.tag == "Player")
            {
                col.gameObject.GetComponent<Animator>().SetBool("Fishing",true);
                GerneralPrompt.GetComponent<Text>().text = "Objective Acquired";
                GerneralPrompt.SetActive(true);
                HUD.SetActive(false);
                ObjecInHand.SetActive(true);
                MyCamAction.Action = true;
                MainObjec.SetActive(false);
                // Each entry schedules its own call, so every entry sets LevelClear ten seconds
                // after it.
                Invoke("LevelClear", 10);
            }

        }
        void LevelClear()
        {
            Objectives.LevelClear = true;
        }

    }
}
