using UnityEngine;
using UnityStandardAssets.Utility;

public class NullParent : MonoBehaviour
{
    public GameObject Target;
    public int waitTime;
    // Use this for initialization
    void Start()
    {
        Invoke("RemoveParent", waitTime);

    }

    // Update is called once per frame
    void Update()
    {

    }

    void RemoveParent()
    {
        Target.transform.SetParent(null);
        Target.transform.rotation = Quaternion.identity;
    }
}
