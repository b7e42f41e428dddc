/*
 * Drives the final ship sequence. Other code sets the static isLastScene flag, and on the next
 * Update LastScene hides the HUD, parents the player to the ship, swaps to the action camera and
 * enables the ship's Animator. GameCompleted sets Objectives.LevelClear.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

namespace UnityStandardAssets.Utility
{
    public class LastMissionShip : MonoBehaviour
    {
        public GameObject HUD;
        public GameObject Player;
        public static bool isLastScene;
        public GameObject CamNormal;
        public GameObject CamAction;
        // Use this for initialization
        void Start()
        {
            isLastScene = false;
            CamAction.SetActive(false);
        }

        // Update is called once per frame
        void Update()
        {
            if (isLastScene)
            {
                LastScene();
                // Cleared right after the call so the sequence runs once each time the flag is
                // set.
                isLastScene = false;
            }
        }
        public void LastScene()
        {
            HUD.SetActive(false);
            Player.transform.SetParent(gameObject.transform);
            CamNormal.SetActive(false);
            CamAction.SetActive(true);
            gameObject.GetComponent<Animator>().enabled = true;
        }

        public void GameCompleted()
        {
            Objectives.LevelClear = true;
        }
    }
}
