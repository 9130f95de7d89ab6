/*
 * Drives the rider in the time attack scene: Start sets up touch zones, animation layers, textures
 * and a stamina count chosen by bikeSelection.bikeCount, then applies the SoundOff setting 1.5
 * seconds later. Once the race starts on a device, FixedUpdate reads touches into brake, punch,
 * kick and stamina-strip requests. Update consumes the attack requests, spends stamina and picks
 * the riding clip and sound from the brake and fence state. OnGUI draws the purchase and cash
 * prompts when stamina is empty, plus the attack buttons. Time running out or playerdeath stops
 * the sounds, and gameover later sets the mode to GameOver.
 */
using UnityEngine;

/// <summary>
/// Player input, stamina, sound and animation for the fat rider in the time attack scene; crashing
/// spawns a ragdoll and ends the run after a delay.
/// </summary>
public class turnLevelcontrols : MonoBehaviour {

	Transform ragdoll;
	Transform ragdoll_rigid;
	/// <summary>
	/// hover picks the green or red stamina bar texture and myTimer counts down to its next toggle;
	/// both drive the blink while stamina is zero.
	/// </summary>
	private bool hover=true;
	float myTimer=2;

	public Transform ragdollprefab;

	public GameObject backlight;

	public Texture purchase;
	public Texture notEnoughCash;
	public Texture buyIt;

	public Transform shadow;

	public static int cash;
	public static int score;
	
	public Transform player;
	
	public GameObject raceSound;
	public GameObject reverseSound;
	public GameObject desertSound;
	
	public AnimationClip race;
	public AnimationClip reverse;
	public AnimationClip brake;
	public AnimationClip idle;
	public AnimationClip kick;
	public AnimationClip punch;
	public AnimationClip death;
	
	private Rect rightPunchRect;
	private Rect rightKickRect;
	private Rect staminaRect;
	private Rect brakeRect;
	
	private bool audioplayOnce;
	
	/// <summary>
	/// Each once flag lets one punch or kick request through, then stays false until setter re-arms
	/// it a second later.
	/// </summary>
	private bool attackOnce;
	private bool leftPunchbool;
	private bool leftAttackbool;
	private bool punchOnce;
	
	public AudioClip deathSound;
	public AudioClip kickSound;
	public AudioClip grunt;
	public static bool isdead;
	public static bool startGame;
	
	public GUIStyle punchstyle;
	public GUIStyle kickstyle;
	
	public bool isAttacking;
	
	private timeAttackGraphics script;
	
	public static bool timeover;
	public static int staminaBarCounter;
	public static bool emptyStamina;
	bool collideOnce;
	
	/// <summary>
	/// Lets the brake sound play once per hold of the brake zone; it is re-armed when no finger is
	/// on the zone.
	/// </summary>
	bool playBrakeOnce;
	
	public Transform hand;
	public Transform leg;
	
	string biker;
	string bike;
	
	bool brakeOnce;
	
	/// <summary>
	/// A SoundOff value of 0 turns this source and the three looping sounds on; any other value
	/// pauses and disables them.
	/// </summary>
	void soundOn()
	{
		if(PlayerPrefs.GetInt("SoundOff")==0)
		{
			audio.playOnAwake=true;
			audio.Play();
			audio.enabled=true;
			raceSound.audio.enabled=true;
			desertSound.audio.enabled=true;
			reverseSound.audio.enabled=true;
		}
		else
		{
			audio.Pause();
			audio.enabled=false;
			raceSound.audio.enabled=false;
			reverseSound.audio.enabled=false;
			desertSound.audio.enabled=false;
		}
	}

	public AudioClip brakeSound;

	// Use this for initialization
	void Start () {	
		
		playBrakeOnce=true;
		brakeOnce=true;
		
		collideOnce=true;
		script=GameObject.Find("graphics").GetComponent<timeAttackGraphics>();
		timeover=false;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		startGame=false;
		isAttacking=false;
		isdead=false;
		attackOnce=true;
		punchOnce=true;
		
		// The strip is 0.8 × 45/464 of the screen width wide and spans 20% to 70% of the height;
		// on a 1280 × 720 screen that is about 99 by 360 pixels.
		staminaRect=new Rect(0,Screen.height*0.2f,Screen.width*0.8f*45/464,Screen.height*0.5f);
		// The brake zone covers the middle 58% of the width, from 21% to 79%, and everything below
		// the top tenth of the height.
		brakeRect=new Rect(Screen.width*0.21f,Screen.height*0.1f,Screen.width*0.58f,Screen.height*0.9f);
		
		// score is loaded from the "cash" key; every exit saves it back as cash.
		cash=PlayerPrefs.GetInt("cash");
		score=PlayerPrefs.GetInt("cash");
		audioplayOnce=true;
		// Both attack zones are squares with sides of 14% of the screen width in the bottom
		// corners; at 1280 × 720 the side is 179.2 pixels and the top edge sits at y 540.8.
		rightKickRect=new Rect(Screen.width-Screen.width*0.14f,
		                       Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
		rightPunchRect=new Rect(Screen.width*0f,Screen.height-Screen.width*0.14f,
		                        Screen.width*0.14f,Screen.width*0.14f);
		
		player.animation[idle.name].layer=0;
		player.animation[race.name].layer=1;
		player.animation[reverse.name].layer=5;
		player.animation[kick.name].layer=2;
		player.animation[punch.name].layer=3;
		player.animation[death.name].layer=4;
		player.animation.Play(idle.name,PlayMode.StopAll);
		Invoke("soundOn",1.5f);
		
		biker=PlayerPrefs.GetString("bikerMesh");
		bike=PlayerPrefs.GetString("bikeMesh");
		
		player.FindChild("biker_fat-01").transform.renderer.material.mainTexture=Resources.Load(biker) as Texture ;
		player.FindChild("bike_body").transform.renderer.material.mainTexture=Resources.Load(bike) as Texture ;
		
		player.animation[punch.name].speed=2;
		player.animation[kick.name].speed=2;
		// Stamina, MAX_HEALTH and INITIAL_HEALTH are set equal per bike; e.g. bike 3 gives 21
		// swings. Any other bikeCount leaves all three at their previous static values.
		if(bikeSelection.bikeCount==1)
		{
			timeAttackGraphics.MAX_HEALTH=15;
			timeAttackGraphics.INITIAL_HEALTH=15;
			staminaBarCounter=15;
		}
		else if(bikeSelection.bikeCount==3)
		{
			timeAttackGraphics.MAX_HEALTH=21;
			timeAttackGraphics.INITIAL_HEALTH=21;
			staminaBarCounter=21;
		}
		else if(bikeSelection.bikeCount==5)
		{
			timeAttackGraphics.MAX_HEALTH=20;
			timeAttackGraphics.INITIAL_HEALTH=20;
			staminaBarCounter=20;
		}
		else if(bikeSelection.bikeCount==6)
		{
			timeAttackGraphics.MAX_HEALTH=18;
			timeAttackGraphics.INITIAL_HEALTH=18;
			staminaBarCounter=18;
		}
		else if(bikeSelection.bikeCount==7)
		{
			timeAttackGraphics.MAX_HEALTH=18;
			timeAttackGraphics.INITIAL_HEALTH=18;
			staminaBarCounter=18;
		}
		else if(bikeSelection.bikeCount==8)
		{
			timeAttackGraphics.MAX_HEALTH=27;
			timeAttackGraphics.INITIAL_HEALTH=27;
			staminaBarCounter=27;
		}
	}
	
	void FixedUpdate () {
		
		if(Application.isEditor)
		{
			
		}
		else
		{
			if (handleArrow.start)
			{
				startGame=true;
			}
			if (startGame && !isdead)
			{	
				// brakeHeld gathers every touch, so the brake holds while any finger is on the
				// zone, whatever the other fingers do.
				bool brakeHeld=false;
				for(int i=0;i<Input.touchCount;i++)
				{
					Touch tap =Input.GetTouch(i);
					
					if (tap.phase!=TouchPhase.Ended && tap.phase!=TouchPhase.Canceled)
					{
						Vector2 pos=new Vector2(tap.position.x,Screen.height-tap.position.y);
						if(brakeRect.Contains(pos))
						{
							brakeHeld=true;
							player.root.GetComponent<heavyBikeTurns>().reverse=true;
							if(playBrakeOnce)
							{
								audio.PlayOneShot(brakeSound);
								playBrakeOnce=false;
							}
							
						}
						if (rightPunchRect.Contains(pos))
						{
							// While touched, the punch zone grows to 16% of the width, so the next
							// check uses the larger square; any touch outside it restores the 14%
							// square.
							rightPunchRect=new Rect(Screen.width*0.0f,Screen.height-Screen.width*0.15f,Screen.width*0.16f,Screen.width*0.16f);
							if (punchOnce )
							{
								leftPunchbool=true;
								punchOnce=false;
								Invoke("setter",1f);								
							}
						}
						else
						{
							rightPunchRect=new Rect(Screen.width*0.0f,Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
						}
						// Touching the strip hides the purchase prompt and records whether a score
						// of at least 1000 can pay; below 1000 the not-enough-cash notice is also
						// shown.
						if(staminaRect.Contains(pos))
						{
							emptyStamina=true;
							showPurchase=false;
							if (score>=1000)
							{
								insufficientCash=false;
							}
							else if (score<1000)
							{
								insufficientCash=true;
								showStatus=true;
							}
						}
						if (rightKickRect.Contains(pos))
						{
							rightKickRect=new Rect(Screen.width-Screen.width*0.15f,Screen.height-Screen.width*0.15f,Screen.width*0.16f,Screen.width*0.16f);
							if (attackOnce )
							{
								leftAttackbool=true;
								attackOnce=false;
								Invoke("setter",1f);
							}
						}
						else
						{
							
							rightKickRect=new Rect(Screen.width-Screen.width*0.14f,Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
						}
					}
					else
					{
						// A lifted or cancelled finger resets both zones to their resting size and
						// drops any request Update has not yet consumed, even one set by another
						// finger in this step.
						rightKickRect=new Rect(Screen.width-Screen.width*0.14f,Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
						rightPunchRect=new Rect(Screen.width*0f,Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
						
						leftPunchbool=false;
						leftAttackbool=false;
					}
					
				}
				// The brake is released once no finger holds the brake zone.
				if(!brakeHeld)
				{
					player.root.GetComponent<heavyBikeTurns>().reverse=false;
					playBrakeOnce=true;
				}
			}
		}
	}
	
	void setter()
	{
		attackOnce=true;
		punchOnce=true;
	}

	void reset1()
	{
		if(hover)
		{
			hover=false;
		}
		else 
		{
			hover=true;
		}
	}	
	
	/// <summary>
	/// Scheduled for the end of the fence brake clip; until it runs, IsInvoking keeps Update from
	/// starting the clip again.
	/// </summary>
	void brakeSet()
	{
		global_var.brakeOnce=false;
	}
	
	void Update()
	{
		
		// myTimer starts at 2 and the bar toggles each time it falls to 1.5, then resets to 2, so
		// the colour flips every half second.
		if (staminaBarCounter==0)
		{
			myTimer-=Time.deltaTime;
			if (myTimer<=1.5f)
			{
				reset1();
				myTimer=2;
			}
			if (hover)
				script.staminaBar=Resources.Load<Texture2D>("staminabr-Green_BG");
			else
				script.staminaBar=Resources.Load<Texture2D>("staminabr-red_BG");
			
		}
		
		// Time over silences the three looping sounds, plays the brake clip once and calls
		// gameover when that clip ends.
		if (timeover)
		{
			raceSound.SetActive(false);
			reverseSound.SetActive(false);
			desertSound.SetActive(false);
			if (brakeOnce)
			{
				player.animation.Play(brake.name,PlayMode.StopAll);
				brakeOnce=false;
				Invoke("gameover",brake.length);
			}
			
			
		}
		
		if (!isAttacking && startGame && !isdead && !timeover)
		{
			if (!player.root.GetComponent<heavyBikeTurns>().brake)
			{
				if (!heavyBikeTurns.frontFence)
				{
					// Away from a fence the race clip plays, and the hand and leg rigidbodies
					// become non-kinematic and collide again.
					player.animation.Play(race.name,PlayMode.StopAll);
					hand.rigidbody.isKinematic=false;
					hand.rigidbody.detectCollisions=true;
					leg.rigidbody.isKinematic=false;
					leg.rigidbody.detectCollisions=true;
				}
				else if(global_var.brakeOnce && !IsInvoking("brakeSet"))
				{
					player.animation.Play(brake.name,PlayMode.StopAll);
					hand.rigidbody.isKinematic=true;
					hand.rigidbody.detectCollisions=false;
					leg.rigidbody.isKinematic=true;
					leg.rigidbody.detectCollisions=false;
					Invoke("brakeSet",brake.length);
					audio.PlayOneShot(brakeSound);
				}
				if (global_var.inDesert)
				{
					if (!heavyBikeTurns.frontFence)
					{
						raceSound.SetActive(false);
						desertSound.SetActive(true);
					}
					else
					{
						reverseSound.SetActive(true);
						desertSound.SetActive(false);
						raceSound.SetActive(false);
						
					}
				}
				else
				{
					raceSound.SetActive(true);
					desertSound.SetActive(false);
					raceSound.audio.pitch=1.2f;
				}
				
				// Plays race again, except while the fence brake above runs, so that its clip
				// and sound play out.
				if(!global_var.brakeOnce)
				{
					player.animation.Play(race.name,PlayMode.StopAll);
					audio.Pause();
				}
				reverseSound.SetActive(false);
				backlight.SetActive(false);
			}
			else
			{
				player.animation.Play(reverse.name,PlayMode.StopAll);
				backlight.SetActive(true);
				raceSound.SetActive(false);
				desertSound.SetActive(false);
				reverseSound.SetActive(true);
			}
			// Re-applies the sound choice because the forward branch switches reverseSound off
			// after choosing it; at a fence in the desert this turns reverseSound back on.
			if (!player.root.GetComponent<heavyBikeTurns>().brake)
			{
				if (global_var.inDesert)
				{
					if (!heavyBikeTurns.frontFence)
					{
						desertSound.SetActive(true);
						raceSound.SetActive(false);
						reverseSound.SetActive(false);
					}
					else
					{
						desertSound.SetActive(false);
						raceSound.SetActive(false);
						reverseSound.SetActive(true);
					}
				}
				else
				{
					desertSound.SetActive(false);
					raceSound.SetActive(true);
					desertSound.SetActive(false);
				}
			}
			
		}
		if (startGame && !isdead)
		{						
			if (leftPunchbool)
			{
				// Each swing costs one stamina and one MAX_HEALTH; at zero the purchase prompt
				// shows instead, and any pending purchasing call is cancelled.
				if (staminaBarCounter>0)
				{	
					staminaBarCounter--;
					timeAttackGraphics.MAX_HEALTH--;
					
					isAttacking=true;
					audio.PlayOneShot(kickSound);
					audio.PlayOneShot(grunt);
					player.animation.Play(punch.name,PlayMode.StopAll);
					// punchOn runs after one second and ends isAttacking, so the race clip and
					// sounds resume.
					Invoke("punchOn",1f);
				}
				else if (staminaBarCounter==0)
				{
					showPurchase=true;
					CancelInvoke("purchasing");
					
				}
				leftPunchbool=false;
			}
			
			
			if (leftAttackbool)
			{
				
				if (staminaBarCounter>0)
				{
					staminaBarCounter--;
					timeAttackGraphics.MAX_HEALTH--;
					isAttacking=true;
					audio.PlayOneShot(kickSound);
					audio.PlayOneShot(grunt);
					player.animation.Play(kick.name,PlayMode.StopAll);
					Invoke("attackOn",1f);
				}
				
				else if (staminaBarCounter==0)
				{
					showPurchase=true;
					CancelInvoke("purchasing");
				}
				
				leftAttackbool=false;
				
			}
		}
	}
	
	void punchOn()
	{
		isAttacking=false;
		punchOnce=true;
	}
	
	void attackOn()
	{
		isAttacking=false;
		attackOnce=true;
	}
	bool showPurchase;
	void purchasing()
	{
		showPurchase=false;
	}
	bool showStatus;
	/// <summary>
	/// insufficientCash starts false, so the buy prompt shows when stamina first reaches zero,
	/// before the strip is ever touched.
	/// </summary>
	bool insufficientCash;
	
	void disableInsufficient()
	{
		showStatus=false;	
	}
	
	void OnGUI()
	{		
		if(startGame && !isdead && timeAttackGraphics.gameMode=="Idle")
		{
			if (staminaBarCounter==0)
			{
				if (insufficientCash && showStatus)	
				{
					// Each GUI pass schedules another disableInsufficient, so the notice hides
					// about a second after it first appears.
					GUI.DrawTexture( new Rect(Screen.width*0.08f,
					                          Screen.height*0.28f,Screen.width*0.1f,Screen.width*0.1f*123/301),notEnoughCash);	
					Invoke("disableInsufficient",1f);		
				}
				else if(!insufficientCash)
				{
					GUI.DrawTexture(new Rect(Screen.width*0.08f,
					                         Screen.height*0.28f,Screen.width*0.1f,Screen.width*0.1f*124/353),buyIt);
				}
				if (showPurchase)
				{
					// The purchase prompt is 30% of the width and centred: x = (w − 0.3w)/2 =
					// 0.35w, which is 448 pixels on a 1280-wide screen.
					GUI.DrawTexture( new Rect((Screen.width-Screen.width*0.3f)/2f,Screen.height*0.25f,
					                          Screen.width*0.3f,Screen.width*0.3f*94/512),purchase);
					Invoke("purchasing",1f);
				}
			}
			if (GUI.Button(rightPunchRect,string.Empty,punchstyle))
			{
				if (Application.isEditor)
				{
					leftPunchbool=true;
				}
			}
			if (GUI.Button(rightKickRect,string.Empty,kickstyle))
			{
				if (Application.isEditor)
				{
					leftAttackbool=true;
				}
			}
		}
	}
	
	void shadowsOff()
	{
		shadow.gameObject.SetActive(false);
	}
	
	void gameover()
	{
		timeAttackGraphics.gameMode="GameOver";	
		audio.enabled=false;
		raceSound.audio.enabled=false;
		desertSound.audio.enabled=false;
		
	}
	
	public void playerdeath()
	{
		// Callers set isdead first, so collideOnce alone keeps the death sequence to one run.
		if (collideOnce)
		{
			
			if (audioplayOnce)
			{
				audio.PlayOneShot(deathSound);
				audioplayOnce=false;
			}
			shadowsOff();
			player.root.rigidbody.velocity=Vector3.zero;
			player.root.rigidbody.angularVelocity=Vector3.zero;

			player.animation.Play(death.name,PlayMode.StopAll);
			// The ragdoll spawns 1 unit above the rider, is turned and textured like the rider,
			// then moved 2.5 units above and 1 unit ahead of the player while keeping its x.
			ragdoll=(Transform) Instantiate(ragdollprefab,player.transform.position+new Vector3(0,1,0)
			                                ,Quaternion.identity);
			ragdoll.Rotate(270,90,0);
			ragdoll_rigid=ragdoll.FindChild("Bip01").transform;
			ragdoll.FindChild("biker_fat-01").transform.renderer.material.mainTexture=Resources.Load(biker) as Texture ;
			ragdoll.active=true;
			ragdoll.transform.position=new Vector3(ragdoll.position.x,player.position.y+2.5f,player.position.z+1f);
			// The camera follows the ragdoll's Bip01 bone, which is launched forward at 40 units
			// per second with an extra push.
			GameObject.Find("Main Camera").GetComponent<MotorCamera>().target=ragdoll_rigid;
			ragdoll_rigid.rigidbody.velocity=new Vector3(0,0,40);
			ragdoll_rigid.rigidbody.AddForce(new Vector3(0,0,40),ForceMode.Force);
			
			player.FindChild("biker_fat-01").gameObject.SetActive(false);
			
			// Game time runs at half speed, so the 3 s gameover delay lasts about 6 real seconds.
			Time.timeScale=0.5f;
			Invoke("gameover",3);
			isdead=true;
			raceSound.SetActive(false);
			desertSound.SetActive(false);
			reverseSound.SetActive(false);
		}
		collideOnce=false;
	}
}
