/*
 * Destroys its own GameObject 20 seconds after the component starts.
 */
using UnityEngine;

public class DestroyMe : MonoBehaviour
{

	// Use this for initialization
	void Start () {
        Invoke("destroyItem", 20f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void destroyItem()
    {
        Destroy(this.gameObject);
    }
}
