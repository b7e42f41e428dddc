/*
 * Orbits this camera around the target's position each frame, turning 20 degrees per second times
 * speedMod, and fires the player's WakeUp animator trigger once on start.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class MenuCam : MonoBehaviour
{
    public GameObject target;
    private Vector3 point;
    public float speedMod = 2.0f;

    public GameObject Player;

    void Start()
    {
        Player.GetComponent<Animator>().SetTrigger("WakeUp");
    }

    void Update()
    {
        ActionCam();
    }

    void ActionCam()
    {
        point = target.transform.position;
        transform.RotateAround(point, Vector3.up, 20 * Time.deltaTime * speedMod);
    }
}
