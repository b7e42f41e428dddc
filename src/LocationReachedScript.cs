/*
 * Sets reached when a Player-tagged collider enters this area, and plays the mission-complete
 * sound on every entry.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class LocationReachedScript : MonoBehaviour
{
	public SoundManager m;
	public bool reached;
	private Collider c;
	// Use this for initialization
    void Start ()
    {
		m = FindObjectOfType<SoundManager> ();
		reached = false;
        c = GetComponent<Collider>();


        // Forces the collider to be a trigger so that entry fires OnTriggerEnter.
        if (!c.isTrigger)
            c.isTrigger = true;

    }
    void Update(){
		


	}

    void OnTriggerEnter(Collider coll)
    {

		if (coll.tag == "Player") {
			reached = true;
			m.PlayerAudioSource.PlayOneShot (m.missionComplete);
		}
    }

    void OnTriggerExit(Collider coll)
    {
		if (coll.tag == "Player") {
		}
    }
}
