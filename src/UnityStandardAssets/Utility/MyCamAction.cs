/*
 * Switches this camera between orbiting the target and SmoothFollow, using the static Action flag
 * that other scripts set. Start turns Action on only in build index 0 or 17. While it is on, the
 * camera turns around the target 20 degrees per second times speedMod with SmoothFollow disabled.
 * While it is off, SmoothFollow is re-enabled every frame.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

namespace UnityStandardAssets.Utility
{
    public class MyCamAction : MonoBehaviour
    {
        // Use this for initialization
        public GameObject target;
        private Vector3 point;
        public static bool Action;
        public float speedMod = 2.0f;
        void Start()
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0 || UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 17)

                Action = true;
            else Action = false;
        }

        // Update is called once per frame
        void Update()
        {
            if (Action)
                ActionCam();

            else
                normalCam();
        }

        void ActionCam()
        {
            point = target.transform.position;
            transform.RotateAround(point, Vector3.up, 20 * Time.deltaTime * speedMod);
            gameObject.GetComponent<SmoothFollow>().enabled = false;
        }

        void normalCam()
        {
            gameObject.GetComponent<SmoothFollow>().enabled = true;
            point = target.transform.position;
        }
    }
}
