/*
 * Starts with the normal camera and HUD shown and the action camera hidden, then swaps all three
 * when an object tagged Player enters this trigger.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class ShowEndClip : MonoBehaviour{
    public GameObject NormalCam;
    public GameObject ActionCam;
    public GameObject HUD;
	// Use this for initialization
	void Start ()
    {
        NormalCam.SetActive(true);
        ActionCam.SetActive(false);
        HUD.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            NormalCam.SetActive(false);
            ActionCam.SetActive(true);
            HUD.SetActive(false);
        }
    }
}
