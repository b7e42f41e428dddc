/*
 * Brackets a scripted animation. StartAction turns on the shared orbit camera and hides the HUD.
 * StopAction swaps the before and after objects, and three seconds later StopActionCam restores
 * the HUD and the normal camera. shipwreckingPlayer fires the player's FallDown trigger.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

namespace UnityStandardAssets.Utility
{
    public class StartStopAnim : MonoBehaviour
    {
        public GameObject beforeAnimObjectet;
        public GameObject AfterAnimObject;
        public GameObject HUD;
        GameObject player;


        // Use this for initialization
        void Start()
        {
            // Hidden at start so only the before object shows until StopAction.
            AfterAnimObject.SetActive(false);
            player = GameObject.FindGameObjectWithTag("Player");
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void StartAction()
        {
            print("action started");
            MyCamAction.Action = true;
            HUD.SetActive(false);
        }
            
        public void StopAction()
        {
            AfterAnimObject.SetActive(true);
            beforeAnimObjectet.SetActive(false);
            Invoke("StopActionCam", 3);
            print("action stopped");
        }
        void StopActionCam()
        {
            HUD.SetActive(true);
            MyCamAction.Action = false;
        }

        public void shipwreckingPlayer()
        {
            player.GetComponent<Animator>().SetTrigger("FallDown");
        }
    }
}
