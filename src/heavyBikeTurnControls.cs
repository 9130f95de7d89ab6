/*
 * Drives the rider in the turn levels: touch controls, stamina-paid punches and kicks, animation
 * and engine sounds, time running out, and the death ragdoll. Start loads saved cash, skins and
 * the stamina cap for the chosen bike. FixedUpdate turns touches into the brake state on
 * heavyBikeTurns and into punch or kick requests. Update spends stamina on those requests and
 * picks clips and sounds from the brake, fence and desert flags. Many fields are static and shared
 * with timeAttackGraphics, heavyBikeTurns and handleArrow.
 */
using UnityEngine;
using System;

public class heavyBikeTurnControls : MonoBehaviour {

	Transform ragdoll;
	Transform ragdoll_rigid;
	public Transform timefinish;
	private bool hover=true;
	/// <summary>
	/// Counts down only while stamina is empty. Each time it falls to 1.5, hover flips and the
	/// timer goes back to 2, so the bar swaps between green and red every half second.
	/// </summary>
	float myTimer=2;

	public Transform ragdollprefab;

	public GameObject backlight;

	public Texture purchase;
	public Texture notEnoughCash;
	public Texture buyIt;

	public Transform shadow;

	public static AudioSource audioSource;	
	public static bool playAnimationOnce;
	public static bool lifeEnd;
	public static bool hitOnce;

	public Transform scorePopup;

	public static int cash;
	public static int score;
	
	public Transform player;
	public static float speed;

	public static float triggerDistance;
	public static bool scoreOnce;
	
	public static float distance;
	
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
	private Rect rightKickBtnRect;
	private Rect staminaRect;
	private Rect brakeRect;
	
	private bool audioplayOnce;
	
	private bool attackOnce;
	private bool leftPunchbool;
	private bool leftAttackbool;
	private bool punchOnce;
	
	public AudioClip deathSound;
	public AudioClip kickSound;
	public AudioClip hitgrunt;
	public AudioClip grunt;
	public static bool isdead;
	public static bool startGame;
	
	public GUIStyle punchstyle;
	public GUIStyle kickstyle;
	
	public bool isAttacking;
	
	private timeAttackGraphics script;
	
	int levels;
	public static bool timeover;
	bool countonce;
	public bool staminaBarCollision;
	public static int staminaBarCounter;
	public static bool emptyStamina;
	bool collideOnce;
	
	bool playBrakeOnce;
	
	public Transform hand;
	public Transform leg;
	
	string biker;
	string bike;
	
	bool brakeOnce;

	public static bool makestaminaempty;
	
	/// <summary>
	/// Invoked 1.5 s after Start. With SoundOff at 0, which is also the value for an unsaved key,
	/// it plays this object's audio and enables the three engine sources; otherwise it pauses and
	/// disables them all.
	/// </summary>
	void soundOn()
	{
		if(PlayerPrefs.GetInt("SoundOff")==0)
		{
		
			audioSource=(AudioSource)GetComponent(typeof(AudioSource));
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
		playAnimationOnce=true;
		script=GameObject.Find("graphics").GetComponent<timeAttackGraphics>();
		staminaBarCollision=false;
		countonce=true;
		levels=PlayerPrefs.GetInt("levels");
		timeover=false;
		lifeEnd=false;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		startGame=false;
		isAttacking=false;
		isdead=false;
		attackOnce=true;
		punchOnce=true;
		hitOnce=true;
		
		score=0;
		cash=0;
		
		// GUI rects have a top-left origin. On a 1280 by 720 screen, the stamina zone is about 99
		// px wide at the left edge. The brake zone spans x 269 to 1011 and y 72 to 720. The kick
		// and punch squares are 179 px in the bottom corners, with their height also taken from
		// Screen.width.
		staminaRect=new Rect(0,Screen.height*0.2f,Screen.width*0.8f*45/464,Screen.height*0.5f);
		brakeRect=new Rect(Screen.width*0.21f,Screen.height*0.1f,Screen.width*0.58f,Screen.height*0.9f);
		
		cash=PlayerPrefs.GetInt("cash");
		score=PlayerPrefs.GetInt("cash");
		speed=1000;
		audioplayOnce=true;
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
		player.animation.Play("idle",PlayMode.StopAll);
		Invoke("soundOn",1.5f);
		
		biker=PlayerPrefs.GetString("bikerMesh");
		bike=PlayerPrefs.GetString("bikeMesh");
		
		player.FindChild("biker-v3").transform.renderer.material.mainTexture=Resources.Load(biker) as Texture ;
		player.FindChild("bike_crb").transform.renderer.material.mainTexture=Resources.Load(bike) as Texture ;
		
		player.animation[punch.name].speed=2;
		player.animation[kick.name].speed=2;
		// Any bikeCount other than 2, 4, 9 or 10 leaves staminaBarCounter and the
		// timeAttackGraphics limits as they were, and static fields keep their values across scene
		// loads.
		if(bikeSelection.bikeCount==2)
		{
			timeAttackGraphics.MAX_HEALTH=18;
			timeAttackGraphics.INITIAL_HEALTH=18;
			staminaBarCounter=18;
		}
		else if(bikeSelection.bikeCount==4)
		{
			timeAttackGraphics.MAX_HEALTH=21;
			timeAttackGraphics.INITIAL_HEALTH=21;
			staminaBarCounter=21;
		}
		else if(bikeSelection.bikeCount==9)
		{
			timeAttackGraphics.MAX_HEALTH=24;
			timeAttackGraphics.INITIAL_HEALTH=24;
			staminaBarCounter=24;
		}
		else if(bikeSelection.bikeCount==10)
		{
			timeAttackGraphics.MAX_HEALTH=30;
			timeAttackGraphics.INITIAL_HEALTH=30;
			staminaBarCounter=30;
		}
	}
	
	void FixedUpdate () {
		
		if(levels==0)
		{
			if(startGame && !isdead)
			{
				// With levels 0, distance is progress from z of -1016 (z of -916 gives 100), and
				// triggerDistance is what remains to timefinish. With levels 1, distance is what
				// remains. Both stop updating before startGame and after death.
				distance=1016+player.position.z;
				triggerDistance=timefinish.position.z-player.position.z;
			}
		}
		else if(levels==1)
		{
			if(startGame && !isdead )
			distance=timefinish.position.z-player.position.z;
		}
		// In the editor, touches are not read and startGame is not copied from handleArrow.start;
		// the OnGUI buttons raise the requests instead.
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
				bool brakeHeld=false;
				for(int i=0;i<Input.touchCount;i++)
				{
					Touch tap =Input.GetTouch(i);
					
					if (tap.phase!=TouchPhase.Ended && tap.phase!=TouchPhase.Canceled)
					{
						// Touch y counts from the bottom of the screen, so it is flipped to test
						// against the top-origin GUI rects.
						Vector2 pos=new Vector2(tap.position.x,Screen.height-tap.position.y);
						// brakeHeld is collected across all touches. reverse stays set while any
						// finger is in the zone, and playBrakeOnce limits the brake sound to one
						// per hold.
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
							// The pressed square grows to 0.16 of the screen width. A request is
							// queued at most once until setter runs 1 s later, and setter re-arms
							// both punch and kick.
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
						if(staminaRect.Contains(pos))
						{
							// score was loaded from the cash preference in Start. A tap on this
							// zone hides the purchase prompt and records whether score reaches
							// 1000; below 1000 it also raises showStatus so OnGUI shows
							// notEnoughCash.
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
						// A lifted or cancelled touch resets the button sizes and clears any
						// queued attack.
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
	
	void brakeSet()
	{
		global_var.brakeOnce=false;
	}
	
	void Update()
	{
		
		
		// Each flagged collision refills at most one point, capped at INITIAL_HEALTH. With 17 of
		// 18, the counter and MAX_HEALTH rise to 18; with 18, nothing changes. The flag is cleared
		// either way.
		if (staminaBarCollision)
		{
			if (staminaBarCounter<timeAttackGraphics.INITIAL_HEALTH)
			{
				staminaBarCounter++;
				timeAttackGraphics.MAX_HEALTH++;
			}
			staminaBarCollision=false;
		}
	
		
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
		
		// Checked every frame, but brakeOnce lets the brake clip start only once, and gameover
		// follows after the clip's length.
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
		
		// isAttacking stays true from a punch or kick until punchOn or attackOn runs 1 s later, so
		// the attack clip is not overwritten by race here.
		if (!isAttacking && startGame && !isdead && !timeover)
		{
			if (!player.root.GetComponent<heavyBikeTurns>().brake)
			{
				if (!heavyBikeTurns.frontFence)
				{
					player.animation.Play(race.name,PlayMode.StopAll);
					hand.rigidbody.isKinematic=false;
					hand.rigidbody.detectCollisions=true;
					leg.rigidbody.isKinematic=false;
					leg.rigidbody.detectCollisions=true;
				}
				else if(global_var.brakeOnce && !IsInvoking("brakeSet"))
				{
					// At a front fence, the hand and leg rigidbodies become kinematic without
					// collisions while the brake clip plays. brakeSet clears global_var.brakeOnce
					// after the clip, and IsInvoking stops a second brake from starting while one
					// is pending.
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
			// This runs after reverseSound was switched off above, so in the desert at a front
			// fence the reverse sound ends the frame on; otherwise the desert or race sound stays
			// on.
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
			// A request spends one point from both staminaBarCounter and MAX_HEALTH, and is
			// cleared whether or not it was used. At 0 stamina it shows the purchase prompt
			// instead, and CancelInvoke drops a pending purchasing call so an older timer does not
			// hide the prompt.
			if (leftPunchbool)
			{
				if (staminaBarCounter>0)
				{	
					staminaBarCounter--;
					timeAttackGraphics.MAX_HEALTH--;
					
					isAttacking=true;
					audio.PlayOneShot(kickSound);
					audio.PlayOneShot(grunt);
					player.animation.Play(punch.name,PlayMode.StopAll);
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
	
	/// <summary>
	/// Sets the shared once-flags back to true and clears isAttacking, so Update's race block runs
	/// again; attackOn does the same for kicks.
	/// </summary>
	void punchOn()
	{
		scoreOnce=true;
		hitOnce=true;
		isAttacking=false;
		punchOnce=true;
		scoreOnAttack.opponentCrashedonce=true;
		playAnimationOnce=true;
	}
	
	void attackOn()
	{
		scoreOnce=true;
		hitOnce=true;
		isAttacking=false;
		scoreOnAttack.opponentCrashedonce=true;
		attackOnce=true;
		playAnimationOnce=true;
	}
	bool showPurchase;
	void purchasing()
	{
		showPurchase=false;
	}
	bool showStatus;
	bool insufficientCash;
	
	void disableInsufficient()
	{
		showStatus=false;	
	}
	
	bool playOnce;
	
	void OnGUI()
	{		
		// Heights multiplied by 123/301, 124/353 and 94/512 keep each texture at that
		// width-to-height ratio.
		if(startGame && !isdead && timeAttackGraphics.gameMode=="Idle")
		{
			if (staminaBarCounter==0)
			{
				if (insufficientCash && showStatus)	
				{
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
				isAttacking=true;
				}
			}
		}
	}
	
	
	void shadowsOn()
	{
		shadow.gameObject.SetActive(true);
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
	
	/// <summary>
	/// collideOnce lets the body run only on the first call. The ragdoll is moved 2.5 units up and
	/// 1 unit ahead of the player, takes the biker skin and the camera's target, and is launched
	/// along z at 40.
	/// </summary>
	public void playerDeath()
	{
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
			ragdoll=(Transform) Instantiate(ragdollprefab,player.transform.position+new Vector3(0,1,0)
			                                ,Quaternion.identity);
			ragdoll.Rotate(270,90,0);
			ragdoll_rigid=ragdoll.FindChild("Bip01").transform;
			ragdoll.FindChild("biker-v3").transform.renderer.material.mainTexture=Resources.Load(biker) as Texture ;
			ragdoll.active=true;
			ragdoll.transform.position=new Vector3(ragdoll.position.x,player.position.y+2.5f,player.position.z+1f);
			GameObject.Find("Main Camera").GetComponent<MotorCamera>().target=ragdoll_rigid;
			GameObject.Find("Main Camera").GetComponent<MotorCamera>().target=ragdoll_rigid;
			ragdoll_rigid.rigidbody.velocity=new Vector3(0,0,40);
			ragdoll_rigid.rigidbody.AddForce(new Vector3(0,0,40),ForceMode.Force);
			
			player.FindChild("biker-v3").gameObject.SetActive(false);
			
			// Invoke uses scaled time, so at timeScale 0.5 gameover comes 3 game seconds, about 6
			// real seconds, later.
			Time.timeScale=0.5f;
			Invoke("gameover",3);
			isdead=true;
			lifeEnd=true;
			raceSound.SetActive(false);
			desertSound.SetActive(false);
			reverseSound.SetActive(false);
		}
		collideOnce=false;
	}
}
