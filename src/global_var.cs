/*
 * Holds race state that other scripts read through statics. While a race runs, it counts down a
 * timer and uses Turngangster.hitCount to decide between time-over and level completion. Each
 * frame it also casts rays from the vehicle. A downward ray switches the dust particles and
 * inDesert, and two forward rays detect walls or fences to show a warning and set
 * heavyBikeTurns.frontFence and brakeOnce. Start needs a heavyBikeTurns component on this object.
 */
using UnityEngine;

public class global_var : MonoBehaviour {
	
	
	public static float speed; 
	public static bool player_death;
	
	public Transform eventPoint;
	public Transform dustPosition;
	public Transform dustParticle,dustParticleRight;

	private int levelID;
	private Transform player;
	private bool death;
	private bool started;
	
	public static bool inDesert;
	
	public float timer;
	
	public static bool brakeOnce;
	bool showWarning;

	public Texture fenceTexture;

	public static float increase_in_speed ;

	bool brakebool;
	
	void Awake ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	
		// Static fields keep their values across scene loads, so each new instance sets them again
		// here.
		speed = 20f;
		increase_in_speed = 0.35f;
		player_death = false;
		timer = 180f;
	}

	public static void reset ()
	{
				speed = 20f;
				increase_in_speed = 0.35f;
				player_death = false;
		}
	
	void Start ()
	{
		brakebool = true;
		player = transform.GetComponent<heavyBikeTurns>().player.transform;
		inDesert = false;
		showWarning = false;
		brakeOnce = false;
		// levelID decides which controls class gives the death flag and receives timeover. If
		// neither name matches, it stays at the int default of 0 and is treated like the first
		// case.
		if(player.name.Contains("playerFatguy"))
		{
				levelID = 0;
		}
		else if(player.name.Contains("Player"))
		{
			levelID = 1;
		}
	}
	
	void Update ()
	{
		if(levelID == 0)
			death = turnLevelcontrols.isdead;
		else if(levelID == 1)
			death = heavyBikeTurnControls.isdead;
		
		started = heavyBikeTurns.startRace;

		if(started && (!death) && (!timeAttackGraphics.gameMode.Equals("Pause")))
		{
		if(timer > 0)
				timer -= Time.deltaTime;
		if(timer <= 0)
		{
					// With exactly 15 hits at timeout neither branch runs here, and the completion
					// check below handles that case instead.
					if(Turngangster.hitCount<15)
					{
						if(levelID == 0)
						turnLevelcontrols.timeover = true;
						else if(levelID == 1)
							heavyBikeTurnControls.timeover = true;
					}
					else if(Turngangster.hitCount>15)
					{
						timeAttackGraphics.gameMode = "LevelComplete";
					}
				}
				// This check runs every active frame, so reaching 15 hits ends the level 0.25
				// seconds later, even with time still left.
				if(Turngangster.hitCount >= 15)
				{
					Invoke("LevelClear",0.25f);
				}
			}

		//stop dust effect if player dies
		if (death)
		{
			dustParticle.gameObject.SetActive(false);
			dustParticleRight.gameObject.SetActive(false);
			inDesert = false;
		}
		
		//debug ray from car front
		RaycastHit hit = new RaycastHit ();
		
		Debug.DrawRay (eventPoint.position, transform.forward, Color.blue);
		
		//raycast for cloud over dust effect
		if (!death && Physics.Raycast (dustPosition.position, -transform.up, out hit, 10)) {
			Debug.DrawRay (dustPosition.position, -transform.up * 10, Color.red);
			if (hit.collider.name.Contains ("Ground1")) {
				inDesert = true;
				// A yaw above 180 degrees turns on the left-side particle. Any other yaw turns on
				// the right-side particle, so only one shows at a time.
				if(transform.eulerAngles.y > 180) {
					dustParticle.gameObject.SetActive(true);
					dustParticleRight.gameObject.SetActive(false);
				} else {
					dustParticleRight.gameObject.SetActive(true);
					dustParticle.gameObject.SetActive(false);
				}
			} else {
				//hide dust particle when desert is not on the player path
				dustParticle.gameObject.SetActive(false);
				dustParticleRight.gameObject.SetActive(false);
				inDesert = false;
			}
		}
		
		
		// The warning ray reaches 120 units and the fence ray below reaches 100, so the warning
		// shows about 20 units before frontFence is set.
		if (Physics.Raycast (eventPoint.position, transform.forward, out hit, 120)) {
			Debug.DrawRay (eventPoint.position, transform.forward * 120, Color.red);
			if (hit.collider.name.Contains ("world collider")  || hit.collider.name.Contains("ChainLinkFence")) {
				showWarning = true;
			} else {
				showWarning = false;
			}
		}
		else
			showWarning = false;

		
		if (Physics.Raycast (eventPoint.position, transform.forward, out hit, 100)) {
			Debug.DrawRay (eventPoint.position, transform.forward * 120, Color.red);
			if (hit.collider.name.Contains ("world collider")  || hit.collider.name.Contains("ChainLinkFence")) {
				heavyBikeTurns.frontFence = true;
				// brakeOnce is raised only on the first frame a fence comes into range, then held
				// until the ray loses it (hits something else or nothing).
				if (brakebool) {
					brakeOnce = true;
					brakebool = false;
				}			
			} else {
				heavyBikeTurns.frontFence = false;
				brakeOnce = false;
				brakebool = true;
			}
		} else {
			heavyBikeTurns.frontFence = false;
			brakeOnce = false;
			brakebool = true;
		}
		}
	
	void LevelClear ()
	{
		timeAttackGraphics.gameMode = "LevelComplete";
	}
	
	public void OnGUI ()
	{
		GUI.depth = 4;
		if (showWarning && (!death)) {
			// The height keeps the texture at a 282:65 ratio. For example, a 1000-pixel-wide
			// screen gives a 500 by about 115 pixel rectangle.
			GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.27f, Screen.width * 0.5f, (((Screen.width * 0.5f) * 65) / 282)), fenceTexture);
		}
	}
}
