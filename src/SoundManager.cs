/*
 * Holds the shared audio clips and the player's AudioSource. Other scripts find this object and
 * play one-shot sounds through it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioClip SwimmingSound1, SwimmingSound2,woodCut,treeFalling,ArrowFiring,FootStep,swimSound,DeerDeath,falling,lionAttack,Swoosh,Drinking,Eating,Hurting;
	public AudioSource PlayerAudioSource;
	public AudioClip missionComplete;
	public AudioClip buttonClickSound;
	// Use this for initialization
	void Start () {
		// Replaces any source set in the Inspector with this object's own AudioSource.
		PlayerAudioSource = GetComponent<AudioSource> ();

	}
	// Update is called once per frame
	void Update () {
	}


	public void  DrinkingSound()
	{
		PlayerAudioSource.PlayOneShot (Drinking);
	}

	public void  EatingSound()
	{
		PlayerAudioSource.PlayOneShot (Eating);
	}
	public void  HurtingSound()
	{
		PlayerAudioSource.PlayOneShot (Hurting);
	}
}
