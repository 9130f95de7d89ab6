/*
 * Drives a player bike built on two WheelColliders. Awake picks the rider model from
 * bikeSelection.bikeCount. Once the static startRace flag is true, FixedUpdate handles rear-wheel
 * torque, reverse and braking, body lean and front steering limited by speed band. Update samples
 * the rigidbody speed into the static speed_now and derives turn_angle from it, so each physics
 * step steers with the latest frame's values. Collisions with named scenery mark the rider dead
 * through the controls class that levelID selects, and FixedUpdate reads that same class to stop
 * driving.
 */
using UnityEngine;
using System.Collections;

public class heavyBikeTurns : MonoBehaviour {

	public WheelCollider wheel_F;
	public WheelCollider wheel_r;
	public Transform COM;

	public GameObject player, tallguy, fatguy;

	/// <summary>
	/// Nothing in this class sets it true; FixedUpdate drives the bike only while it is true.
	/// </summary>
	public  static bool startRace;
	
	private float turn_angle = 0.0f; 

	public bool brake=false;
	public bool reverse=false;
	
	/// <summary>
	/// Rigidbody speed magnitude refreshed each Update; FixedUpdate picks the steering clamp band
	/// and the standing/running switch from it.
	/// </summary>
	public  static float speed_now=0;

	private bool standing_flag;

	private float speed=20; // maximum speed 
	private bool reverseOnce,buildingHit;
	private bool playerdead;
	private float distt_covered;
	/// <summary>
	/// While true and not reversing, FixedUpdate holds the bike still with zero torque and zero
	/// velocity.
	/// </summary>
	public static bool frontFence;
	/// <summary>
	/// 0 selects the fat rider with turnLevelcontrols and the "race" clip, 1 the tall rider with
	/// heavyBikeTurnControls and the "time attack race" clip.
	/// </summary>
	private int levelID;
	private bool tyreOnce,countOnce;
	private bool startReverse;
	
	
	
	
	void Start()
	{
		startRace = false;
		countOnce = true;
		tyreOnce = true;
		buildingHit = false;
		reverseOnce = reverse = false;
		speed =  20;
		speed_now = 0;
		turn_angle = 0;
		brake = false;
		global_var.player_death = false;
		rigidbody.isKinematic = false;
		// The centre of mass comes from the COM transform's local position; FixedUpdate reapplies
		// it every step while startRace is true.
		rigidbody.centerOfMass = new Vector3(COM.localPosition.x, COM.localPosition.y, COM.localPosition.z);
		distt_covered = 0;
		standing_flag = false;
		frontFence = false;
	}

	void Awake(){
		// bikeCount 1, 3, 5, 6, 7 and 8 choose the fat rider, and 2, 4, 9 and 10 the tall one;
		// Awake runs before Start, so player and levelID are set before any physics step.
		if(bikeSelection.bikeCount == 1 ||bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 5 ||  bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 7 || bikeSelection.bikeCount == 8 ){
			player  = fatguy;
			fatguy.SetActive(true);
			tallguy.SetActive(false);
			levelID = 0;
			// bike Animation speed
			player.animation["race"].speed = 0.2f;
		}
		if(bikeSelection.bikeCount == 2 ||bikeSelection.bikeCount == 4 ||bikeSelection.bikeCount == 9 ||bikeSelection.bikeCount == 10){
			player  = tallguy;
			tallguy.SetActive(true);
			fatguy.SetActive(false);
			levelID =1;
			//bike animation speed
			player.animation["time attack race"].speed = 0.2f;
		}
	}





	void FixedUpdate(){
		
		if(startRace){
			rigidbody.centerOfMass = new Vector3(COM.localPosition.x , COM.localPosition.y , COM.localPosition.z);
		}

		// playerdead comes from the controls class named by levelID, the same class
		// OnCollisionEnter marks dead.
		if(levelID == 0)
			playerdead = turnLevelcontrols.isdead;
		else if(levelID == 1)
			playerdead = heavyBikeTurnControls.isdead;
		if(!global_var.player_death && startRace && !playerdead){
			// tyreOnce makes the animation speed-up coroutine start only once per instance.
			if(tyreOnce){
				StartCoroutine(setTyres());
				tyreOnce = false;
			}
			if(frontFence && !reverse){
				wheel_r.motorTorque = 0;
				wheel_r.brakeTorque = 0;
				transform.rigidbody.velocity =Vector3.zero;
				transform.rigidbody.angularVelocity = Vector3.zero;
			}
			if(!brake && !reverse && !frontFence){
				// Below global_var.speed, each step adds global_var.increase_in_speed plus one
				// frame's deltaTime to rear torque; at or above it, the velocity is rescaled to
				// exactly that speed, which caps top speed.
				if(rigidbody.velocity.magnitude < global_var.speed){
					wheel_r.motorTorque += global_var.increase_in_speed + 1.0f * Time.deltaTime;
				}
				else{
					rigidbody.velocity = ( rigidbody.velocity.normalized *(global_var.speed)) ;
				}
				wheel_r.brakeTorque = 0;
			}
			// Motor torque drops by 2 per step until it reaches -20, while brake torque rises by 2
			// if not braking. Once motor torque is negative with brake torque positive, or speed
			// is at most 1, brake latches true. Braking then lowers brake torque below speed 8
			// (bottoming near -8) and raises it above.
			if(reverse){
				reverseOnce = true;
				if(wheel_r.motorTorque > -20f){
					wheel_r.motorTorque -= 2.0f;
					if(!brake)
						wheel_r.brakeTorque += 2.0f;
				}
				if(wheel_r.motorTorque < 0f){
					if(rigidbody.velocity.magnitude <= 1){
						brake = true;
					}
				}
				if(wheel_r.brakeTorque > 0 && wheel_r.motorTorque < 0){
					brake = true;
				}
				if(brake){
					if(rigidbody.velocity.magnitude < 8){
						if(wheel_r.brakeTorque >= -6)
							wheel_r.brakeTorque -= 2.0f;
					}
					else{
						wheel_r.brakeTorque += 2.0f;
					}
					MotorCamera.reverse = true;
				}
				
			}
			else{
				// Leaving reverse stops the bike once and clears the camera's reverse flag.
				if(reverseOnce){
					rigidbody.velocity = Vector3.zero;
					rigidbody.angularVelocity = Vector3.zero;
					wheel_r.motorTorque = 0;
					reverseOnce = false;
					MotorCamera.reverse = false;
				}
				brake = false;
			}
			
			// Roll eases toward -20 times the Horizontal axis, its mirror for the other side, or 5
			// degrees with no input; e.g. an axis value of 0.5 targets -10 degrees.
			if(Input.GetAxis("Horizontal") >0 || Input.acceleration.x > 0.09 ){
				transform.eulerAngles = new Vector3(transform.eulerAngles.x , transform.eulerAngles.y , Mathf.LerpAngle(transform.eulerAngles.z , - (Input.GetAxis("Horizontal")*(20)) , 3.0f * Time.deltaTime));
				
			}
			else if(Input.GetAxis("Horizontal") <0 || Input.acceleration.x < -0.09){
				transform.eulerAngles = new Vector3(transform.eulerAngles.x , transform.eulerAngles.y ,Mathf.LerpAngle(transform.eulerAngles.z , Mathf.Abs(Input.GetAxis("Horizontal") *(20)) , 3.0f * Time.deltaTime));
			}
			else{
				transform.eulerAngles = new Vector3(transform.eulerAngles.x , transform.eulerAngles.y , Mathf.LerpAngle(transform.eulerAngles.z  , (5) , 3.0f * Time.deltaTime));
				
			}
			
			// steer is turn_angle times the input clamped to [-1, 1], then clamped by the
			// speed_now band. E.g. speed 60 makes Update set turn_angle 30, tilt 0.5 gives steer
			// 15, and the above-50 band clamps it to 0.375.
			float steer;
			
			
			if(Application.isEditor)
				steer =( (turn_angle)*(Mathf.Clamp(Input.GetAxis("Horizontal"),-1.0f,1.0f)));
			else
				steer =( (turn_angle)*(Mathf.Clamp(Input.acceleration.x,-1.0f,1.0f)));
			
			if(speed_now > 120f)
			{
				wheel_F.steerAngle = Mathf.Clamp(steer,-(0.1f),0.1f);
			}
			else if(speed_now > 90f)
			{
				wheel_F.steerAngle = Mathf.Clamp(steer,-(0.2f),0.2f);	    
			}
			else if(speed_now > 50f)
			{
				wheel_F.steerAngle = Mathf.Clamp(steer,-(0.375f),0.375f);    
			}
			else if(speed_now > 40f)
			{
				wheel_F.steerAngle = Mathf.Clamp(steer,-3.5f,3.5f);	    
			}
			else if(speed_now > 30f)
			{
				wheel_F.steerAngle = Mathf.Clamp(steer,-(1.25f),1.25f);
			}
			else if(speed_now > 22f)
			{
				wheel_F.steerAngle = Mathf.Clamp(steer,-3.5f,3.5f);	    
			}
			else if(speed_now > 15f)
			{
				wheel_F.steerAngle = Mathf.Clamp(steer,-6.5f,6.5f);	    	
			}
			else if(speed_now > 12f)
			{
				wheel_F.steerAngle = Mathf.Clamp(steer,-14f,14f);	    
			}
			else if(speed_now > 8f)
			{
				wheel_F.steerAngle = Mathf.Clamp(steer,-20f,20f);	    
			}
			else
			{
				wheel_F.steerAngle = Mathf.Clamp(steer,-30f,30f);	    
			}
			
			// The rider object's name decides which controls class gets startGame set, and it is
			// set again every step.
			if(player.name.Contains("playerFatguy")){
				turnLevelcontrols.startGame = true;
			}else if(player.name.Contains("Player")){
				heavyBikeTurnControls.startGame = true;
			}
			
			// standing_flag makes standing and running fire once per crossing of the 0.25 speed
			// threshold.
			if(speed_now < 0.25f)
			{
				if(!standing_flag){
					standing();
				}
				
			}
			else 
			{
				if(standing_flag)
					running();    
			}
			
		}
		
		
		
	}

	

	
	void Update()
	{
		// distt_covered accumulates half the speed sampled in the previous frame, because
		// speed_now is refreshed only after this line.
		int kmph = (int)(speed_now*2.5f);
		distt_covered += (speed_now/2)*Time.deltaTime;
		
		speed_now = rigidbody.velocity.magnitude;
		// turn_angle scales the steering input; at 50 or below it is 5, so a slow bike at full
		// input gets steer 5 before band clamping.
		if(speed_now > 240f)
		{
			turn_angle = 3;	    
		}
		else if(speed_now > 200f)
		{
			turn_angle = 6;	    
		}
		else if(speed_now > 150f)
		{
			turn_angle = 15f;	    
		}
		else if(speed_now > 100f)
		{
			turn_angle = 25f;	    
		}
		else if(speed_now > 50f)
		{
			turn_angle = 30f;	    
		}
		else
		{
			turn_angle = 5;	    
		}
	}

	
	
	void OnCollisionEnter(Collision col){
		
		// Scenery is matched by substring of the hit object's name; a hit kills the rider through
		// the controls for levelID and locks the rear wheel with 3000 brake torque.
		if(col.transform.name.Contains("Building")
		   || col.transform.name.Contains("Ad_support")
		   || col.transform.name.Contains("flyover Support")
		   || col.transform.name.Contains("CrashBarrier 1")){
			
			
			if(levelID == 1){
				heavyBikeTurnControls.isdead = true;
				player.GetComponent<heavyBikeTurnControls>().playerDeath();
			} else if(levelID == 0){
				turnLevelcontrols.isdead = true;
				player.GetComponent<turnLevelcontrols>().playerdeath();
			}
			
			
			wheel_r.motorTorque = 0;
			wheel_r.brakeTorque = 3000;
			buildingHit = true;
			
		}
	}
	
	public void setCounter(){
		countOnce = true;
	}
	
	/// <summary>
	/// standing and running both play "race" if it is not already playing; only the value they give
	/// standing_flag differs.
	/// </summary>
	public void standing(){
		standing_flag = true;
		if(!player.animation.IsPlaying("race")){
			player.animation.Play("race");
			
		}
				
		
	}
	
	
	public void running(){
		standing_flag = false;
		if(!player.animation.IsPlaying("race")){
			player.animation.Play("race");
			
		}
				
		
	}
	
	
	
	
	/// <summary>
	/// Outside reverse, FixedUpdate resets brake to false on its next step.
	/// </summary>
	public void apply_break(){
		brake = true;
	}
	
	
	public void release_break(){
		brake = false;
	}
	
	/// <summary>
	/// Multiplies the rider clip's speed by 1.2 four times, 4 seconds apart: starting from the 0.2
	/// set in Awake, it goes 0.24, 0.288, 0.3456, 0.41472.
	/// </summary>
	IEnumerator setTyres(){
		
		if(levelID ==0)
			player.animation["race"].speed*=1.2f;
		else if(levelID == 1)
			player.animation["time attack race"].speed*=1.2f;
		yield return new WaitForSeconds(4f);
		
		if(levelID ==0)
			player.animation["race"].speed*=1.2f;
		else if(levelID == 1)
			player.animation["time attack race"].speed*=1.2f;
		yield return new WaitForSeconds(4f);
		
		if(levelID ==0)
			player.animation["race"].speed*=1.2f;
		else if(levelID == 1)
			player.animation["time attack race"].speed*=1.2f;
		yield return new WaitForSeconds(4f);
		
		if(levelID ==0)
			player.animation["race"].speed*=1.2f;
		else if(levelID == 1)
			player.animation["time attack race"].speed*=1.2f;
		
		
	}
	
}
