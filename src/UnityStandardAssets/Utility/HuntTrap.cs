/*
 * A net trap. Anything entering the trigger is reparented to TrappedPos and snapped to its
 * position and rotation, and the open net is swapped for the closed one. Only an object tagged
 * Player plays Trapped and ends the game two seconds later.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class HuntTrap : MonoBehaviour {

		public GameObject TrappedPos;
		public GameObject net;
		public GameObject Closednet;
		bool TranslateUP;
		Vector3 pos;
		Vector3 UpPos;
		
		// Use this for initialization
		void Start () {
			pos=Closednet.transform.position;
			UpPos= new Vector3(pos.x,pos.y+2f,pos.z);
			Closednet.SetActive(false);
		}
		
		// Update is called once per frame
		void Update () {
		}

		void OnTriggerEnter(Collider c)
		{
			GameObject hit = c.transform.gameObject;
			net.SetActive(false);
			print ("Trap triggered");
			// Parenting keeps the caught object moving with TrappedPos from then on.
			hit.transform.SetParent (TrappedPos.transform);     // banding
			hit.transform.position = TrappedPos.transform.position;   // Stop sliping
			hit.transform.rotation = TrappedPos.transform.rotation;

			Closednet.SetActive(true);
			if (c.tag == "Player")
			{
				hit.GetComponent<Animator>().SetTrigger("Trapped");
				Invoke("PlayerTrapped", 2f);
			}  
		}
		void PlayerTrapped()
		{
			//	Die

			Objectives.GameOver = true;
		}
	}
}
