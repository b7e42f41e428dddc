/*
 * Registers its object and icon with the minimap at Start, and removes the object when it is
 * disabled.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Add this script to your object
/// </summary>

public class makeMapObject : MonoBehaviour {

	public 	Image image;

	// Use this for initialization
	void Start () {
		MiniMapController.RegisterMapObject(gameObject , image);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDisable()
	{
		MiniMapController.RemoveMapObject (gameObject);
	}
}
