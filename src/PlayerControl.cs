using UnityEngine;

/// <summary>
/// The fat rider's controller in the knockout race ("sceneNewEnv"): touches, attacks, stamina blink,
/// the barrel and car crashes, distance and the finish at "lapComplete".
/// </summary>
public class PlayerControl : touchControls {

	public static bool startGame;
	public static bool isdead;
	public static bool emptyStamina;
	public static bool carCrash;
	public static bool lost;
	public static int score;
	public static int staminaBarCounter;
	public static float distance;
	public static bool scoreOnce;
	public static bool soundOnce;

	public bool crash;
	public bool lapCompletebool;
	public bool boostbool;
	public bool isAttacking;

	public AnimationClip race;
	public AnimationClip punch;
	public AnimationClip kick;
	public AnimationClip survive;
	public AnimationClip death;

	private graphicsStyle script;
	private Transform lapMark;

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
		scoreOnce=true;
		soundOnce=true;
		distance=0;
		// Every exit of the HUD banks score as "cash", so the race starts from it.
		score=PlayerPrefs.GetInt("cash");
		script=GameObject.Find("graphics").GetComponent<graphicsStyle>();
		lapMark=GameObject.Find("lapComplete").transform;

		setTouches();
	}

	void FixedUpdate () {

		if(startGame && !isdead)
		{
			// 1016 is the offset added to z so distance counts up from the start of the track.
			distance=1016+transform.position.z;

			if(!lapCompletebool && transform.position.z>=lapMark.position.z)
			{
				lapCompletebool=true;
				// positionss stops counting once lapCompletebool is set, so this place is final.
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

		if(!Application.isEditor && startGame && !isdead && !crash && !lapCompletebool)
		{
			if(readTouches())
			{
				emptyStamina=true;
			}
		}
	}

	void Update () {

		if(staminaBarCounter==0)
		{
			script.staminaBar=blink();
		}

		// knockoutMovement's wave clip keeps race from replacing it while it plays.
		if(startGame && !isdead && !crash && !isAttacking && !GetComponent<knockoutMovement>().playingAnim)
		{
			animation.Play(race.name,PlayMode.StopAll);
		}

		if(leftPunchbool)
		{
			// Each attack uses one stamina point; with none left, or while crashed or past the
			// finish, the request is dropped.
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
		soundOnce=true;
		scoreOnce=true;
		punchOnce=true;
		scoreOnAttack.opponentCrashedonce=true;
	}

	void attackOn()
	{
		isAttacking=false;
		soundOnce=true;
		scoreOnce=true;
		attackOnce=true;
		scoreOnAttack.opponentCrashedonce=true;
	}

	void OnGUI()
	{
		if(startGame && !isdead && !crash && !lapCompletebool && graphicsStyle.gameMode=="Idle")
		{
			attackButtons();
		}
	}

	void OnCollisionEnter(Collision col)
	{
		if(startGame && !isdead && !crash && !lapCompletebool)
		{
			// Only a traffic car kills; a barrel throws the rider, who gets up again.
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

	/// <summary>
	/// The rider falls and gets up after the survive clip; knockoutMovement regroups the rivals
	/// around him meanwhile.
	/// </summary>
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
		// The rear rivals jump the rest of the way to their targets.
		knockoutMovement.skip=true;
		knockoutMovement.rightskip=true;
	}

	void levelComplete()
	{
		graphicsStyle.gameMode="LevelComplete";
	}
}
