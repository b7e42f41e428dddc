/*
 * Pairs a minimap icon image with the scene object it represents.
 */
using UnityEngine;
using UnityEngine.UI;
public class MapObject {

	public Image icon{get;set;}
	public GameObject owner{get;set;}
}
