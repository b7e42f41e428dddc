/*
 * Teleports anything tagged Player that enters this trigger to TargetPos's position, leaving its
 * rotation unchanged.
 */
using UnityEngine;

public class ChangePos : MonoBehaviour
{
    public Transform TargetPos;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnTriggerEnter(Collider col)
	{
        if (col.tag == "Player")
        {
            col.transform.position = TargetPos.position;
        }
	}
}
