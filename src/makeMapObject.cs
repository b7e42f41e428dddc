/*
 * Registers its object and icon with the minimap at Start and whenever it is enabled again, and
 * removes the object when it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Add this script to your object
/// </summary>

public class makeMapObject : MonoBehaviour {

	public 	Image image;
	bool started;

	// Use this for initialization
	void Start () {
		MiniMapController.RegisterMapObject(gameObject , image);
		started = true;
	}

	// Start runs only once, so an object enabled again registers here.
	void OnEnable () {
		if (started)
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
