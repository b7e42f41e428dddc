/*
 * Destroys its own GameObject two seconds after the component starts.
 */
using UnityEngine;

public class DestroymeSoon : MonoBehaviour
{

	// Use this for initialization
	void Start () {
        Invoke("destroyit", 2f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void destroyit()
    {
        Destroy(this.gameObject);
    }
}
