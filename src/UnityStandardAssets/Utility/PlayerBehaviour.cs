/*
 * Runs the player each frame. Update casts a ray from the on-screen aim marker to tint it, copies
 * the static Health and Stamina into the UI bars, then calls the running, swimming and
 * current-weapon routines in that order. Swimming is decided by height alone; it drains stamina
 * and then health, and switches the looping swim audio and the surface splash. Weapon routines
 * hide their model while swimming and fire animator triggers when the "Axe" button is pressed.
 * Death is handled once, and PlayerDrowned is scheduled by name through Invoke to show the death
 * text and end the game.
 */
using System;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.Advertisements;
using UnityEngine.UI;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Start fetches this Animator with GetComponent, so the attribute guarantees it is there.
    /// </summary>
    [RequireComponent (typeof (Animator))]
    public class PlayerBehaviour : MonoBehaviour
    {

        /// <summary>
        /// Static, so every instance shares one value. Start loads it from the HealthLevel
        /// preference, and Update starts the death sequence once it reaches 0 or below.
        /// </summary>
        public static float Health;
        /// <summary>
        /// Starts at 100. It is clamped to 0–100 only in the swimming branch of SwimmingManagement.
        /// </summary>
        public static float Stamina;
       
        /// <summary>
        /// Spawn points for the splash prefab created by LeftSplash and RightSplash.
        /// </summary>
        public GameObject leftSplashPos;
        public GameObject RightSplashPos;
        public GameObject splashPrefab;
        /// <summary>
        /// Kept active only while swimming is true.
        /// </summary>
        public GameObject surfaceSplash;

        public Animator anim;

        /// <summary>
        /// Recomputed every frame from the player's height. Each weapon routine reads it to hide
        /// its model in water.
        /// </summary>
        public bool swimming;
		public bool attack;
		public GameObject Axe;
        public GameObject Sword;
        public GameObject Knife;
        public GameObject Spear;
        public GameObject Bow;

        public GameObject Quiver;
        public GameObject Arrow;
        public GameObject quiverArrows;

        /// <summary>
        /// Set by the TreeArea trigger callbacks. It decides whether the axe chops wood or attacks.
        /// </summary>
        public bool TreeArea=false;
        private ThirdPersonCharacter character;
        public bool AxeSwing;
        public bool SwordSwing;
        public bool KnifeSwing;
        public bool SpearSwing;
        public Rigidbody body;


        /// <summary>
        /// True only on the frame the RunToggle button goes down.
        /// </summary>
        public bool RunToggle;

        public static bool GameOver;
        public static bool LevelClear;
        /// <summary>
        /// Active only while the animator float "Wood" is exactly 1, which lasts for the chop
        /// window opened by AXEManagement and closed by TurnOff.
        /// </summary>
        public GameObject AxeCollider;

        private SoundManager sounds;

		/// <summary>
		/// Runs before Start, so Start always finds HealthLevel. The value defaults to 100 and is
		/// raised to at least 30; for example, a saved 12 becomes 30.
		/// </summary>
		void Awake()
		{
            // Cleared so the drowning sequence can be scheduled once in this life.
            onetime = false;
            if (!PlayerPrefs.HasKey("HealthLevel"))
            {
                PlayerPrefs.SetFloat("HealthLevel", 100);
            }
            else if (PlayerPrefs.GetFloat("HealthLevel")<30)
            {
                PlayerPrefs.SetFloat("HealthLevel", 30);
            }
           
        }
		void Start ()
        {
            TreeArea = false;
            OnceGameOver = false;
            // Each run starts from the saved HealthLevel, not from a fixed 100.
            Health = PlayerPrefs.GetFloat("HealthLevel");
            Stamina = 100;
            positive = true;
            sounds = GetComponent<SoundManager>();
            body = GetComponent<Rigidbody>();
            // Update uses manager.aim and the bars every frame, so a CanvasManager must exist in
            // the scene.
            manager = FindObjectOfType<CanvasManager>();
            character = GetComponent<ThirdPersonCharacter>();
			CurrentWeapon = weapons.none;
			anim = GetComponent<Animator>();
			user = GetComponent<ThirdPersonUserControl> ();

		}

        /// <summary>
        /// Sets the static stop flag on both LionBehaviour and ZombieBehaviour, so every lion and
        /// zombie is affected at once. startlionattack clears both flags.
        /// </summary>
        public void stoplionattack()
        {
            LionBehaviour.attackstop = true;
            ZombieBehaviour.attackstop = true;
        }
        public void startlionattack()
        {
            ZombieBehaviour.attackstop = false;
            LionBehaviour.attackstop = false;
        }
        /// <summary>
        /// Clears only the lion flag and leaves the zombie flag as it is.
        /// </summary>
        void LionAgain()
        {
            LionBehaviour.attackstop=false;
        }

        public enum availableWeapons
        {
			none,
            AxeOnly,BowAndArrowOnly,Both
        }

        /// <summary>
        /// Update switches on CurrentWeapon, and none hides every weapon model.
        /// </summary>
        public enum weapons
        {
			axe,bowAndArrow,Sword,knife,spear,none
        }


        /// <summary>
        /// TreeArea is a single flag, not a count, so leaving any TreeArea trigger clears it even
        /// when another still overlaps.
        /// </summary>
        void OnTriggerEnter(Collider col)
        {
            if (col.tag == "TreeArea")
            {
                TreeArea = true;
            }


        }
        void OnTriggerExit(Collider col)
        {
            if (col.tag == "TreeArea")
            {
                TreeArea = false;
            }
        }

        /// <summary>
        /// Plays the swim sound and spawns a splash at the left point that destroys itself after
        /// one second. RightSplash does the same on the right.
        /// </summary>
        void LeftSplash()
        {
            sounds.PlayerAudioSource.PlayOneShot(sounds.swimSound);
            GameObject splash = Instantiate(splashPrefab, leftSplashPos.transform.position, Quaternion.identity);
            Destroy(splash,1f);
        }

        void RightSplash()
        {
            sounds.PlayerAudioSource.PlayOneShot(sounds.swimSound);
            GameObject splash = Instantiate(splashPrefab,RightSplashPos.transform.position,Quaternion.identity);
            Destroy(splash, 1f);
        }


		void Update ()
		{
            // Builds the ray from the aim image's screen position. The marker colour changes only
            // when something within 200 units is hit, so it keeps its last colour when the ray
            // hits nothing.
            Ray ray = RectTransformUtility.ScreenPointToRay (Camera.main, manager.aim.transform.position);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 200.0f))
            {
                if(hit.collider.gameObject.GetComponentInParent<DeerBehaviour>())
                {
                        manager.aim.color = Color.red;
                }
                else
                {
                    manager.aim.color = Color.white;
                }
            }
            manager.HealthBar.value = Health;
            manager.StaminaBar.value = Stamina;
            RUNNINGManagement ();
			SwimmingManagement ();
            // OnceGameOver stops this block from running again. The starvation text is written
            // only when thirst and hunger are both at or below 1; otherwise DeathCause keeps
            // whatever text it already has.
            if(Health<=0 && !OnceGameOver)
            {
                if(gameObject.GetComponent<HealthManager>().thirstSlider.value <= 1 && gameObject.GetComponent<HealthManager>().hungerSlider.value <= 1)
                {
                    DeathCause.GetComponent<Text>().text = "You are starved to death. Keep youself healthy next time.";
                }
                anim.SetTrigger("Death");
                OnceGameOver = true;
                // The swimming branch can also schedule PlayerDrowned after 3 seconds through its
                // own onetime guard, so both calls can run.
                Invoke("PlayerDrowned", 5f);
            }

			switch (CurrentWeapon) {
                case weapons.axe :
                    AXEManagement();
                    break;
                case weapons.bowAndArrow :
				BOWandArrowManagement ();
                    break;
                case weapons.Sword :
                    SwordManagement();
                    break;
                case weapons.knife : 
                    KnifeManagement();
                    break;
                case weapons.spear :
                    SpearManagement();
                    break;
                case weapons.none : 
                    Axe.SetActive(false);
                    Sword.SetActive(false);
                    Knife.SetActive(false);
                    Spear.SetActive(false);
                    Bow.SetActive(false);
                    Quiver.SetActive(false);
                    quiverArrows.SetActive(false);
                    break;
			}
		}

		void RUNNINGManagement()
		{
            RunToggle = CrossPlatformInputManager.GetButtonDown("RunToggle");
            if (!swimming)
            {
                FishSwimManager.isplayerSwimming = false;
                // "JumpLeg" changes sign as the legs alternate. The sound plays once per sign
                // change: with positive true and the value at -0.3, one step sounds and positive
                // flips to false, then stays quiet until the value turns positive.
                float animVal = anim.GetFloat("JumpLeg");

                // if playing with left leg, play the left foot step sound
                if ((animVal > 0 && !positive) ||
                    (animVal < 0 && positive))
                {
                    sounds.PlayerAudioSource.PlayOneShot(sounds.FootStep,0.45f);
                    positive = !positive;
                }
            }
            else
            {
                FishSwimManager.isplayerSwimming = true;
            }

            // Walk and run toggle only on land, and only on the frame of the press.
            if(RunToggle && !swimming)
                user.walk = !user.walk;
        }

		public void BOWandArrowManagement()
		{
			// The aim marker is shown as soon as the bow is selected and is not hidden in this
			// method.
			if (!manager.aim.gameObject.activeInHierarchy) {
				manager.aim.gameObject.SetActive (true);
			}
            if (swimming)
            {
                Bow.SetActive(false);
                Quiver.SetActive(false);
            }
            else
            {
                Bow.SetActive(true);
                Quiver.SetActive(true);
            }
			bool swingbow = CrossPlatformInputManager.GetButtonDown ("Axe");
			if (swingbow)
            {
                // The arrow count lives in PlayerPrefs, so it persists between sessions. A shot
                // with 3 arrows leaves 2, and inventory counter 6 then reads "Arrows 2".
                if (PlayerPrefs.GetInt("Arrows") > 0)
                {
                    // The firing sound is delayed 0.4 seconds through InvokeSound.
                    Invoke("InvokeSound", 0.4f);

                    // Shows the arrow model; FireArrow hides it again when it applies the hit.
                    Arrow.SetActive(true);
                    anim.SetTrigger("ShootArrow");
                    PlayerPrefs.SetInt("Arrows", (PlayerPrefs.GetInt("Arrows")-1));
                    gameObject.GetComponent<InventoryManager>().craftcounter[6].GetComponent<Text>().text = "Arrows " + PlayerPrefs.GetInt("Arrows");
                }
                else
                {
                    // The prompt is only shown here, never hidden.
                    NoArrowPrmt.SetActive(true);
                }
                
			}
		}

        void InvokeSound()
        {
            sounds.PlayerAudioSource.PlayOneShot(sounds.ArrowFiring);
        }

		/// <summary>
		/// Casts the same aim ray as Update. Only the first match, checked in the order deer, lion,
		/// zombie among the hit collider's parents, loses 100 health; any other hit does nothing.
		/// </summary>
		void FireArrow(){
			Arrow.SetActive(false);
			Vector3 hitPos = Vector3.zero;
			Ray ray = RectTransformUtility.ScreenPointToRay (Camera.main, manager.aim.transform.position);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, 200.0f)) {
                Debug.Log(hit.collider.name);
				if (hit.collider.gameObject.GetComponentInParent<DeerBehaviour>()) {
                    hit.collider.gameObject.GetComponentInParent<DeerBehaviour>().health -= 100;                         //current damage is 100
				} else if (hit.collider.gameObject.GetComponentInParent<LionBehaviour>()) {
					hit.collider.gameObject.GetComponentInParent<LionBehaviour>().health -= 100;
				} else if (hit.collider.gameObject.GetComponentInParent<ZombieBehaviour>()) {
					hit.collider.gameObject.GetComponentInParent<ZombieBehaviour>().health -= 100;
				}
			}
		}

        private void SwimmingManagement()
        {
                // Runs before swimming is recomputed below, so the animator receives the previous
                // frame's state.
                anim.SetBool("Swimming", swimming);
                // Water is decided by height alone: at or below 12.85 on y counts as swimming.
                if (transform.position.y <= 12.85f)
                {
                    swimming = true;
                }
                else
                {
                    swimming = false;
                }
                if (swimming)
                {
                    if (Mathf.Abs(anim.GetFloat("Forward")) > 0.5f)
                    {
                        // Moving at Forward 1 drains 5 stamina per second, so a full 100 empties
                        // in 20 seconds.
                        Stamina -= anim.GetFloat("Forward") * Time.deltaTime * 5;
                        Stamina = Mathf.Clamp(Stamina, 0, 100);
                        if (Stamina <= 1)
                        {
                            // Once stamina is at or below 1, health drops at 3 per second at
                            // Forward 1.
                            Health -= anim.GetFloat("Forward") * Time.deltaTime * 3f;
                            staminapromt.GetComponent<Text>().text = "take a break. you are losing stamina too fast";
                            staminapromt.SetActive(true);
                        }
                    }
                    else
                    {
                        // Resting at Forward 0 regains 3 stamina per second.
                        Stamina += (1-anim.GetFloat("Forward")) * Time.deltaTime * 3f;
                        Stamina = Mathf.Clamp(Stamina, 0, 100);
                        staminapromt.SetActive(false);
                    }

                    if (Health <= 0)
                    {
                        // Turns off the collider while health is at or below 0 in water. The
                        // onetime flag lets the text and the 3-second PlayerDrowned call happen
                        // only once.
                        gameObject.GetComponent<CapsuleCollider>().enabled = false;
                        if (!onetime)
                        {
                            // DeathCause is hidden now and shown later by PlayerDrowned, so the
                            // message appears only after the delay.
                            DeathCause.SetActive(false);
                            DeathCause.GetComponent<Text>().text = "You lost all energy. You are drowned";
                            onetime = true;
                            Invoke("PlayerDrowned", 3f);
                        }
                    }

                    if (!surfaceSplash.activeInHierarchy)
                    {
                        surfaceSplash.SetActive(true);
                    }


                    //If player body is not moving, sounds are duller
                    if (body.velocity.magnitude < 0.5f)
                    {
                        sounds.PlayerAudioSource.pitch = 0.76f;
                        sounds.PlayerAudioSource.panStereo = 0f;
                    }
                    else
                    {
                        sounds.PlayerAudioSource.pitch = 1f;
                    }
                    // Comparing the clip first means the looping swim sound starts only once, not
                    // again every frame.
                    if (sounds.PlayerAudioSource.clip != sounds.SwimmingSound1)
                    {
                        sounds.PlayerAudioSource.clip = sounds.SwimmingSound1;
                        sounds.PlayerAudioSource.Play();
                        sounds.PlayerAudioSource.loop = true;
                    }
                    
                }
                else
                {
                    // Regains 2 per second at Forward 0. Unlike the water branch, this branch has
                    // no clamp.
                    Stamina += (1-anim.GetFloat("Forward")) * Time.deltaTime * 2;
                    staminapromt.SetActive(false);
                    if (surfaceSplash.activeInHierarchy)
                    {
                        surfaceSplash.SetActive(false);
                    }
                    // Stops the audio only if the swim loop is the current clip, so other clips on
                    // this source are left alone.
                    if (sounds.PlayerAudioSource.clip == sounds.SwimmingSound1)
                    {
                        sounds.PlayerAudioSource.clip = null;
                        sounds.PlayerAudioSource.Stop();
                        sounds.PlayerAudioSource.loop = false;
                    }
                }

            
        }

        /// <summary>
        /// Reached through Invoke from both death paths. It reveals the death text and sets the
        /// static game-over flag in Objectives.
        /// </summary>
        void PlayerDrowned()
        {
            DeathCause.SetActive(true);
            Objectives.GameOver = true;
        }

        /// <summary>
        /// Outside a tree area, attack follows the button while the axe is visible. Inside a tree
        /// area, a press opens a one-second chop window instead.
        /// </summary>
        public void AXEManagement()
        {
            AxeSwing = CrossPlatformInputManager.GetButtonDown("Axe");
            AxeCollider.SetActive(anim.GetFloat("Wood") == 1);
            if (swimming)
            {
                Axe.SetActive(false);
            }
            else
            {
                Axe.SetActive(true);
            }
            if (AxeSwing)
                WeaponsEffect.AnimPlaying = true;

			if(!TreeArea)
			{
                // While the axe is hidden in water, attack is not updated and keeps its last value
                // until attackEnd clears it.
                if (Axe.activeInHierarchy)
				attack=AxeSwing;
			}
			else 
			{
				if(AxeSwing)
                {
                    WeaponsEffect.AnimPlaying = true;
                    anim.SetFloat("Wood",1);
                    // Cancelling first restarts the timer, so repeated presses extend the chop. A
                    // press at 0 s and another at 0.6 s end the chop at 1.6 s.
                    CancelInvoke("TurnOff");
                    Invoke("TurnOff", 1);
				}
			}


			// Sent every frame, so the animator sees attack reset on the frame after a press
			// outside tree areas.
			anim.SetBool ("attack", attack);
		}

        /// <summary>
        /// Closes the chop window, which also deactivates AxeCollider on the next AXEManagement
        /// call.
        /// </summary>
        void TurnOff()
        {
            anim.SetFloat("Wood", 0);
            WeaponsEffect.AnimPlaying = false;
        }

		void attackEnd()
		{
			attack = false;
		}

        private void SwordManagement()
        {
            SwordSwing = CrossPlatformInputManager.GetButtonDown("Axe");
            // changestyle flips every frame the sword or knife is held; only KnifeManagement reads
            // it.
            changestyle = !changestyle;
            if (swimming)
            {
                Sword.SetActive(false);
            }
            else
            {
                Sword.SetActive(true);
            }
            // The integer Range excludes its upper bound, so this is 0 or 1 with equal chance. It
            // picks which sword trigger fires.
            int animNumber = UnityEngine.Random.Range(0, 2);
            if (SwordSwing && animNumber==0)
            {
                anim.SetTrigger("SwordAttack");
                WeaponsEffect.AnimPlaying = true;
            }
            else if (SwordSwing && animNumber==1)
            {
                anim.SetTrigger("SwordAttackSpin");
                WeaponsEffect.AnimPlaying = true;
            }
        }

        public void SwordSound()
        {
            sounds.PlayerAudioSource.PlayOneShot(sounds.Swoosh);
        }

        private void KnifeManagement()
        {
            KnifeSwing = CrossPlatformInputManager.GetButtonDown("Axe");
            changestyle = !changestyle;
            
            if (swimming)
            {
                Knife.SetActive(false);
            }
            else
            {
                Knife.SetActive(true);
            }
            // Which knife trigger fires depends on the frame parity of changestyle at the moment
            // of the press.
            if (KnifeSwing && !changestyle)
            {
                WeaponsEffect.AnimPlaying = true;
                anim.SetTrigger("KnifeAttack");
            }
            else if (KnifeSwing && changestyle)
            {
                WeaponsEffect.AnimPlaying = true;
                anim.SetTrigger("KnifeAttack2");
            }
           
        }

        private void SpearManagement()
        {
            SpearSwing = CrossPlatformInputManager.GetButtonDown("Axe");
            if (swimming)
            {
                Spear.SetActive(false);
            }
            else
            {
                Spear.SetActive(true);
            }
            
            if (SpearSwing)
            {
                anim.SetTrigger("SpearAttack");
                WeaponsEffect.AnimPlaying = true;
            }
        }

        /// <summary>
        /// Tracks which sign of JumpLeg produced the last footstep.
        /// </summary>
        bool positive;
        bool changestyle;
		/// <summary>
		/// Static, so the selection is shared; Start resets it to none.
		/// </summary>
		public static weapons CurrentWeapon;
		public CanvasManager manager;
        public GameObject ArrowTip;
        public ThirdPersonUserControl user;

        /// <summary>
        /// Guards the Update death block so the trigger and its Invoke fire once.
        /// </summary>
        private bool OnceGameOver;


        public GameObject NoArrowPrmt;
        public GameObject DeathCause;
        public GameObject staminapromt;
        /// <summary>
        /// Guards the drowning sequence; reset in Awake.
        /// </summary>
        bool onetime;
        
        public GameObject Box;
        /// <summary>
        /// Turns on the Box's Animator so its animation plays from that point.
        /// </summary>
        public void OpenBox()
        {
            Box.GetComponent<Animator>().enabled = true;
        }
    }
}
