/*
 * Chases the player with a NavMeshAgent. Health starts at 100 and is lowered from outside, by
 * arrows and melee hits. While it lives, attacks aren't stopped and the player has health left, it
 * heads for the player. Once its health is gone, it stops and is destroyed.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class ZombieBehaviour : MonoBehaviour {

		public int health;
		public NavMeshAgent agent;
		public Transform player;
		public static bool attackstop;

		// Use this for initialization
		void Start () {
			health = 100;
			// The player is found as LionBehaviour finds it: the SoundManager's object.
			player = FindObjectOfType<SoundManager> ().transform;
			agent = GetComponent<NavMeshAgent> ();
		}

		// Update is called once per frame
		void Update () {
			if (health <= 0)
			{
				agent.Stop ();
				Destroy (gameObject);
			}
			else if (attackstop == false && PlayerBehaviour.Health > 0)
			{
				agent.SetDestination (player.position);
			}
		}
	}
}
