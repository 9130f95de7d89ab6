using UnityEngine;

// A basic Third-Person Camera that follows a target from behind.
// Place this component on the Camera object.

public class MotorCamera : MonoBehaviour 
{					
	public Transform target;           //the target object for the camera to follow
	public Transform player;           //the player object
    public static bool reverse;
	
	//tune these variables
	public float smooth = 0.3f;		//time the camera takes to catch up with the target's rotation. Higher = smoother
	public float distance = 5.0f;		//how far the camera will be from the target object
    public float Angle = 20;
	//leave these var's alone
	private float yVelocity;		
	private float backAngle = 0f;
    public LayerMask lineOfSightMask = 0;

    public static bool followPlayer;
    
	void Start()
	{
        followPlayer = true;
        reverse = false;
	}
	
	void Update()
	{
		if(followPlayer)
		{
            // Reversing uses 0 so the camera looks along the target's forward, otherwise 180 puts
            // it behind. While playerTranslate.gangsterHit is set and not reversing, the last
            // angle stays.
            if(reverse)
            {
                backAngle = 0f;
            }
            else if(!playerTranslate.gangsterHit)
            {
                backAngle = 180f;
            }
        
        
            // yVelocity must persist between frames for the damping to work. SmoothDampAngle turns
            // the short way across 0/360.
            float rotationY = Mathf.SmoothDampAngle (transform.eulerAngles.y, (target.eulerAngles.y + backAngle), ref yVelocity, smooth);
    
            transform.eulerAngles = new Vector3(Angle, rotationY, 0);
            
            Vector3 direction = transform.rotation * -Vector3.forward;
            float distanceResult;
			
            if(!target.name.Contains("Bip01"))
            {
                distanceResult = AdjustLineOfSight(target.position + new Vector3(0, 3, 0), direction);
            
                transform.position = target.position + new Vector3(0, 3, 0) + direction * distanceResult;
            }
            else if(target.name.Contains("Bip01"))
            {
                // This overwrites distance and nothing here restores it, so a later non-Bip01
                // target also stays at 3.5.
                distance = 3.5f;
                distanceResult = AdjustLineOfSight(target.position + new Vector3(0, 0.0f, 0), direction);
            
                transform.position = target.position + new Vector3(0, 0.0f, 0) + direction * distanceResult;
            }
		}
	}
	
	float AdjustLineOfSight(Vector3 target, Vector3 direction)
	{
		RaycastHit hit;
		
		// A hit pulls the camera in to the blocking surface. With the mask left at 0, nothing is
		// hit.
		if(Physics.Raycast(target, direction,out hit, distance, lineOfSightMask.value))
			return hit.distance;
		else 
			return distance;
	}
}
