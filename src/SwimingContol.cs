/*
 * Moves the player between walk and swim modes from a joystick and touch pad. Update smooths the
 * stick, turns the player with the touch pad through Move, and in swim mode drives the animator,
 * the NavMeshAgent toward destPoint and the camera height. DoJump starts the dive and shows the
 * controls; ActiveRootMotion then DeactiveRootMotion hand movement to root motion and back to the
 * agent. Trigger hits start either the climb-out toward climbtoPoint or, on Metal, an explosion
 * and the death animation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
public class SwimingContol : MonoBehaviour {

	public NormalBehaviour behaviour;
	public Animator anim;
	public UnityEngine.AI.NavMeshAgent agent;
	public ETCJoystick joyStick;
	public ETCTouchPad touchPad;
	public Transform destPoint;
	public Transform destPoint2;
	public GameObject camera;
	public GameObject canvas;
	/// <summary>
	/// Set by ActiveRootMotion and cleared by DeactiveRootMotion; while set, swim mode lifts the
	/// camera and slides the player toward destPoint.
	/// </summary>
	bool isJump;
	float cameraHieght;
	public bool isWalk;
	public GameObject jumpButton;
	public GameObject rainObject;
	public Transform[] playerPosition;
	public Transform[] TargetPoints;
	public GameObject levelStartPopup;
	// Audio
	public AudioClip jumpInWater;
	public AudioClip swim;
	public GameObject pausePanel;
	private Quaternion temp1;
	private Quaternion temp2;
	private Quaternion temp3;

	// Use this for initialization
	void Start () {
		
		// The controls stay hidden until DoJump; the touch pad only loses its Image, so its object
		// stays active.
		joyStick.gameObject.SetActive(false);
		touchPad.gameObject.GetComponent<Image>().enabled = false;

		Invoke("ShowLevelStartPopup", 3);
		if (agent != null)
			{
			}
	}
	public void PlaySwimSound()
	{
		GetComponent<AudioSource>().PlayOneShot(swim);
	}

	public void OnPauseButtonClick()
	{
		if(AdsManager.Instance)
		{
			AdsManager.Instance.OnGamePause();
		}
		pausePanel.SetActive(true);
		Time.timeScale = 0;
	}
	void ShowLevelStartPopup()
	{
		levelStartPopup.SetActive(true);
	}
	public void HideLevelStartPopup()
	{
		levelStartPopup.SetActive(false);
		jumpButton.SetActive(true);
	}
	float stickX;
	float stickY;
	float xPlayerValue;
	float yPlayerValue;
	float xplayerTouchValue;
	// Update is called once per frame
	void Update () {
		stickX = joyStick.axisX.axisValue;
		stickY = joyStick.axisY.axisValue;
		// Uses the fixed timestep, not frame time: with a 0.02 s step each frame closes 8% of the
		// gap, even while paused.
		xPlayerValue = Mathf.Lerp(xPlayerValue, stickX, Time.fixedDeltaTime * 4);
		yPlayerValue = Mathf.Lerp(yPlayerValue, stickY, Time.fixedDeltaTime * 4);
		xplayerTouchValue = touchPad.axisX.axisValue;
		Move();

		if (behaviour.Equals(NormalBehaviour.swim))
		{
			  anim.SetFloat("Swiming", yPlayerValue);
			  agent.speed = yPlayerValue;
			 
              if (agent.enabled == true)
			{ 
               agent.SetDestination(destPoint.position);
			}
			
			if(isJump)
			{
				// Eases the camera height toward 10 by a deltaTime fraction: at 60 fps a height of
				// 1 becomes about 1.15 in one frame.
				cameraHieght = camera.GetComponent<SmoothFollow>().height;
				cameraHieght = Mathf.Lerp(cameraHieght,10 , 1 * Time.deltaTime);
				camera.GetComponent<SmoothFollow>().height = cameraHieght;
		       	// Slides one unit per second toward destPoint while the dive plays.
		       	transform.position = Vector3.MoveTowards(transform.position, destPoint.position, 1 * Time.deltaTime);
			}
			else
			{
             cameraHieght = camera.GetComponent<SmoothFollow>().height;
			 cameraHieght = Mathf.Lerp(cameraHieght,1 , 1 * Time.deltaTime);
			camera.GetComponent<SmoothFollow>().height = cameraHieght;
				
			}
		// isClimb is set by the EntryPoint trigger; the Lerp slows as the player nears
		// climbtoPoint.
		if (isClimb)
            {
                transform.position = Vector3.Lerp(transform.position, climbtoPoint.position, 0.6f * Time.deltaTime);
            }
        
		}
		// Walking also needs isWalk, which ActiveRootMotion clears and ActiveWalkControl sets.
		if (behaviour.Equals(NormalBehaviour.walk) && isWalk == true)
        {
			
			DoWalk ();
			
        }
	}
	void DoWalk()
	{
		
		// A zero stick value changes nothing, so the last animator values and agent speed stay.
		if (yPlayerValue > 0)
                {
                    anim.SetFloat("Walking", 1);
					 anim.SetFloat("Walk_Forward", yPlayerValue);
					 if (agent.enabled == true)
				    {
					 agent.SetDestination(destPoint.position);
					}

					  // Above 0.2 the speed gets 2 added, so 0.3 gives 2.3; at 0.2 or below it
					  // equals the stick value.
					  if (yPlayerValue > 0.2f)
					     {
                         agent.speed = yPlayerValue + 2;
						 }
                         else
                         {
                         agent.speed = yPlayerValue;
						 }
                    
                }
                else if (yPlayerValue < 0)
                {
                    anim.SetFloat("Walking", 0);
					 anim.SetFloat("Walk_Backward", -yPlayerValue);
					if (agent.enabled == true)
				    {
					 agent.SetDestination(destPoint2.position);
					}
					 // Below -0.2 the speed gets 3 added, so -0.5 gives 2.5; between -0.2 and 0 it
					 // stays negative.
					 if (yPlayerValue < -0.2f)
					     {
							 agent.speed = yPlayerValue + 3;
						 }
                         else
						    {
							   agent.speed = yPlayerValue;
						    }

                }
	}

	public void ActiveRootMotion()
	{
	    // The agent goes off and root motion on, so the dive animation alone moves the player.
	    agent.enabled = false;
        anim.applyRootMotion = true;
		isJump = true;
		isWalk = false;
		behaviour = NormalBehaviour.swim;
		jumpButton.SetActive(false);
	}
	public void DeactiveRootMotion()
	{
		GetComponent<AudioSource>().PlayOneShot(jumpInWater);
		waterSplash.GetComponent<ParticleSystem>().Play();
		// Plays the splash, then gives movement back to the agent for swimming.
		agent.enabled = true;
        anim.applyRootMotion = false;
        isJump = false;
	}
	public void DoJump()
	{
		anim.SetTrigger("Jumptodive");
		joyStick.gameObject.SetActive(true);
		touchPad.gameObject.GetComponent<Image>().enabled = true;
		
	}
	void OnTriggerEnter(Collider other)
	{
		print("trigger");
		if (other.gameObject.CompareTag("EntryPoint"))
		{
			print("trigger2");
			// The EntryPoint is destroyed so the climb starts once; GameCompletePopUp follows 5
			// seconds later.
			anim.applyRootMotion = true;
			agent.enabled = false;
			anim.SetTrigger("Climb");
			isClimb = true;
			Destroy(other.gameObject);
			Invoke("GameCompletePopUp", 5);
		}

		else if (other.gameObject.CompareTag("Metal"))
		{
			// Explodes at the metal object, hides it and plays the death animation.
			Instantiate(ExplosionEffect, other.gameObject.transform.position, Quaternion.identity);
			other.gameObject.SetActive(false);
			anim.Play("Death slow");
		    StartCoroutine(GameFailed());
			
		}
	}
	IEnumerator GameFailed()
	{
		// Here the whole touch pad object is deactivated, unlike in Start.
		joyStick.gameObject.SetActive(false);
		touchPad.gameObject.SetActive(false);
		yield return new WaitForSeconds(2);
	}
	void GameCompletePopUp()
	{
		canvas.SetActive(false);
	}
	public GameObject waterSplash;
	public Transform splashPoint;
	bool isClimb;
	public Transform climbtoPoint;
	public GameObject ExplosionEffect;
	private void ActiveWalkControl()
	{
		isWalk = true;
		behaviour = NormalBehaviour.walk;
		anim.applyRootMotion = false;
		agent.enabled = true;
		anim.SetTrigger("Walk");
		jumpButton.SetActive(false);
		rainObject.SetActive(false);
		
	}
	private Quaternion targetAngle;
	private float angleX;
	private float angleZ;
	private float angleY;
	private float tempSpeed;

	/// <summary>
	/// Adds twice the touch-pad X to the current yaw and slerps a deltaTime fraction there; at full
	/// deflection that turns about 2 degrees per second.
	/// </summary>
	void Move()
     {
        
       angleY = this.transform.eulerAngles.y;
       angleZ = this.transform.eulerAngles.z;
       angleX = this.transform.eulerAngles.x;

       angleY += xplayerTouchValue * 2;

       targetAngle = Quaternion.Euler(angleX, angleY, angleZ);
       tempSpeed = Time.deltaTime;

       this.transform.rotation = Quaternion.Slerp(this.transform.rotation, targetAngle, tempSpeed);
     }
}
