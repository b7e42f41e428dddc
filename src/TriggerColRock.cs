using UnityEngine;
using UnityStandardAssets.Utility;

public class TriggerColRock : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Invoke("TriggerCol", 5);
        Invoke("destroystone", 20);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void TriggerCol()
    {

        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
        gameObject.GetComponent<CapsuleCollider>().radius = 0.45f;

    }
    void destroystone()
    {
        Destroy(gameObject);
    }
}
