/*
 * Hides its GameObject three seconds after each time it is enabled.
 */
using UnityEngine;

public class HideMe3sec : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		
	}
	private void OnEnable()
	{
        Invoke("Hideme", 3f);
	}

	// Update is called once per frame
	void Update () {
		
	}
	void Hideme()
	{
		gameObject.SetActive (false);
	}
}
