using UnityEngine;

/// <summary>
/// The fat rider's controller in endlessMode: punch and kick cost stamina, a car, barrel or armed
/// gangster costs a chance, and the last chance ends the run. Score starts from the saved cash.
/// </summary>
public class endlessmodeControl : touchControls {

	public static bool startGame;
	public static bool isdead;
	public static bool emptyStamina;
	public static int score;
	public static int staminaBarCounter;
	public static float distance;
	public static float triggerDistance;
	public static int cash;
	public static bool timeover;
	public static bool levelClear;
	public static bool scoreOnce;
	public static bool soundOnce;

	public bool crash;
	public bool isAttacking;
	public bool boostbool;
	public bool continueGame;
	public Transform timefinish;

	public AnimationClip race;
	public AnimationClip punch;
	public AnimationClip kick;
	public AnimationClip survive;
	public AnimationClip death;

	public Transform ragdollprefab;

	private endlessmodeGraphics script;
	int levels;

	bool collideOnce;

	void Start () {
		startGame=false;
		isdead=false;
		timeover=false;
		levelClear=false;
		emptyStamina=false;
		crash=false;
		isAttacking=false;
		scoreOnce=true;
		soundOnce=true;
		collideOnce=true;
		// A negative distance left from the last run would count a checkpoint at load.
		distance=0;
		triggerDistance=0;
		levels=PlayerPrefs.GetInt("levels");
		script=GameObject.Find("graphics").GetComponent<endlessmodeGraphics>();

		// Every exit saves score as cash, so score starts from the saved cash.
		cash=PlayerPrefs.GetInt("cash");
		score=PlayerPrefs.GetInt("cash");

		setTouches();
	}

	void FixedUpdate () {
		if(startGame && !isdead)
		{
			// levels 0 counts up from the start of the track, levels 1 counts down to the marker.
			if(levels==0)
			{
				distance=1016+transform.position.z;
				triggerDistance=timefinish.position.z-transform.position.z;
			}
			else if(levels==1)
			{
				distance=timefinish.position.z-transform.position.z;
			}

			if(!Application.isEditor)
			{
				if(readTouches())
				{
					emptyStamina=true;
				}
			}
		}
	}

	void Update () {
		if(staminaBarCounter==0)
		{
			script.staminaBar=blink();
		}

		// The gates leave trackEndless's brake and stunt clips and the crash clips playing.
		if(startGame && !isdead && !crash && !isAttacking && !timeover && !levelClear)
		{
			animation.Play(race.name,PlayMode.StopAll);
		}

		if(startGame && !isdead)
		{
			if(leftPunchbool)
			{
				if(!crash && !timeover && !levelClear && staminaBarCounter>0)
				{
					staminaBarCounter--;
					endlessmodeGraphics.MAX_HEALTH--;
					isAttacking=true;
					animation.Play(punch.name,PlayMode.StopAll);
					Invoke("punchOn",1f);
				}
				leftPunchbool=false;
			}
			if(leftAttackbool)
			{
				if(!crash && !timeover && !levelClear && staminaBarCounter>0)
				{
					staminaBarCounter--;
					endlessmodeGraphics.MAX_HEALTH--;
					isAttacking=true;
					animation.Play(kick.name,PlayMode.StopAll);
					Invoke("attackOn",1f);
				}
				leftAttackbool=false;
			}
		}
	}

	void punchOn()
	{
		isAttacking=false;
		scoreOnce=true;
		soundOnce=true;
		scoreOnAttack.opponentCrashedonce=true;
		punchOnce=true;
	}

	void attackOn()
	{
		isAttacking=false;
		scoreOnce=true;
		soundOnce=true;
		scoreOnAttack.opponentCrashedonce=true;
		attackOnce=true;
	}

	void OnGUI()
	{
		if(startGame && !isdead && endlessmodeGraphics.gameMode=="Idle")
		{
			attackButtons();
		}
	}

	/// <summary>
	/// Cars, barrels, hurdles and gangsters turned 70 or more (armed walkers, bike gangsters) are
	/// crashes; gangsterControl knocks the others down.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if(startGame && !isdead && !crash && !timeover && !levelClear)
		{
			Transform r=col.transform.root;
			if(r.name.Contains("Car") || r.name.Contains("barrel") || r.tag.Equals("hurdles")
			   || ((r.name.Contains("walking") || r.name.Contains("gangster")) && r.localEulerAngles.y>=70f))
			{
				crash=true;
				script.chances--;
				if(script.chances<=0)
				{
					playerDeath();
				}
				else
				{
					animation.Play(survive.name,PlayMode.StopAll);
					Invoke("recover",survive.length);
				}
			}
		}
	}

	void recover()
	{
		if(!isdead)
		{
			crash=false;
		}
	}

	void playerDeath()
	{
		if(collideOnce)
		{
			crash=true;
			isdead=true;
			animation.Play(death.name,PlayMode.StopAll);
			Transform ragdoll=Instantiate(ragdollprefab,transform.position+new Vector3(0,1,0),Quaternion.identity) as Transform;
			Transform ragdoll_rigid=ragdoll.FindChild("Bip01").transform;
			GameObject.Find("Main Camera").GetComponent<MotorCamera>().target=ragdoll_rigid;
			ragdoll_rigid.rigidbody.velocity=new Vector3(0,0,40);
			transform.FindChild("biker_fat-01").gameObject.SetActive(false);
			// Half speed, so the game over comes about 6 real seconds later.
			Time.timeScale=0.5f;
			Invoke("gameover",3);
			collideOnce=false;
		}
	}

	void gameover()
	{
		endlessmodeGraphics.gameMode="GameOver";
	}
}
