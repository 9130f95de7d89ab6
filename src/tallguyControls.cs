using UnityEngine;

/// <summary>
/// The tall rider's controller in the knockout race: punch and kick touches, stamina, the finish
/// line and crashes. translate moves and steers the bike.
/// </summary>
public class tallguyControls : MonoBehaviour {

	public static bool startGame;
	public static bool isdead;
	public static bool lapCompletebool;
	public static int staminaBarCounter;
	public static bool emptyStamina;
	public static int score;
	public static float distance;
	public static bool carCrash;
	public static bool lost;

	public static bool hitOnce;
	public static bool scoreOnce;
	public static bool playAnimationOnce;

	public bool crash;
	public bool isAttacking;

	public AnimationClip race;
	public AnimationClip punch;
	public AnimationClip kick;
	public AnimationClip survive;
	public AnimationClip death;

	public GUIStyle punchstyle;
	public GUIStyle kickstyle;

	private graphicsStyle script;
	private Transform lapMark;

	private Rect rightPunchRect;
	private Rect rightKickRect;
	private Rect staminaRect;

	private bool punchOnce;
	private bool attackOnce;
	private bool leftPunchbool;
	private bool leftAttackbool;

	private bool hover=true;
	float myTimer=2;

	// Use this for initialization
	void Start () {

		startGame=false;
		isdead=false;
		lapCompletebool=false;
		emptyStamina=false;
		carCrash=false;
		lost=false;
		crash=false;
		isAttacking=false;

		hitOnce=true;
		scoreOnce=true;
		playAnimationOnce=true;
		punchOnce=true;
		attackOnce=true;

		distance=0;
		// graphicsStyle banks score into "cash" on every exit.
		score=PlayerPrefs.GetInt("cash");

		script=GameObject.Find("graphics").GetComponent<graphicsStyle>();
		lapMark=GameObject.Find("lapComplete").transform;

		staminaRect=new Rect(0,Screen.height*0.2f,Screen.width*0.8f*45/464,Screen.height*0.5f);
		rightKickRect=new Rect(Screen.width-Screen.width*0.14f,
		                       Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
		rightPunchRect=new Rect(Screen.width*0f,Screen.height-Screen.width*0.14f,
		                        Screen.width*0.14f,Screen.width*0.14f);
	}

	void FixedUpdate () {

		if(startGame && !isdead)
		{
			// 1016 is the offset added to z so distance counts up from the start of the track.
			distance=1016+transform.position.z;

			if(!lapCompletebool && transform.position.z>=lapMark.position.z)
			{
				lapCompletebool=true;
				// positioningText keeps this place once the lap is complete.
				int place=GetComponent<Common>().position;
				if(place<script.totalOpp)
				{
					Invoke("levelComplete",2f);
				}
				else
				{
					lost=true;
					isdead=true;
				}
			}
		}

		if(!Application.isEditor)
		{
			if(startGame && !isdead && !crash && !lapCompletebool)
			{
				for(int i=0;i<Input.touchCount;i++)
				{
					Touch tap=Input.GetTouch(i);

					if(tap.phase!=TouchPhase.Ended && tap.phase!=TouchPhase.Canceled)
					{
						// Touch y starts at the bottom and GUI Rect y at the top.
						Vector2 pos=new Vector2(tap.position.x,Screen.height-tap.position.y);
						if(rightPunchRect.Contains(pos))
						{
							if(punchOnce)
							{
								leftPunchbool=true;
								punchOnce=false;
								Invoke("setter",1f);
							}
						}
						if(staminaRect.Contains(pos))
						{
							emptyStamina=true;
						}
						if(rightKickRect.Contains(pos))
						{
							if(attackOnce)
							{
								leftAttackbool=true;
								attackOnce=false;
								Invoke("setter",1f);
							}
						}
					}
					else
					{
						leftPunchbool=false;
						leftAttackbool=false;
					}
				}
			}
		}
	}

	void setter()
	{
		attackOnce=true;
		punchOnce=true;
	}

	/// <summary>
	/// Toggles the stamina bar colour, making the empty bar blink.
	/// </summary>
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

	void Update () {

		if(staminaBarCounter==0)
		{
			myTimer-=Time.deltaTime;
			if(myTimer<=1.5f)
			{
				reset1();
				myTimer=2;
			}
			if(hover)
				script.staminaBar=Resources.Load<Texture2D>("staminabr-Green_BG");
			else
				script.staminaBar=Resources.Load<Texture2D>("staminabr-red_BG");
		}

		if(startGame && !isdead && !crash && !isAttacking && !GetComponent<knockoutMovement>().playingAnim)
		{
			animation.Play(race.name,PlayMode.StopAll);
		}

		if(leftPunchbool)
		{
			if(startGame && !isdead && !crash && !lapCompletebool && staminaBarCounter>0)
			{
				staminaBarCounter--;
				graphicsStyle.MAX_HEALTH--;
				isAttacking=true;
				animation.Play(punch.name,PlayMode.StopAll);
				Invoke("punchOn",1f);
			}
			leftPunchbool=false;
		}

		if(leftAttackbool)
		{
			if(startGame && !isdead && !crash && !lapCompletebool && staminaBarCounter>0)
			{
				staminaBarCounter--;
				graphicsStyle.MAX_HEALTH--;
				isAttacking=true;
				animation.Play(kick.name,PlayMode.StopAll);
				Invoke("attackOn",1f);
			}
			leftAttackbool=false;
		}
	}

	void punchOn()
	{
		isAttacking=false;
		hitOnce=true;
		scoreOnce=true;
		playAnimationOnce=true;
		punchOnce=true;
		global::score.opponentCrashedonce=true;
	}

	void attackOn()
	{
		isAttacking=false;
		hitOnce=true;
		scoreOnce=true;
		playAnimationOnce=true;
		attackOnce=true;
		global::score.opponentCrashedonce=true;
	}

	void OnGUI()
	{
		if(startGame && !isdead && !crash && !lapCompletebool && graphicsStyle.gameMode=="Idle")
		{
			if(GUI.Button(rightPunchRect,string.Empty,punchstyle))
			{
				if(Application.isEditor)
				{
					leftPunchbool=true;
				}
			}
			if(GUI.Button(rightKickRect,string.Empty,kickstyle))
			{
				if(Application.isEditor)
				{
					leftAttackbool=true;
				}
			}
		}
	}

	void OnCollisionEnter(Collision col)
	{
		if(startGame && !isdead && !crash && !lapCompletebool)
		{
			// Only a traffic car kills; a barrel knocks the rider down for the survive clip.
			if(col.transform.root.name.Contains("Car"))
			{
				isdead=true;
				carCrash=true;
				animation.Play(death.name,PlayMode.StopAll);
			}
			else if(col.transform.root.name.Contains("barrel"))
			{
				crashed();
			}
		}
	}

	void crashed()
	{
		crash=true;
		animation.Play(survive.name,PlayMode.StopAll);
		knockoutMovement.playerCrashed=true;
		knockoutMovement.rightplayerCrashed=true;
		Invoke("recover",survive.length);
	}

	void recover()
	{
		crash=false;
		knockoutMovement.skip=true;
		knockoutMovement.rightskip=true;
	}

	void levelComplete()
	{
		graphicsStyle.gameMode="LevelComplete";
	}
}
