/*
 * A one-shot trigger: when the player enters, it nudges them one unit toward positive x, enables
 * AnimatedObjec's Animator and then deactivates itself.
 */
using UnityEngine;

public class AnimTrigger : MonoBehaviour
{

	public GameObject AnimatedObjec;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
    private void OnTriggerEnter(Collider Col)
    {
        if (Col.tag == "Player")
        {
            Col.transform.position += new Vector3(1f, 0, 0);
            AnimatedObjec.GetComponent<Animator>().enabled = true;
            gameObject.SetActive(false);
        }
    }
}
