/*
 * Runs a predator's AI with a NavMeshAgent and legacy Animation. It patrols walkPoints with
 * five-second pauses, and once the player is within 16 units it switches to running speed and
 * chases them. Update picks one movement mode from the run and attack flags, then UpdateAnimation
 * chooses a clip from the agent's velocity and the same flags. Health is lowered by other code; at
 * zero the lion plays a death clip, stops, and six seconds later is replaced by a skin prefab.
 * WoundFromLion applies damage to the player.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using UnityEngine.UI;


namespace UnityStandardAssets.Utility
{
    public class LionBehaviour : MonoBehaviour
    {
        public Transform[] walkPoints;
        public Transform[] runPoints;
        public int health;
        public float walkSpeed = 1;
        public float runSpeed = 4;
        public NavMeshAgent agent;
        public Transform player;
        public bool waitDuringPatrol;
        public AnimationClip[] idle;
        public AnimationClip[] walking;
        public AnimationClip[] running;
        public AnimationClip[] death;
        public AnimationClip[] attacking;
        public Animation anim;
        public int currentTarget;
        public bool run;
        public int runTarget;
        public bool once;
        public bool attack;
        public bool attackNow;
        public Transform target;
        /// <summary>
        /// Shared by every lion. Start resets it to false, and while it is true both the proximity
        /// chase in Update and the attack clip in UpdateAnimation are skipped.
        /// </summary>
        public static bool attackstop;
        public Rigidbody rigid;
        public bool playDead;
        SoundManager m;
        /// <summary>
        /// Offset added to the player's position so the blood effect spawns three units above it.
        /// </summary>
        public Vector3 adjHeight = new Vector3(0, 3, 0);
        GameObject BloodEffect;
        GameObject tigerSkin;
        private SoundManager playerSounds;
        // Use this for initialization
        void Start()
        {
            attackstop = false;
            playDead = false;
            run = false;
            m = FindObjectOfType<SoundManager>();
            // The chase target is the transform of whichever SoundManager FindObjectOfType
            // returns; playerSounds below is looked up separately by the Player tag.
            player = m.transform;
            attackNow = false;
            currentTarget = 0;
            once = false;
            health = 100;
            runTarget = 0;
            waitDuringPatrol = false;
            agent = GetComponent<NavMeshAgent>();
            // Needs at least one walk point, because the agent starts walking toward the first one
            // here.
            agent.SetDestination(walkPoints[currentTarget].position);
            anim = GetComponent<Animation>();
            agent.speed = walkSpeed;
            rigid = GetComponent<Rigidbody>();
            target = player.transform;
            // Loaded by name from a Resources folder; if no asset is found, the as cast leaves the
            // field null.
            BloodEffect = Resources.Load("BloodEffect2", typeof(GameObject)) as GameObject;
            tigerSkin = Resources.Load("TigerSkin", typeof(GameObject)) as GameObject;
            playerSounds = GameObject.FindGameObjectWithTag("Player").GetComponent<SoundManager>();
        }

        // Update is called once per frame
        void Update()
        {
            // Movement mode: patrol until run is set, then follow runPoints until attack is set,
            // then chase the player.
            if (!run)
            {
                Patrol();
            }
            else if (!attack)
            {
                RunToWayPoints();
            }
            else
            {
                Attack();
            }

            UpdateAnimation();


            // Checked every frame. While the lion and the player are both alive, the player is
            // under 16 units away and attackstop is off, the lion chases the player directly. This
            // overrides the destination chosen above, and run is latched on, so patrol never
            // resumes.
            if (health > 0 && Vector3.Distance(player.transform.position, transform.position) < 16 && attackstop == false && PlayerBehaviour.Health > 0)
            {
                Attack(); agent.transform.LookAt(target.transform);
                agent.speed = runSpeed;
                run = true;
            }

            // playDead makes the mission-complete sound play only once, on the first frame health
            // is at or below zero.
            if (health <= 0 && playDead==false)
            {
                playDead = true;
                m.PlayerAudioSource.PlayOneShot(m.missionComplete);
            }
        }
        /// <summary>
        /// Deals 20 damage to the static player health. The death-cause text is written before the
        /// hit when health is 30 or less, e.g. 30 drops to 10. The fall animation and the attack
        /// sound play on every call.
        /// </summary>
        public void WoundFromLion()
        {
            if (PlayerBehaviour.Health <= 30)
            {
                player.GetComponent<PlayerBehaviour>().DeathCause.GetComponent<Text>().text = ("You were hunted by a predator. Better luck next time");
            }
            PlayerBehaviour.Health -= 20;
            Instantiate(BloodEffect, player.position +  adjHeight, Quaternion.identity);
            playerSounds.PlayerAudioSource.PlayOneShot(playerSounds.lionAttack);
            player.GetComponent<Animator>().SetTrigger("FallDown");
        }

        /// <summary>
        /// Re-targets the agent to the player on every call. attackNow is set and the first attack
        /// clip plays only when the lion is within the agent's stopping distance.
        /// </summary>
        void Attack()
        {
            agent.SetDestination(target.transform.position);
            if (Vector3.Distance(transform.position, target.transform.position) <= agent.stoppingDistance)
            {
                anim.CrossFade(attacking[0].name);
                attackNow = true;
            }
            else
            {
                attackNow = false;
            }
        }

        void RunToWayPoints()
        {
            // Only the first run point is set here, and only when the current destination differs
            // from it.
            if (runTarget == 0 && agent.destination != runPoints[runTarget].position && agent != null)
            {
                agent.SetDestination(runPoints[runTarget].position);
            }

            // If the run starts during a patrol pause, the pause is cancelled and the agent
            // resumed, so a pending EndWaitTime cannot restart patrol.
            if (waitDuringPatrol)
            {
                waitDuringPatrol = false;
                agent.Resume();
                CancelInvoke("EndWaitTime");
            }

            agent.speed = runSpeed;

            // Moves on to the next run point once within stopping distance. After the last point,
            // a lion with no attack clips sets GameOver and is clamped to the last index;
            // otherwise attack is set and Update switches to Attack. Example: with three run
            // points, reaching index 2 makes runTarget 3.
            if (runPoints.Length > 0 && Vector3.Distance(transform.position, runPoints[runTarget].position) < agent.stoppingDistance)
            {
                runTarget++;
                if (runTarget >= runPoints.Length)
                {
                    if (attacking.Length==0)
                    {
                        Objectives.GameOver = true;
                        runTarget = runPoints.Length - 1;
                    }
                    else
                    {
                        attack = true;
                    }
                }
                // Keeps the index inside the array, e.g. runTarget 3 with three points skips this.
                if (agent != null && !attack && runTarget <= runPoints.Length - 1)

                {
                    agent.SetDestination(runPoints[runTarget].position);
                }
            }
        }

        /// <summary>
        /// Starts a clip only when it is not already playing, cross-fading over 0.2 seconds and
        /// stopping the others: walk while patrolling, run while run is set, and a random idle when
        /// the agent wants no velocity.
        /// </summary>
        void UpdateAnimation()
        {
            if (health > 0)
            {
                if (agent.desiredVelocity.magnitude > 0f)
                {
                    if (!anim.IsPlaying(walking[0].name) && !run)
                    {

                        anim.CrossFade(walking[0].name, .2f, PlayMode.StopAll);
                    }
                    else if (!anim.IsPlaying(running[0].name) && run)
                    {
                        anim.CrossFade(running[0].name, .2f, PlayMode.StopAll);

                    }
                    else if (attackNow)
                    {
                        // This branch is reached only when attackNow is set and the clip for the
                        // current mode is already playing: walk when not running, run when
                        // running.
                        if (!anim.IsPlaying(walking[0].name) && attackstop == false)
                        {
                            anim.CrossFade(attacking[0].name, .2f, PlayMode.StopAll);


                        }
                        else

                        if (!anyIdlePlaying())
                        {
                            // Random.Range with int bounds excludes the maximum, so rand is a
                            // valid idle index, e.g. 0 to 2 for three clips.
                            int rand = UnityEngine.Random.Range(0, idle.Length);
                            anim.CrossFade(idle[rand].name, .2f, PlayMode.StopAll);



                        }




                    }

                }
                else
                {
                    if (!anyIdlePlaying())
                    {
                        int rand = UnityEngine.Random.Range(0, idle.Length);
                        anim.CrossFade(idle[rand].name, .2f, PlayMode.StopAll);

                    }
                }
            }
            else
            {
                // Plays the first death clip if the lion was running or has exactly one death
                // clip, otherwise the second. once limits the fade, sound and disappear timer to a
                // single trigger.
                if (run || death.Length == 1)

                {
                    if (!anim.IsPlaying(death[0].name) && once == false)
                    {

                        anim.CrossFade(death[0].name, .2f, PlayMode.StopAll);
                        once = true;
                        var soundManager = FindObjectOfType<SoundManager>();
                        agent.Stop();
                        soundManager.PlayerAudioSource.PlayOneShot(soundManager.DeerDeath);
                        Invoke("DisappearLion", 6);
                        print("death 0 called");

                    }

                }
                else
                    if (!anim.IsPlaying(death[1].name) && once == false)
                {
                    once = true;
                    anim.CrossFade(death[1].name, .2f, PlayMode.StopAll);
                    Invoke("DisappearLion", 6);
                }
                // Runs on every frame while the lion is dead, not only on the first.
                agent.Stop();
            }
        }
        void DisappearLion()
        {
            // Spawns the skin where the lion stood, rotated -90 degrees on X, before the lion is
            // destroyed.
            Instantiate(tigerSkin, transform.position, Quaternion.Euler(-90, 0, 0));


            Destroy(gameObject);

        }

        /// <summary>
        /// True if any idle clip is playing, so a new random idle is picked only after the current
        /// one ends.
        /// </summary>
        bool anyIdlePlaying()
        {
            foreach (AnimationClip a in idle)

            {
                if (anim.IsPlaying(a.name))
                {
                    return true;
                }
            }
            return false;
        }

        void Patrol()
        {

            // On reaching the current walk point the index advances and wraps to 0 after the last,
            // e.g. index 3 of four points becomes 0. The agent then halts, and waitDuringPatrol
            // keeps this from firing again during the five-second pause.
            if (walkPoints.Length > 0 && Vector3.Distance(transform.position, walkPoints[currentTarget].position) < agent.stoppingDistance && waitDuringPatrol == false)
            {
                currentTarget++; if (currentTarget >= walkPoints.Length)
                {
                    currentTarget = 0;
                }
                waitDuringPatrol = true;
                agent.Stop(); Invoke("EndWaitTime", 5);
            }
        }

        /// <summary>
        /// Ends the pause by clearing the flag and sending the agent to the walk point the index
        /// already advanced to.
        /// </summary>
        void EndWaitTime()
        {
            waitDuringPatrol = false;
            agent.ResetPath();
            if (agent != null)
            {
                agent.SetDestination(walkPoints[currentTarget].position);
            }
            agent.Resume();
        }
    }
}
