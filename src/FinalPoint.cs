/*
 * A behaviour with empty Start and Update and no fields.
 */
using UnityEngine;
using UnityEngine.UI;
public class FinalPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
