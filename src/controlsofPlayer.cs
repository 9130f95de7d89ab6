using UnityEngine;

public class controlsofPlayer : MonoBehaviour {
	public WheelCollider frontWheel1;
	private WheelSkidmarks jsScript;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		// While the lap flag stays set, the front wheel skid marks are enabled again on every
		// physics step.
		if(transform.GetComponent<PlayerControl>().lapCompletebool)
		{
			jsScript = frontWheel1.GetComponent<WheelSkidmarks>();
			jsScript.enabled = true;
		}
}
}
