/*
 * Tilts the bike's local x angle toward a target that depends on steering input, only in the
 * "heavybikeGame" and "heavyBikeEnvoirment" scenes. It acts only while that scene's controller
 * reports the race started and the rider neither dead nor crashed.
 */
using UnityEngine;

public class limitation : MonoBehaviour {

Vector3 idealEuler;
public Transform player;
float steer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	if(Application.loadedLevelName.Equals("heavybikeGame")){
		if(endlessTallguyControl.startGame && !endlessTallguyControl.isdead&& !transform.GetComponent<endlessTallguyControl>().crash){
		
			// Steering comes from the horizontal axis in the editor and from the accelerometer's x
			// value on devices.
			if(Application.isEditor)
				steer=Input.GetAxis("Horizontal");
			else
				steer=Input.acceleration.x;
			// A dead zone of ±0.07 returns the bike to its resting lean of -1.773186°.
			if(steer<-0.07f){
				// LerpAngle wraps correctly, so 350° moves toward -10°. At 60 fps, t ≈ 0.067, so
				// going from 0 toward 10 covers about 0.67° per frame.
				transform.localEulerAngles =new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x,-10,4 * Time.deltaTime),transform.localEulerAngles.y,transform.localEulerAngles.z);
			}
			else if(steer>0.07f){
				transform.localEulerAngles =new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x,10,4 * Time.deltaTime),transform.localEulerAngles.y,transform.localEulerAngles.z);
			}
			else{
				transform.localEulerAngles =new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x,-1.773186f,4 * Time.deltaTime),transform.localEulerAngles.y,transform.localEulerAngles.z);
			}
		}
	}
	else if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
		// Same logic as above, using the other scene's controller.
		if(tallguyControls.startGame && !tallguyControls.isdead && !transform.GetComponent<tallguyControls>().crash){
		
			if(Application.isEditor)
				steer=Input.GetAxis("Horizontal");
			else
				steer=Input.acceleration.x;
			if(steer<-0.07f){
				transform.localEulerAngles =new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x,-10,4 * Time.deltaTime),transform.localEulerAngles.y,transform.localEulerAngles.z);
			}
			else if(steer>0.07f){
				transform.localEulerAngles =new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x,10,4 * Time.deltaTime),transform.localEulerAngles.y,transform.localEulerAngles.z);
			}
			else{
				transform.localEulerAngles =new Vector3(Mathf.LerpAngle(transform.localEulerAngles.x,-1.773186f,4 * Time.deltaTime),transform.localEulerAngles.y,transform.localEulerAngles.z);
			}
		}
	}
	
	}
}
