/*
 * Runs the minimap that this object is. Each registered object gets a copy of its icon placed under
 * the minimap. Every frame each icon sits at the minimap's centre, offset by its owner's x and z
 * offset from the player, times mapScale.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MiniMapController : MonoBehaviour {

	public float mapScale = 1f;
	List<MapObject> mapObjects = new List<MapObject> ();
	GameObject player;
	static MiniMapController controller;

	// Awake runs before any Start, so the objects that register in Start find this minimap.
	void Awake () {
		controller = this;
	}

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
	}

	// Update is called once per frame
	void Update () {
		foreach (MapObject m in mapObjects)
		{
			Vector3 offset = m.owner.transform.position - player.transform.position;
			m.icon.transform.position = transform.position + new Vector3 (offset.x, offset.z, 0) * mapScale;
		}
	}

	public static void RegisterMapObject (GameObject o, Image i) {
		Image image = Instantiate (i);
		image.transform.SetParent (controller.transform);
		controller.mapObjects.Add (new MapObject () { owner = o, icon = image });
	}

	public static void RemoveMapObject (GameObject o) {
		foreach (MapObject m in controller.mapObjects.FindAll (m => m.owner == o))
		{
			Destroy (m.icon.gameObject);
			controller.mapObjects.Remove (m);
		}
	}
}
