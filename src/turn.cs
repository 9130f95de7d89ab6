/*
 * Steers a bike sideways from keyboard or accelerometer input and leans it by easing its z
 * rotation. Start sets levelID from the scene name, the right steering bound from the saved level,
 * and tiltSpeed from the bike selection. FixedUpdate moves the player only while static start and
 * death flags and this object's crash state allow it.
 */
using UnityEngine;

public class turn : MonoBehaviour {

	private Vector3 dir;
	public Transform player;
	
	private int level;
	private float steer;
	private float rightRange;
	private float tiltSpeed;

	/// <summary>
	/// 0 for endlessMode, 1 for sceneNewEnv; other scenes stay 0.
	/// </summary>
	private int levelID;
	
	// Use this for initialization
	void Start () {
		level = PlayerPrefs.GetInt ("KnockOutLevel");
		
		if (Application.loadedLevelName.Equals ("endlessMode")) {
			levelID = 0;
		} else if (Application.loadedLevelName.Equals ("sceneNewEnv")) {
			levelID = 1;
		}


		// The bound is 7.8 on level 5 and 5.5 otherwise; only the levelID 1 path uses it.
		if (level != 5) {
			
			rightRange = 5.5f;
			
		} else if (level == 5) {
			
			rightRange = 7.8f;
		}

		// Bike counts not listed leave tiltSpeed at 0, so sideways translation does nothing.
		if (bikeSelection.bikeCount == 1) {
		
			tiltSpeed = 10f;
			
		} else if (bikeSelection.bikeCount == 3) {
		
			tiltSpeed = 10f;
			
		} else if (bikeSelection.bikeCount == 5) {
		
			tiltSpeed = 12f;
			
		} else if (bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 7) {
		
			tiltSpeed = 14f;
			
		} else if (bikeSelection.bikeCount == 8) {
		
			tiltSpeed = 11f;
			
		}
		
	}
	
	void FixedUpdate () {

		if (levelID == 1) {
			if (handleArrow.start == true && PlayerControl.isdead == false 
			    && transform.GetComponent<PlayerControl>().crash == false && transform.GetComponent<PlayerControl>().lapCompletebool == false) {

				// steer keeps the raw input sign for the lean, while dir.x is negated and scaled
				// by deltaTime, not smoothDeltaTime.
				if (Application.isEditor) {
					steer = Input.GetAxis("Horizontal");
					dir = Vector3.zero;
					dir.x = -Input.GetAxis("Horizontal");
					if (dir.sqrMagnitude > 1.0f)
						dir.Normalize();
					dir = dir * Time.deltaTime;
					
					
					// Inside the range, input moves the player freely; at or past an edge, only
					// one sign of dir.x is let through. With tiltSpeed 12 and dir.x 0.02, one step
					// moves 0.24 units.
					if (player.transform.position.x <= rightRange && player.transform.position.x > 0.3f) {
						player.transform.Translate (dir * tiltSpeed);
					} else if (player.transform.position.x <= 0.3f) {
						if (dir.x < 0f) {
							player.transform.Translate (dir * tiltSpeed);
						}
					} else if (player.transform.position.x > rightRange && dir.x > 0f) {
						player.transform.Translate (dir * tiltSpeed);
					}
				}else {
					dir = Vector3.zero;
					steer = Input.acceleration.x;
					dir.x = -Input.acceleration.x;
					if (dir.sqrMagnitude > 1.0f)
						dir.Normalize ();
					dir = dir *  Time.deltaTime;
					
					if (player.transform.position.x <= rightRange && player.transform.position.x > 0.3f) {
						player.transform.Translate (dir*tiltSpeed);
					} else if (transform.position.x <= 0.3f) {
						if (dir.x < 0f) {
							player.transform.Translate (dir*tiltSpeed);
						}
					} else if (player.transform.position.x > rightRange && dir.x > 0f) {
						player.transform.Translate (dir*tiltSpeed);
					}
				}
				
				// Input beyond ±0.07 eases the player's z toward 6 or 354 degrees; LerpAngle takes
				// the short way round, so 354 acts as -6. Otherwise z eases toward about 0,
				// starting from this object's z. From 0 with deltaTime 0.02, t = 0.08 moves z to
				// 0.48.
				if (steer > 0.07f) 
					
				{
					player.localEulerAngles=new Vector3(player.localEulerAngles.x, player.localEulerAngles.y,Mathf.LerpAngle(player.localEulerAngles.z, 6,4.0f* Time.deltaTime));
				}
				
				else if (steer < -0.07f){
					
					player.localEulerAngles=new Vector3(player.localEulerAngles.x, player.localEulerAngles.y,Mathf.LerpAngle(player.localEulerAngles.z,354,4.0f* Time.deltaTime));
				} 
				else{
					player.localEulerAngles=new Vector3(player.localEulerAngles.x, player.localEulerAngles.y,Mathf.LerpAngle(transform.localEulerAngles.z, 0.006252823f, Time.deltaTime* 6.0f));
				}
			}
		} else if (levelID == 0) {

			// The endless scene uses a fixed 5.5 upper bound; the editor branch's left edge is
			// 0.4, the device branch's 0.3.
			if (handleArrow.start == true && endlessmodeControl.isdead == false && transform.GetComponent<endlessmodeControl>().crash == false &&
			    endlessmodeControl.startGame == true){
				
				if (Application.isEditor) {
					steer = Input.GetAxis("Horizontal");
					dir = Vector3.zero;
					dir.x = -Input.GetAxis("Horizontal");
					if (dir.sqrMagnitude > 1.0f)
						dir.Normalize();
					dir = dir * Time.deltaTime;
					
					
					if (player.transform.position.x < 5.5f && player.transform.position.x > 0.4f) {
						player.transform.Translate (dir * tiltSpeed);
					} else if (player.transform.position.x <= 0.4f) {
						if (dir.x < 0f) {
							player.transform.Translate (dir * tiltSpeed);
						}
					} else if (player.transform.position.x >= 5.5f && dir.x > 0f) {
						player.transform.Translate (dir * tiltSpeed);
					}
				}else {
					dir = Vector3.zero;
					steer = Input.acceleration.x;
					dir.x = -Input.acceleration.x;
					if (dir.sqrMagnitude > 1.0f)
						dir.Normalize ();
					dir = dir *  Time.deltaTime;
					
					if (player.transform.position.x < 5.5f && player.transform.position.x > 0.3f) {
						player.transform.Translate (dir*tiltSpeed);
					} else if (player.transform.position.x <= 0.3f) {
						if (dir.x < 0f) {
							player.transform.Translate (dir*tiltSpeed);
						}
					} else if (player.transform.position.x >= 5.5f && dir.x > 0f) {
						player.transform.Translate (dir*tiltSpeed);
					}
				}
				
				if (steer > 0.07f) 
					
				{
					player.localEulerAngles=new Vector3(player.localEulerAngles.x, player.localEulerAngles.y,Mathf.LerpAngle(player.localEulerAngles.z, 6,4.0f* Time.deltaTime));
				}
				
				else if (steer < -0.07f){
					
					player.localEulerAngles=new Vector3(player.localEulerAngles.x, player.localEulerAngles.y,Mathf.LerpAngle(player.localEulerAngles.z,354,4.0f* Time.deltaTime));
				} 
				else{
					player.localEulerAngles=new Vector3(player.localEulerAngles.x, player.localEulerAngles.y,Mathf.LerpAngle(transform.localEulerAngles.z, 0.006252823f, Time.deltaTime* 6.0f));
				}
			}
		}
	}
}
