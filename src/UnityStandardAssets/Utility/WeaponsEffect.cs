/*
 * Applies weapon hits. While the static AnimPlaying flag is set, a trigger contact with a tagged
 * deer, lion or zombie part lowers health on the behaviour found on the parent holding the
 * NavMeshAgent and spawns blood there. A rock contact spawns sparks instead. Each handled hit
 * clears AnimPlaying, so a swing deals damage once until other code sets the flag again. Contacts
 * with other tags leave the flag set.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

namespace UnityStandardAssets.Utility
{
    public class WeaponsEffect : MonoBehaviour
    {
        /// <summary>
        /// Static, so every weapon that carries this script shares one flag.
        /// </summary>
        public static bool AnimPlaying;
        GameObject bloodEffect, Sparks, stoneprefab;

        /// <summary>
        /// Counts rock strikes for this weapon. Every fourth strike spawns stones and restarts the
        /// count, e.g. hits 1 to 3 only make sparks and hit 4 also drops stones.
        /// </summary>
        public int rockHit;

        // Use this for initialization
        void Start()
        {
            bloodEffect = Resources.Load("BloodEffect2", typeof(GameObject)) as GameObject;
            Sparks = Resources.Load("sparks", typeof(GameObject)) as GameObject;

            stoneprefab = Resources.Load("Stones", typeof(GameObject)) as GameObject;
                rockHit = 0;
        }

        // Update is called once per frame
        void Update()
        {

        }
        void OnTriggerEnter(Collider col)
        {
            if (AnimPlaying)
            {
                if (col.tag == "Body")
                {
                    print("body got hit");
                    // The health component is found by walking up from the hit collider to the
                    // nearest object with a NavMeshAgent, so part colliders can sit on child
                    // objects.
                    col.GetComponentInParent<NavMeshAgent>().gameObject.GetComponent<DeerBehaviour>().health -= 10;
                    Instantiate(bloodEffect, col.transform.position, Quaternion.identity);
                    AnimPlaying = false;
                }
                else
                    if (col.tag == "Head")
                {
                    print("Head got hit");
                    // Head hits deal 30 and body hits 10 to deer and lions alike.
                    col.GetComponentInParent<NavMeshAgent>().gameObject.GetComponent<DeerBehaviour>().health -= 30;
                    Instantiate(bloodEffect, col.transform.position, Quaternion.identity);
                    AnimPlaying = false;
                }
                else
                    if (col.tag == "LionBody")
                {
                    print("body got hit");
                    col.GetComponentInParent<NavMeshAgent>().gameObject.GetComponent<LionBehaviour>().health -= 10;
                    Instantiate(bloodEffect, col.transform.position, Quaternion.identity);
                    AnimPlaying = false;
                }
                else
                    if (col.tag == "LionHead")
                {
                    print("Head got hit");
                    col.GetComponentInParent<NavMeshAgent>().gameObject.GetComponent<LionBehaviour>().health -= 30;
                    Instantiate(bloodEffect, col.transform.position, Quaternion.identity);
                    AnimPlaying = false;
                }
                else
                    if (col.tag == "ZombieHead")
                {
                    print("body got hit");
                    // Zombie damage is 30 for the ZombieHead tag and 70 for the ZombieBody tag.
                    col.GetComponentInParent<NavMeshAgent>().gameObject.GetComponent<ZombieBehaviour>().health -= 30;
                    Instantiate(bloodEffect, col.transform.position, Quaternion.identity);
                    AnimPlaying = false;
                }
                else
                    if (col.tag == "ZombieBody")
                {
                    print("Head got hit");
                    col.GetComponentInParent<NavMeshAgent>().gameObject.GetComponent<ZombieBehaviour>().health -= 70;
                    Instantiate(bloodEffect, col.transform.position, Quaternion.identity);
                    AnimPlaying = false;
                }
                else if(col.tag == "Rocks")
                {
                    // Sparks and stones spawn at the weapon's own position, not at the rock.
                    Instantiate(Sparks, this.gameObject.transform.position, Quaternion.identity);
                    rockHit++;
                    if (rockHit == 4)
                    {
                        Instantiate(stoneprefab, this.gameObject.transform.position, Quaternion.identity);
                        rockHit = 0;
                    }
                    print("animPlaying is " + AnimPlaying);
                    AnimPlaying = false;

                }
            }

        }
    }
}
