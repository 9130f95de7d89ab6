/*
 * Runs an endless or timed ride by keeping track segments and a finish marker ahead of the rider.
 * Start reads the saved "levels" value, places the first segment and marker, and hands the marker
 * to whichever rider controller the scene uses; level 1 adds a countdown. Each frame Update reads
 * crash, death and distance from that controller and, when the rider passes the marker, counts a
 * checkpoint, adds time and moves a segment forward. OnTriggerExit does the same work off the
 * marker's collider. The triggered and instantiate flags stop both paths from firing twice until a
 * delayed setting call clears them.
 */
using UnityEngine;

public class trackEndless : MonoBehaviour 
{
	public Transform player;
	
	public AnimationClip stunt;
	public static AudioSource audioSource;
	public Transform scorePopup;
	public GameObject TimeFinishLine;
	public GameObject FirstTrack;
	public AnimationClip brake;

	public AudioClip brakeSound;
	bool tunnel;
	bool playercrashed;
	public float timer = 0;

	public AudioClip lapclear;
	
	/// <summary>
	/// X and Y are shared by every placed segment; only Z changes.
	/// </summary>
	Vector3 position = new Vector3 (2.46643f, 0, 0);
	
	bool trackBool = true;
	/// <summary>
	/// Z where the next segment is placed; it grows by trackLength each time a segment is laid, so Start
	/// already puts the first one at 35.25512 + 1060.797 = 1096.05212.
	/// </summary>
	float endPoint =  35.25512f;
	float trackLength = 1060.797f;
	
	/// <summary>
	/// Random.Range with ints excludes 3, so only indices 0 to 2 are picked at random; index 4 is
	/// cloned in OnTriggerExit's tunnel turn.
	/// </summary>
	public GameObject[] Track = new GameObject[5];
	
	/// <summary>
	/// The finish marker now ahead of the rider; its transform is handed to the rider controller as
	/// timefinish.
	/// </summary>
	GameObject previousTime;
	
	float distance;
	int level;
	/// <summary>
	/// Static, so it outlives a scene reload; Start zeroes it.
	/// </summary>
	public static int checkPoints = 0;
	bool playOnce = true;
	float timerValue;
	
	
	/// <summary>
	/// In the timed run this flips at each checkpoint so two bonus rules alternate; it starts true,
	/// so the first checkpoint takes the minus-10 rule.
	/// </summary>
	bool firstTrigger;
	bool triggered;
	
	endlessmodeGraphics script;
	bool heavyBikeGame;
	bool startTimer;
	bool onceBrake;
	bool death;
	bool instantiateOnce;
	bool createOnce;
	void Start ()
	{
		createOnce = true;
		onceBrake = true;
		script =  GameObject.Find("graphics").GetComponent<endlessmodeGraphics>();;
		triggered = false;

		// Reset here because the static keeps the count from a previous ride.
		checkPoints = 0;
		instantiate = true;
		level = PlayerPrefs.GetInt ("levels");
	
		timer = 0;
		// Fallback countdown length for a bikeCount not matched below.
		timerValue = 50;
		endPoint += trackLength;
		
		int rndTrack = 2;
		
		
		firstTrigger = true;


		// heavyBikeGame picks which rider controller to read; a scene matching neither name leaves it
		// false, so endlessmodeControl is used.
		if(Application.loadedLevelName.Equals("heavybikeGame"))
		{
			heavyBikeGame = true;
		}
		else if(Application.loadedLevelName.Equals("endlessMode"))
		{
			heavyBikeGame = false;
		}





		// Timed run: the marker sits at 1096.05212 - 1000 = 96.05212 and is visible, so the first
		// checkpoint comes soon; otherwise it is hidden at 1191.05212.
		if(level == 1)
		{
			previousTime = (GameObject)Instantiate(TimeFinishLine, new Vector3(2.46643f, -0.5876374f, endPoint - 1000), Quaternion.identity);
			previousTime.transform.Rotate(0, 90, 0);
			previousTime.renderer.enabled = true;
			


		}
		else
		{
			previousTime = (GameObject)Instantiate(TimeFinishLine, new Vector3(2.46643f, -0.5876374f, endPoint + 95), Quaternion.identity);
			previousTime.transform.Rotate(0, 90, 0);
			previousTime.renderer.enabled = false;
			
		}
		
		if(heavyBikeGame)
			player.GetComponent<endlessTallguyControl>().timefinish = previousTime.transform;
		else if(!heavyBikeGame)
			player.GetComponent<endlessmodeControl>().timefinish = previousTime.transform;
		
		trackBool = !trackBool;
		// The first segment is one of Track[0] to Track[2]; setting tunnel next makes the
		// following lay use FirstTrack.
		rndTrack = Random.Range(0, 3);
		
		GameObject newTrack = Track[rndTrack];
		
		newTrack.transform.position = new Vector3(position.x, position.y, endPoint);
		tunnel = true;
		
		startTimer = false;
		
		// Example: bikeCount 1 or 2 gives 60 s and 10 gives 50 s; any other value keeps the 50 set
		// above.
		if(bikeSelection.bikeCount == 2 || bikeSelection.bikeCount == 1)
		{
			timerValue = 60;
			
		}
		else if(bikeSelection.bikeCount == 4 || bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 7)
		{
			timerValue = 58;
			
		}
		else if(bikeSelection.bikeCount == 5 || bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 8)
		{
			timerValue = 55;
		}
		else if(bikeSelection.bikeCount == 9)
		{
			timerValue = 53;
			
		}
		else if(bikeSelection.bikeCount == 10)
		{
			timerValue = 50; 
		}
		
		timer = timerValue;
		
	
	}
	
	/// <summary>
	/// Called by Invoke after the brake clip's length, so game over waits for the animation.
	/// </summary>
	void timeover()
	{
		audio.enabled = false;
		endlessmodeGraphics.gameMode = "GameOver";
	}
	void Update () 
	{
		// After five checkpoints in the timed run, a visible marker tagged Finish is placed once,
		// 100 ahead of this object; crossing it runs the Finish branch of OnTriggerExit.
		if(level == 1 && checkPoints >= 5 && createOnce)
		{
			previousTime = (GameObject)Instantiate(TimeFinishLine, new Vector3(2.46643f, -0.5876374f, transform.position.z + 100), Quaternion.identity);
			previousTime.transform.Rotate(0, 90, 0);
			previousTime.renderer.enabled = true;
			previousTime.name = "levelClear";
			previousTime.tag = "Finish";
			createOnce = false;

		}


		// Read every frame from the active controller; the rest of Update depends on these values.
		if(heavyBikeGame)
		{
			playercrashed = player.GetComponent<endlessTallguyControl>().crash;
			death = endlessTallguyControl.isdead;

		}
		else if(!heavyBikeGame)
		{
			playercrashed = player.GetComponent<endlessmodeControl>().crash;
			death = endlessmodeControl.isdead;
		}
		
	
		// The countdown runs only once the controller reports the game started and the rider is
		// alive; it stops at or just below zero.
		if(level == 1 && startTimer && !death)
		{
			if(timer > 0)
				timer -= Time.deltaTime;
		}
		
		if(!playercrashed)
		{
			if(level == 1)
			{
				if(heavyBikeGame)
				{
					startTimer = endlessTallguyControl.startGame;
					distance = endlessTallguyControl.distance;

					
				}
				else if(!heavyBikeGame)
				{
					startTimer = endlessmodeControl.startGame;
					distance = endlessmodeControl.distance;

				}
					
				// On time out the rider is stopped every frame; onceBrake lets the brake
				// animation, sound and delayed timeover run one time only.
				if(timer <= 0)
				{
					
					player.rigidbody.velocity = Vector3.zero;
					
					if(!heavyBikeGame)
						endlessmodeControl.timeover = true;
					else if(heavyBikeGame)
						endlessTallguyControl.timeover = true;
					
					if(onceBrake)
					{
						player.animation.Play(brake.name, PlayMode.StopAll);
						player.audio.PlayOneShot(brakeSound);
						print ("timeover!!");
						Invoke("timeover", brake.length);
						onceBrake = false;
					
					}
					
					
					
				}
				
			
			}
			
			
			// distance <= -5 means the rider is past the marker; triggered blocks repeats, and in
			// the timed run instantiate blocks the trigger exit, until setting() clears them 3.5 s
			// later.
			if(timer > 0 && distance <= -5 && !triggered)
			{
				triggered = true;
			
				// The untimed run skips this block; level 0 is handled below with its own
				// distance.
				if(level == 1)
				{
					checkPoints++;
					instantiate = false;
					
					
					audio.clip = lapclear;
					audio.PlayOneShot(lapclear);
					
					
					scorePopup.GetComponent<TextMesh>().text = "CheckPoint " + checkPoints +" Cleared!";
					
					Instantiate(scorePopup, transform.position + new Vector3(0, 0.05f, 12), Quaternion.identity);
					

					
					if(heavyBikeGame)
					{
						endlessTallguyControl.staminaBarCounter = endlessmodeGraphics.INITIAL_HEALTH;
						endlessmodeGraphics.MAX_HEALTH = endlessmodeGraphics.INITIAL_HEALTH;
						GameObject.Find("graphics").GetComponent<endlessmodeGraphics>().staminaBar = Resources.Load<Texture2D>("staminabr-Green_BG");
					}
					else if(!heavyBikeGame)
					{
						endlessmodeControl.staminaBarCounter = endlessmodeGraphics.INITIAL_HEALTH;
						endlessmodeGraphics.MAX_HEALTH = endlessmodeGraphics.INITIAL_HEALTH;
						GameObject.Find("graphics").GetComponent<endlessmodeGraphics>().staminaBar = Resources.Load<Texture2D>("staminabr-Green_BG");
					}
					
					
					// Even checkpoints: the bonus shrinks by 3 while above 21, otherwise it resets
					// to 30, and a new segment is laid. Example with bikeCount 1: bonuses run 50,
					// 47, 37, 34, 24, 21, 11, 30.
					if(!firstTrigger)
					{
						firstTrigger = true;
						
						if(timer > 0)
						{
							if(timerValue > 21)
							{
								timerValue -= 3;
							}
							else
							{
								timerValue = 30;
							}
							
							timer += timerValue;
							endPoint += trackLength;
							
							int rndTrack;
							
							// Segments alternate: when tunnel is false a random Track[0..2] is
							// moved forward, otherwise FirstTrack is moved; the flag flips either
							// way.
							if(!tunnel)
							{
								rndTrack = Random.Range(0, 3);
								GameObject newTrack = Track[rndTrack];
								newTrack.transform.position = new Vector3(position.x, position.y, endPoint);
								tunnel = !tunnel;
							}
							else if(tunnel){
								
								rndTrack = 4;
								
								FirstTrack.transform.position = new Vector3(position.x, position.y, endPoint);
								tunnel = !tunnel;
							}
							
							
							// The marker goes 150 past the new segment's start; the other branch
							// lays no segment and leaves it 95 past the same endPoint.
							previousTime.transform.position = new Vector3(2.46643f, -0.5876374f, endPoint + 150);
							
							Invoke ("setting", 3.5f);
							

						}
						
						
					}
					else if(firstTrigger)
					{
						// Odd checkpoints: the bonus drops by 10 when it is at least 10, and only
						// the marker moves.
						if(timer > 0)
						{
							
							if(timerValue >= 10)
							{
								timerValue -= 10;
							}
							timer += timerValue;
						}
						previousTime.transform.position = new Vector3(2.46643f, -0.5876374f, endPoint + 95);
						
						
						
						firstTrigger = false;
						Invoke("setting", 3.5f);
					}
					
				}
				
				
			}
			// Untimed run: it uses triggerDistance instead of distance, has no countdown, and lays
			// a segment at every checkpoint.
			if(level == 0)
			{
				if(heavyBikeGame)
				{
					distance = endlessTallguyControl.triggerDistance;
					
				}
				else if(!heavyBikeGame)
				{
					distance = endlessmodeControl.triggerDistance;
				}
					
				if(distance <= -5 && !triggered)
				{
					triggered = true;
				
				
					if(level == 0)
					{
						checkPoints++;
						
						
						endPoint += trackLength;
						
						int rndTrack;
						
						if(!tunnel)
						{
							rndTrack = Random.Range(0, 3);
							GameObject newTrack = Track[rndTrack];
						
							
							
							
							newTrack.transform.position = new Vector3(position.x, position.y, endPoint);
							tunnel = !tunnel;
						}
						else if(tunnel){
							
							rndTrack = 4;
							
							FirstTrack.transform.position = new Vector3(position.x, position.y, endPoint);
							tunnel = !tunnel;
						}
						
						// The old marker is destroyed and replaced rather than moved, so the
						// controller's timefinish is pointed at the new one below.
						Destroy (previousTime);
						
						
						previousTime = (GameObject)Instantiate(TimeFinishLine, new Vector3(2.46643f, -0.5876374f, endPoint + 100f), Quaternion.identity);
						previousTime.transform.Rotate(0, 90, 0);
						previousTime.renderer.enabled = false;
						
						
						if(heavyBikeGame)
							player.GetComponent<endlessTallguyControl>().timefinish = previousTime.transform;
						else if(!heavyBikeGame)
							player.GetComponent<endlessmodeControl>().timefinish = previousTime.transform;
						
						
							Invoke ("setting", 3.5f);
					}
				
					
				}
			}
		}
	}
	
	/// <summary>
	/// A checkpoint clears this to keep OnTriggerExit from repeating it, and setting sets it back;
	/// Start sets it true.
	/// </summary>
	bool instantiate;
		
	/// <summary>
	/// Physics-driven checkpoint path: it fires when this object's collider leaves one whose name
	/// contains TimeFinish, unless the rider has crashed. Setting triggered here also blocks the
	/// Update path until setting runs.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		
		if(col.name.Contains("TimeFinish") && !playercrashed)
		{
			triggered = true;
			
			if(level == 0)
			{
			
				// Untimed: the marker is moved to endPoint + 100 rather than recreated, and
				// setting follows after 2.5 s instead of 3.5.
				if(instantiate)
				{
					checkPoints++;
					
					endPoint += trackLength;
					
					int rndTrack;
					
					if(!tunnel)
					{
						rndTrack = Random.Range(0, 3);
						GameObject newTrack = Track[rndTrack];
					
						
						newTrack.transform.position = new Vector3(position.x, position.y, endPoint);
						tunnel = !tunnel;
					}
					else if(tunnel){
						
						rndTrack = 4;
						
						FirstTrack.transform.position = new Vector3(position.x, position.y, endPoint);
						tunnel = !tunnel;
					}
					
					
					previousTime.transform.position = new Vector3(2.46643f, -0.5876374f, endPoint + 100f);
					
					instantiate = false;
					Invoke ("setting", 2.5f);
				}
			}
			else if(level == 1)
			{

				// Timed: the same bonus alternation as in Update, but setting waits 5 s, and the
				// tunnel turn clones Track[4] instead of moving FirstTrack.
				if(timer > 0 && instantiate)
				{	
					checkPoints++;
					
					audio.clip = lapclear;
					
					
					
					if(heavyBikeGame)
					{
						endlessTallguyControl.staminaBarCounter = endlessmodeGraphics.INITIAL_HEALTH;
						endlessmodeGraphics.MAX_HEALTH = endlessmodeGraphics.INITIAL_HEALTH;
						GameObject.Find("graphics").GetComponent<endlessmodeGraphics>().staminaBar = Resources.Load<Texture2D>("staminabr-Green_BG");
					}
					else if(!heavyBikeGame)
					{
						endlessmodeControl.staminaBarCounter = endlessmodeGraphics.INITIAL_HEALTH;
						endlessmodeGraphics.MAX_HEALTH = endlessmodeGraphics.INITIAL_HEALTH;
						GameObject.Find("graphics").GetComponent<endlessmodeGraphics>().staminaBar = Resources.Load<Texture2D>("staminabr-Green_BG");
					}
					
					
					
					audio.PlayOneShot(lapclear);
					
					
					scorePopup.GetComponent<TextMesh>().text = "CheckPoint " + checkPoints +" Cleared!";
					
					Instantiate(scorePopup, transform.position + new Vector3(0, 0.05f, 12), Quaternion.identity);
					
					
					audio.loop = false;
					
					if(!firstTrigger)
					{
						firstTrigger = true;
						
						if(timer > 0)
						{
								if(timerValue > 21)
								{
									timerValue -= 3;
								}
								else
								{
									timerValue = 30;
								}
							
							timer += timerValue;
							endPoint += trackLength;
							
							int rndTrack;
							
							if(!tunnel)
							{
								rndTrack = Random.Range(0, 3);
								GameObject newTrack = Track[rndTrack];
								newTrack.transform.position = new Vector3(position.x, position.y, endPoint);
								tunnel = !tunnel;
							}
							else if(tunnel){
								
								rndTrack = 4;
								
								Instantiate(Track[4], new Vector3(position.x, position.y, endPoint), Quaternion.identity);
								tunnel = !tunnel;
							}
							
							
							previousTime.transform.position = new Vector3(2.46643f, -0.5876374f, endPoint + 150);
							
							instantiate = false;
							Invoke ("setting", 5);
						}
						else if(timer <= 0)
						{
							endlessmodeGraphics.gameMode = "GameOver";
						}
					}
					else if(firstTrigger)
					{
							if(timer > 0)
							{
								
								if(timerValue >= 10)
								{
									timerValue -= 10;
								}
								timer += timerValue;
							}
							else if(timer <= 0)
							{
								endlessmodeGraphics.gameMode = "GameOver";
							}
							previousTime.transform.position = new Vector3(2.46643f, -0.5876374f, endPoint + 95);
						firstTrigger = false;
						instantiate = false;
						
						Invoke ("setting", 5);
					}
					
				}
				
				
			}
		}
		
		// Runs for any collider whose tag contains Finish, crashed or not, such as the levelClear
		// marker created in Update.
		if(col.tag.Contains("Finish"))
				{
						
					if(!heavyBikeGame)
					{
						MotorCamera.reverse = true;
						endlessmodeControl.levelClear = true;
						
						
					}
					else if(heavyBikeGame)
					{
						endlessTallguyControl.levelClear = true;
						MotorCamera.reverse = true;
						
					}
					// With a 0.02 s frame this is an impulse of 60 along world -Z.
					player.rigidbody.AddForce(Vector3.back * 3000 * Time.deltaTime, ForceMode.Impulse);	
				
						// playOnce limits the brake sound to one play per ride, even if this
						// trigger repeats.
						if(playOnce)
						{
							audio.PlayOneShot(brakeSound);
							playOnce = false;
						}
					
					player.animation.Play(stunt.name, PlayMode.StopAll);
						
					// LevelComplete is set only after the stunt clip's length has passed.
					Invoke ("levelclear", stunt.length);
				}
	}
	
	void levelclear()
	{
		endlessmodeGraphics.gameMode = "LevelComplete";
	}

	
	/// <summary>
	/// Reopens both checkpoint paths; called by Invoke after 2.5, 3.5 or 5 s.
	/// </summary>
	void setting()
	{
		instantiate = true;
		triggered = false;
	}
	
}
