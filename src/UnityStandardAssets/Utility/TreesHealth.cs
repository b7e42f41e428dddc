/*
 * Tracks a tree's health and draws it as a fill bar placed on the player's side of the tree. Each
 * axe contact during a swing removes 15 points. When health runs out, the trunk gets a Rigidbody
 * and a tilt so it topples. Seven seconds after the fatal hit, wood pieces spawn and the tree's
 * grandparent object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.Utility
{
	public class TreesHealth : MonoBehaviour {

		public GameObject glow;
		public GameObject TreeTrunk;
		private bool once;
		private bool felled;
		public GameObject canvas;
		public int Health = 100;
		public Image h;
		public GameObject target;
		public GameObject WoodPieces;

		private float distance;
		private float y;
		SoundManager s;
		// Use this for initialization
		void Start () {
			s = FindObjectOfType<SoundManager> ();
			target = GameObject.FindGameObjectWithTag ("Player");
			// The bar's height and z offset are captured once. Update keeps the bar at this height
			// and this distance from the trunk, along the line toward the player.
			y = canvas.transform.position.y;
			distance = canvas.transform.position.z - transform.position.z;

		}

		//update health bar
		void Update()
		{
			h.fillAmount = Mathf.Clamp01(Health/ 100f);
			if(!once)
			{
				if(Health<0) // health < 0 
				{
					s.PlayerAudioSource.PlayOneShot (s.treeFalling);
					s.PlayerAudioSource.PlayOneShot (s.missionComplete);

					glow.SetActive (false); // glow effect off that was white tree
					TreeTrunk.AddComponent<Rigidbody> ();  //add rigidbody so it falls
					once = true;  // conditon
					TreeTrunk.transform.RotateAround (TreeTrunk.transform.position, Vector3.right, 5f); // tilt the trunk so it starts falling

				}
				else // health still >= 0
				{
					Vector3 v = transform.position;
					v = new Vector3 (v.x, y, v.z); // keep the health bar at its original height
					Vector3 direction = target.transform.position - v;
					direction.Normalize ();
					Vector3 pos = v + direction * -distance;
					canvas.transform.position = pos;
					canvas.transform.LookAt (Camera.main.transform);  //face the camera
				} 
			}
		}



		void OnCollisionEnter(Collision c)
		{
			if (c.collider.tag == "Axe" &&WeaponsEffect.AnimPlaying) { //when axe comes near it and animation of swing is playing
				s.PlayerAudioSource.PlayOneShot (s.woodCut);
				// Starting from 100, six hits leave 10, and the seventh hit reaches -5.
				Health = Health - 15; //reduce health

			}
			// The first collision that finds Health at or below zero plays the fall and schedules
			// the wood pieces; later collisions do not repeat them.
			if (Health <= 0 && !felled) { //health at or below 0
				felled = true;
				s.PlayerAudioSource.PlayOneShot (s.falling);
				Invoke ("ShowWoodPieces",7f);

			}
		}


		void ShowWoodPieces(){
			Instantiate (WoodPieces, transform.position, Quaternion.identity); // instantiate wood pieces
		Destroy (transform.parent.parent.gameObject); //destroy tree
	}


	}
}
