/*
 * While the player stays inside this trigger, the rain object is detached and pinned at
 * StaticRainPos; when the player leaves, it is reparented to the player so it follows them again.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class NoRainScript : MonoBehaviour
{
    public GameObject StaticRainPos;
    public GameObject RainPrefab;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay(Collider col)
    {
        if (col.tag == "Player")
        {
            RainPrefab.transform.SetParent(null);
            RainPrefab.transform.position = StaticRainPos.transform.position;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {

            RainPrefab.transform.SetParent(col.gameObject.transform);
        }
    }
}
