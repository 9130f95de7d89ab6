/*
 * Drives the player's motorbike with wheel physics and keeps the rider model in step. Awake picks
 * the rider and levelID, and levelID then selects which turn-control script's static isdead and
 * death method are used. Update samples speed_now and picks turn_angle; FixedUpdate then handles
 * throttle, reverse, braking, body lean and speed-limited steering, but only once startRace is
 * true and no death flag is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;






public class bikeControl : MonoBehaviour { 
	public WheelCollider wheel_F;
	public WheelCollider wheel_r;
	public Transform COM;
	public GameObject player;
	public GameObject tallguy;
	public GameObject fatguy;
	/// <summary>
	/// Cleared in Start; FixedUpdate does nothing until it is set true from outside this class.
	/// </summary>
	public static bool startRace;


	private	float	turn_angle;
	public 	bool 	brake;
	public 	bool	reverse;

	public	static	float	speed_now; 
	private bool standing_flag;
	private float speed;
	private bool reverseOnce;
	private bool buildingHit;
	private bool playerdead;
		
	void Start () 
	{

		startRace = false;
		countOnce = true;
		tyreOnce = true;
		buildingHit = false;
		reverseOnce = reverse = false;
		speed = 20;
		speed_now = 0;
		turn_angle = 0;
		brake = false;
		global_var.player_death = false;
		rigidbody.isKinematic = false;
		// FixedUpdate reapplies this centre of mass every step once the race starts.
		rigidbody.centerOfMass = new Vector3(COM.localPosition.x,COM.localPosition.y,COM.localPosition.z);
		distt_covered = 0;
		standing_flag = false;
		frontFence = false;
	}
	void Awake()
	{
		// bikeCount 1, 3, 5, 6, 7 or 8 gives the fat rider and levelID 0; 2, 4, 9 or 10 gives the
		// tall rider and levelID 1. Any other value leaves player as assigned and levelID at 0.
		if(bikeSelection.bikeCount == 1 || bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 5 || bikeSelection.bikeCount == 6  || bikeSelection.bikeCount == 7 ||  bikeSelection.bikeCount == 8)
		{
			player = fatguy;
			fatguy.SetActive(true);
			tallguy.SetActive(false);
			levelID = 0;
			player.animation["race"].speed = 0.2f;
		}
		if(bikeSelection.bikeCount == 2 || bikeSelection.bikeCount == 4  || bikeSelection.bikeCount == 9 || bikeSelection.bikeCount == 10)
		{
			player = tallguy;
			tallguy.SetActive(true);
			fatguy.SetActive(false);
			levelID = 1;
			player.animation["time attack race"].speed = 0.2f;
		}
	}

	public static bool frontFence;
	private int levelID;
	void FixedUpdate () 
	{		
		if(startRace)
		{
			rigidbody.centerOfMass = new Vector3(COM.localPosition.x,COM.localPosition.y,COM.localPosition.z);
		}
		if(levelID == 0)
		{
			playerdead = turnLevelcontrols.isdead;
		}
		else if(levelID == 1)
		{
			playerdead = heavyBikeTurnControls.isdead;
		}
		if(!global_var.player_death  && startRace && !playerdead)
		{
			
			if(tyreOnce)
			{
				StartCoroutine(setTyres());
				tyreOnce = false;
			}
			if(frontFence && !reverse)
			{
				wheel_r.motorTorque = 0;
				wheel_r.brakeTorque = 0;
				transform.rigidbody.velocity = Vector3.zero;
				transform.rigidbody.angularVelocity = Vector3.zero;	
			}
			if(!brake  && !reverse && !frontFence)
			{
				// Below global_var.speed the rear torque keeps growing each step; otherwise the
				// velocity is rescaled to that magnitude in the same direction, e.g. 30 becomes 25
				// with a limit of 25.
				if(rigidbody.velocity.magnitude < global_var.speed)
				{
					wheel_r.motorTorque += global_var.increase_in_speed + 1*Time.deltaTime;
				}
				else
				{
					rigidbody.velocity = rigidbody.velocity.normalized * global_var.speed;  //speed limit
				}
				wheel_r.brakeTorque = 0;
			}
			if(reverse)
			{
				reverseOnce = true;
				// From zero, motor torque falls by 2 per step to -20 after ten steps while brake
				// torque rises by 2 if not braking, so after the first step the check below sets
				// brake.
				if(wheel_r.motorTorque > -20)		//reverse speed limit
				{
					wheel_r.motorTorque -= 2;
					if(!brake)
					{
						wheel_r.brakeTorque +=2;
					}
				}
				if(wheel_r.motorTorque < 0)
				{
					if(rigidbody.velocity.magnitude <= 1)
					{
						brake = true;

					}
				}
				if(wheel_r.brakeTorque >0 && wheel_r.motorTorque < 0)
				{
					brake = true;
				}
				
				// Brake torque then drops by 2 per step down to -8 below speed 8, and rises by 2
				// per step at or above it.
				if (brake)
				{
					if ( rigidbody.velocity.magnitude < 8)	
					{
						if(wheel_r.brakeTorque >= -6 )		//increased break 
						{
							wheel_r.brakeTorque -= 2;
						}
					}
					else	//controled brake
					{
						wheel_r.brakeTorque += 2;
					}
					MotorCamera.reverse = true;
				}
			}
			else
			{
				// On the first step after reverse ends, the body is stopped and motor torque
				// zeroed once, and the camera leaves reverse mode.
				if(reverseOnce)
				{
					rigidbody.velocity = Vector3.zero;
					rigidbody.angularVelocity = Vector3.zero;
					wheel_r.motorTorque = 0;
					reverseOnce = false;
					MotorCamera.reverse = false;
				}
				brake = false;
			}
			//------------------------------- controls ------------------------
			if(Input.GetAxis("Horizontal") > 0 || Input.acceleration.x >0.09 )		//point detection
			{				
				transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y ,Mathf.LerpAngle(transform.eulerAngles.z, -(Input.GetAxis("Horizontal")* 20) , 3*Time.deltaTime));
			}
			else if(Input.GetAxis("Horizontal") < 0 || Input.acceleration.x <-0.09)
			{
				transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y ,Mathf.LerpAngle(transform.eulerAngles.z, Mathf.Abs((Input.GetAxis("Horizontal")* 20)), 3*Time.deltaTime));
			}
			else
			{
				transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y ,Mathf.LerpAngle(transform.eulerAngles.z,5, 3*Time.deltaTime));
			}

		
			float angle ;			
			/* --------- steering control on Pc and developement mode--------- */
			if(Application.isEditor)
			{
				angle = turn_angle * Mathf.Clamp (Input.GetAxis ("Horizontal"), -1, 1);
			}
			else // accelemetre
			{
				angle = turn_angle * Mathf.Clamp (Input.acceleration.x, -1, 1);
			}
			// Steering lock falls with speed but not evenly: at speed 45 turn_angle is 5, so full
			// input gives 5, clamped to 3.5, while between 30 and 40 the limit is 1.25.
			if(speed_now > 120)
			{
				wheel_F.steerAngle = Mathf.Clamp (angle ,-0.1f, 0.1f);
			}
			else if(speed_now > 90)
			{
				wheel_F.steerAngle = Mathf.Clamp (angle ,-0.2f, 0.2f);
			}
			else if(speed_now > 50)
			{
				wheel_F.steerAngle = Mathf.Clamp (angle ,-0.375f, 0.375f);
			}
			else if(speed_now > 40)
			{
				wheel_F.steerAngle = Mathf.Clamp (angle ,-3.5f, 3.5f);
			}
			else if(speed_now > 30)
			{
				wheel_F.steerAngle = Mathf.Clamp (angle ,-1.25f, 1.25f);
			}
			else if(speed_now > 22)
			{
				wheel_F.steerAngle = Mathf.Clamp (angle ,-3.5f, 3.5f);
			}
			else if(speed_now > 15)
			{
				wheel_F.steerAngle = Mathf.Clamp (angle ,-6.5f, 6.5f);
			}
			else if(speed_now > 12)
			{
				wheel_F.steerAngle = Mathf.Clamp (angle ,-14f, 14f);
			}
			else if(speed_now > 8)
			{
				wheel_F.steerAngle = Mathf.Clamp (angle ,-20f, 20f);
			}
			else
			{		
				wheel_F.steerAngle = Mathf.Clamp (angle ,-30f,30f);
			}

			if(player.name.Contains("playerFatguy"))
			{
				turnLevelcontrols.startGame = true;
			}
			else if(player.name.Contains("Player"))
			{
				heavyBikeTurnControls.startGame = true;
			}

			
			// standing_flag lets standing and running run only when speed crosses 0.25; both start
			// the race clip if it is not playing.
			if (speed_now < 0.25f)
			{
				if(!standing_flag)
				{
					standing();
				}
			} 
			else 
			{
				if(standing_flag)
				{
					running();
				}
			}		
		}
	}


	// Update is called once per frame

	void Update () {
		
		int times = (int) (speed_now * 2.5f);		//to increase the speed of runnning animation w.r.t bike speed

		// Uses last frame's speed_now, since the next line refreshes it.
		distt_covered += (speed_now / 2) * Time.deltaTime;
		speed_now =  rigidbody.velocity.magnitude;

		if(speed_now> 240)
		{
			turn_angle = 3;
		}
		else if(speed_now> 200)
		{
			turn_angle = 6;
		}
		else if(speed_now> 150)
		{
			turn_angle = 15;
		}
		else if(speed_now> 100)
		{
			turn_angle = 25;
		}
		else if(speed_now> 50)
		{
			turn_angle = 30;
		}
		else turn_angle = 5;
	}
	void OnCollisionEnter(Collision col)
	{
		// Obstacles are matched by substring of the hit object's name; death goes through the
		// levelID script, then the rear wheel gets zero motor torque and 3000 brake torque.
		if(col.transform.name.Contains("Building") || col.transform.name.Contains("Ad_support") || col.transform.name.Contains("flyover Support") || col.transform.name.Contains("CrashBarrier 1"))
		{
			if(levelID == 1)
			{
				heavyBikeTurnControls.isdead = true;
				player.GetComponent<heavyBikeTurnControls>().playerDeath();

			}
			else if(levelID == 0)
			{
				turnLevelcontrols.isdead = true;
				player.GetComponent<turnLevelcontrols>().playerdeath();
			}
			wheel_r.motorTorque = 0;
			wheel_r.brakeTorque = 3000;			
			buildingHit = true;			

		}
	
	}
	private bool countOnce;
	public void setCounter()
	{
		countOnce = true;

	}
	public void standing()
	{
		standing_flag = true;
		if(!player.animation.IsPlaying("race"))
		{
			player.animation.Play("race");
		}			
	}
	public void running()
	{
		standing_flag = false;
		if(!player.animation.IsPlaying("race"))
		{
			player.animation.Play("race");
		}
	}
	
	
	public void apply_break()
	{
		brake = true;
	}
	public void release_break()
	{
		brake = false;
	}
	private bool tyreOnce;

	private float distt_covered;

	private bool startReverse;

	/// <summary>
	/// Raises the rider clip speed by 1.2 four times, 4 s apart: 0.2 becomes 0.24, 0.288, 0.3456
	/// and about 0.415.
	/// </summary>
	IEnumerator setTyres()
	{
		if(levelID == 0)
		{
			player.animation["race"].speed *= 1.2f;

		}
		else if(levelID == 1)
		{
			player.animation["time attack race"].speed *= 1.2f;
		}
		yield return new WaitForSeconds(4f);
		if(levelID == 0)
		{
			player.animation["race"].speed *= 1.2f;
			
		}
		else if(levelID == 1)
		{
			player.animation["time attack race"].speed *= 1.2f;
		}
		yield return new WaitForSeconds(4f);
		if(levelID == 0)
		{
			player.animation["race"].speed *= 1.2f;
			
		}
		else if(levelID == 1)
		{
			player.animation["time attack race"].speed *= 1.2f;
		}
		yield return new WaitForSeconds(4f);
		if(levelID == 0)
		{
			player.animation["race"].speed *= 1.2f;
			
		}
		else if(levelID == 1)
		{
			player.animation["time attack race"].speed *= 1.2f;
		}
	}

}
