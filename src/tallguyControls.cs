/*
 * Start resets the shared race flags, loads score from the cash key, finds the graphics and
 * lapComplete objects and builds the touch zones. FixedUpdate tracks distance and, when the rider
 * first reaches the lap mark's z, either schedules levelComplete two seconds later or ends the run
 * as lost. Update turns punch and kick requests from touches or editor buttons into attacks, each
 * costing one stamina, and punchOn or attackOn re-arms the hit flags a second later. A car
 * collision kills the rider; a barrel sets the knockoutMovement crash flags, and when the survive
 * clip ends recover clears crash and sets their skip flags.
 */
using UnityEngine;

/// <summary>
/// The tall rider's controller in the knockout race: punch and kick touches, stamina, the finish
/// line and crashes. translate moves and steers the bike.
/// </summary>
public class tallguyControls : touchControls {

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

		hitOnce=true;
		scoreOnce=true;
		playAnimationOnce=true;

		distance=0;
		// graphicsStyle banks score into "cash" on every exit.
		score=PlayerPrefs.GetInt("cash");

		script=GameObject.Find("graphics").GetComponent<graphicsStyle>();
		lapMark=GameObject.Find("lapComplete").transform;

		setTouches();
	}

	void FixedUpdate () {

		if(startGame && !isdead)
		{
			// distance is z offset by 1016, so z = -500 gives 516; it stops updating once the
			// rider is dead.
			distance=1016+transform.position.z;

			if(!lapCompletebool && transform.position.z>=lapMark.position.z)
			{
				lapCompletebool=true;
				// positioningText keeps this place once the lap is complete.
				int place=GetComponent<Common>().position;
				// This runs once per race because lapCompletebool latches; with totalOpp 3, place
				// 2 schedules levelComplete and place 3 or more loses.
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

		// Touch zones are read only on a device; in the editor the OnGUI buttons set the same
		// requests.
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

		if(startGame && !isdead && !crash && !isAttacking && !GetComponent<knockoutMovement>().playingAnim)
		{
			animation.Play(race.name,PlayMode.StopAll);
		}

		if(leftPunchbool)
		{
			// A request made with no stamina, or while crashed, is dropped, since the flag is
			// cleared below either way.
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

	/// <summary>
	/// Ends the attack so Update replays race, and re-arms the per-swing hit, score, animation and
	/// punch flags.
	/// </summary>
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
			attackButtons();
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
		// recover runs when the survive clip ends, so the clip's length sets how long the rider
		// stays down.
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
