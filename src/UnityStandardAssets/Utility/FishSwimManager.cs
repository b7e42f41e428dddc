/*
 * Moves a fish or whale by random wandering: each frame it steps forward a random distance, and
 * every 3 seconds it turns by a random angle. A whale within 15 units of a swimming player keeps
 * facing them. Touching that player plays its sound, stops the wandering and ends the game 3
 * seconds later. The swimming flag is static and shared.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class FishSwimManager : MonoBehaviour
    {
        public bool isdead;
        public bool iswhale;
        Vector3 direction;
        public float fishspeedMax;
        public static bool isplayerSwimming;
        GameObject player;
        public GameObject DeathCause;
        // Use this for initialization
        void Start ()
        {
            // Every instance resets the shared flag in Start, so it reads false until something
            // sets it after the fish have started.
            isplayerSwimming = false;
            isdead = false;
            InvokeRepeating("Fishmotion", 3f, 3f);
            player = GameObject.FindGameObjectWithTag("Player");
        }

        // Update is called once per frame
        void Update ()
        {
            if (!isdead)
            {
                SwimFunc();
            }
            if (Vector3.Distance(gameObject.transform.position, player.transform.position) < 15)
            {
                if (iswhale && isplayerSwimming)
                {
                    transform.LookAt(player.transform);
                }
            }
        }
        void SwimFunc ()
        {
            var speed = Random.Range(0f, fishspeedMax);
            transform.Translate(new Vector3(0f,0, speed));
        }
        void Fishmotion()
        {
            // The int overload excludes its max, so each turn is 0 to 134 degrees, always in the
            // same direction.
            var angle = Random.Range(0, 135);
            transform.Rotate(new Vector3(0f, angle, 0f));
        }
        void OnTriggerEnter(Collider col)
        {
            if (!isdead)
            {
                if (iswhale && isplayerSwimming)
                {
                    if (col.tag == "Player")
                    {
                        gameObject.GetComponent<AudioSource>().Play();
                        Invoke("Swallowed", 3f);
                        // Setting isdead stops SwimFunc and keeps later contacts from scheduling
                        // another Swallowed.
                        isdead = true;
                    }
                }
            }
        }
        void Swallowed()
        {
            gameObject.GetComponent<AudioSource>().Play();
            DeathCause.GetComponent<UnityEngine.UI.Text>().text = "You were swallowed by a whale. better luck next time";
            DeathCause.SetActive(true);
            Objectives.GameOver = true;
        }

    }
}
