/*
 * Moves a deer with a NavMeshAgent in one of three modes, chosen each frame in Update. It patrols
 * walkPoints with 5-second pauses. It flees along runPoints once the player comes within 13 units.
 * After the last flee point, if attack clips exist, it chases target. Health starts at 100 and is
 * lowered from outside. At zero, UpdateAnimation plays a death clip, stops the agent and later
 * replaces the deer with a Meat prefab loaded from Resources.
 */
using UnityEngine;
using UnityEngine.UI;
namespace UnityStandardAssets.Utility
{
	public class DeerBehaviour : MonoBehaviour {

		public Transform[] walkPoints;
		public Transform[] runPoints;
		public float walkSpeed=1f;
		public float runSpeed=4f;
		public int health;
		public NavMeshAgent agent;
		public Transform player;
		public bool waitDuringPatrol;
		public AnimationClip[] idle;                           //array of idle animation
		public AnimationClip[] walking;                        //array of walking animation
		public AnimationClip[] running;                        //array of running animation 
		public AnimationClip[] death;
		public AnimationClip[] attacking;					   //array of attack animation 
		public Animation anim;
		public int currentTarget;
		public bool run;
		public int runTarget;
		public bool once;
		public bool attack;
		public bool attackNow;
		public Transform target;
		public Rigidbody rigid;
		public bool playDead;
		SoundManager m;
		GameObject deermeat;
	
		// Use this for initialization
		void Start(){


			playDead = false;
			
			run = false;
			m = FindObjectOfType<SoundManager>();
			// Distance checks measure from the SoundManager's object, which is treated as the
			// player.
			player = m.transform;
			attackNow = false;
			currentTarget = 0;
			once = false;
			health = 100;
			runTarget = 0;
			waitDuringPatrol=false;
			agent=GetComponent<NavMeshAgent> ();
			// Requires walkPoints to have at least one point.
			agent.SetDestination(walkPoints[currentTarget].position);
			anim = GetComponent<Animation>();
			agent.speed = walkSpeed;
			rigid=GetComponent<Rigidbody>();

			deermeat = Resources.Load("Meat", typeof(GameObject)) as GameObject;
		}

		void  Update (){

			if(!run)
				Patrol();
			else
				if(!attack)
					RunToWayPoints();
			else
					Attack();

			UpdateAnimation();
			// Fleeing is one-way. Nothing in this class sets run back to false.
			if(health > 0 && Vector3.Distance(player.transform.position,transform.position) < 13){
				run = true;
			}
			// playDead makes the sound play once, on the first frame that health is at or below
			// zero.
			if(health<=0 && playDead == false)
			{
				playDead = true;
				m.PlayerAudioSource.PlayOneShot (m.missionComplete);
			}

		}

		void Attack()
		{
			agent.SetDestination(target.transform.position);
			
			if(Vector3.Distance(transform.position,target.transform.position) < agent.stoppingDistance ){
				
				agent.transform.LookAt(target.transform);
				
				attackNow = true;
			}
			else
				attackNow = false; 
			
			agent.transform.LookAt(target.transform);
			
		}

		void RunToWayPoints()
		{
			if(runTarget == 0)
			{
				// Only the first flee point is set here. Each later point is set when the previous
				// one is reached, below.
				if(agent.destination != runPoints[runTarget].position && agent != null)    	
					agent.SetDestination(runPoints[runTarget].position);               		
			}

			// If a flee starts during a patrol pause, the pending EndWaitTime is cancelled so it
			// cannot send the deer back to a walk point.
			if(waitDuringPatrol)
			{
				waitDuringPatrol = false;
				agent.Resume();
				CancelInvoke("EndWaitTime");
			}

			agent.speed = runSpeed;
			
			if(runPoints.Length > 0 && Vector3.Distance(transform.position,runPoints[runTarget].position) < agent.stoppingDistance)
			{
				
				runTarget++;
				
				// After the last flee point there are two outcomes. With no attack clips, the game
				// ends and runTarget steps back to the last index. Otherwise, attack mode takes
				// over.
				if(runTarget >= runPoints.Length)
				{
					if(attacking.Length==0)
					{
						Objectives.GameOver=true;
					runTarget--;
					}
					else
					attack=true;
				}
				
				if(agent != null && attack == false && runTarget <= runPoints.Length -1)
					agent.SetDestination(runPoints[runTarget].position);
			}
			
		}

		void  UpdateAnimation (){

		if(health>0)
		{
			if(agent.desiredVelocity.magnitude > 0)              
			{
					
				if(!anim.IsPlaying(walking[0].name) && run != true)  				
					anim.CrossFade(walking[0].name,0.2f, PlayMode.StopAll);      
					
				else if(!anim.IsPlaying(running[0].name) && run == true) 			
					anim.CrossFade(running[0].name, 0.2f, PlayMode.StopAll);       
					
				else if(attackNow && !anim.IsPlaying(walking[0].name))  			
					anim.CrossFade(attacking[0].name, 0.2f, PlayMode.StopAll);      
											
			}
			else
			{
				if (!anyIdlePlaying())                                                           
				{
						
					int ran = Random.Range(0,idle.Length);
					anim.CrossFade(idle[ran].name,0.2f,PlayMode.StopAll);
				}   
					
			}
		}
		else
		{
					
					
					
				// After a flee, or when there is only one death clip, death[0] plays and the meat
				// appears after 3 seconds. Otherwise death[1] plays and the meat appears after 10
				// seconds.
				if(run == true || death.Length == 1)
			{
					if(!anim.IsPlaying(death[0].name) && once == false)
					{
						anim.CrossFade(death[0].name, 0.2f, PlayMode.StopAll);               
						
						// once limits the death clip, the sound and the DisappearDeer call to a
						// single run.
						once = true;
						Invoke("DisappearDeer",3f);

						SoundManager m = FindObjectOfType<SoundManager>();
						m.PlayerAudioSource.PlayOneShot (m.DeerDeath);
					}
			}

			else if(!anim.IsPlaying(death[1].name) && once == false)
			{
						once = true;
						
						anim.CrossFade(death[1].name, 0.2f, PlayMode.StopAll);                
						Invoke("DisappearDeer",10f);       
				}
			
				agent.Stop();
					
		}

			
		}

		void DisappearDeer()
		{
			Instantiate (deermeat, transform.position, Quaternion.Euler(-90f,0f,0f));           
			Destroy (gameObject);
			}

		bool  anyIdlePlaying (){
			
			foreach (  AnimationClip tempClip   in  idle  ){
				if (  anim.IsPlaying ( tempClip .name)  ){
					return true;
				}
			}   
			return false;

		}


		void Patrol()
		{
			// With 3 points, the patrol order is 0, 1, 2, 0.
			if( walkPoints.Length > 0 && Vector3.Distance(transform.position, walkPoints[currentTarget].position) < agent.stoppingDistance && !waitDuringPatrol)  //means waypoints is not initialized to null and distance between enemy and waypoint is less than stoping distance and enemy is not waiting at that waypoint
				{
						currentTarget++;

						if(currentTarget >= walkPoints.Length)					//check if enemy is at last point then update his position to 0 waypoint
						{
							currentTarget = 0;
						}
						
						// The agent stops here, and EndWaitTime resumes it 5 seconds later.
						waitDuringPatrol = true;
						agent.Stop();
						
						Invoke("EndWaitTime",5f);			    					//invoke EndWaitTime method after 5 sec
				}

		}

		void EndWaitTime()
		{

				waitDuringPatrol = false;
				// currentTarget was already advanced on arrival, so the deer heads for the next
				// point.
				agent.ResetPath();
			if(agent != null)
				agent.SetDestination(walkPoints[currentTarget].position);			//set destination
				
				agent.Resume();														//set path
				
		}

	}
}
