/*
 * When the player enters this trigger without the Axe active, shows a prompt telling them to fetch
 * it and sets the inventory button's StartAnim bool, clearing it again five seconds later. The
 * button is found by its InventButton tag, and its Animator is disabled at start.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using UnityEngine.UI;

namespace UnityStandardAssets.Utility
{
    public class InventoryReminder : MonoBehaviour
    {
        private GameObject player;
        private ArmouryManager armoury;
        GameObject InventoryButtonAnim;
        // Use this for initialization

        void Start()
        {
            player = GameObject.FindGameObjectWithTag("Player");
            armoury = FindObjectOfType<ArmouryManager>();
            InventoryButtonAnim = GameObject.FindGameObjectWithTag("InventButton");

            InventoryButtonAnim.GetComponent<Animator>().enabled = false;
        }

        // Update is called once per frame
        void Update()
        {

        }

        private void OnTriggerEnter(Collider col)
        {
            if (col.tag == "Player" && player.GetComponent<PlayerBehaviour>().Axe.activeInHierarchy == false)
            {
                player.GetComponent<PlayerBehaviour>().NoArrowPrmt.GetComponent<Text>().text = "Get Axe from your armoury and cut the tree";
                player.GetComponent<PlayerBehaviour>().NoArrowPrmt.SetActive(true);
                InventoryButtonAnim.GetComponent<Animator>().SetBool("StartAnim", true);
                // Each entry schedules its own StopAnim, so re-entering within five seconds queues
                // another call and the bool is cleared by whichever fires first.
                Invoke("StopAnim", 5);
            }
        }

        void StopAnim()
        {
            InventoryButtonAnim.GetComponent<Animator>().SetBool("StartAnim", false);
        }
    }

}
