using UnityEngine;

/// <summary>
/// The tall rider's controller in the endless run and the time trial: attacks, stamina, crashes and
/// death. Movement and steering are translate's.
/// </summary>
public class endlessTallguyControl : touchControls {

	public Transform timefinish;

	public Transform ragdollprefab;

	public static bool playAnimationOnce;
	public static bool scoreOnce;

	public static int cash;
	public static int score;

	public static float triggerDistance;
	public static float distance;

	public AnimationClip race;
	public AnimationClip punch;
	public AnimationClip kick;
	public AnimationClip survive;
	public AnimationClip death;

	public static bool isdead;
	public static bool startGame;
	public static bool timeover;
	public static bool levelClear;
	public static int staminaBarCounter;
	public static bool emptyStamina;

	public bool isAttacking;
	public bool crash;
	public bool boostbool;
	public bool continueGame;

	private endlessmodeGraphics script;

	int levels;
	bool collideOnce;

	// Use this for initialization
	void Start () {
		// Statics outlive a scene load, so each run starts from a clean state. staminaBarCounter is
		// set by translate's Start and timefinish by trackEndless's Start.
		startGame=false;
		isdead=false;
		timeover=false;
		levelClear=false;
		emptyStamina=false;
		crash=false;
		isAttacking=false;
		scoreOnce=true;
		playAnimationOnce=true;
		collideOnce=true;
		distance=0;
		triggerDistance=0;
		levels=PlayerPrefs.GetInt("levels");
		script=GameObject.Find("graphics").GetComponent<endlessmodeGraphics>();

		// Every exit saves score as cash, so the run starts from the saved cash.
		cash=PlayerPrefs.GetInt("cash");
		score=PlayerPrefs.GetInt("cash");

		setTouches();
	}

	void FixedUpdate () {

		if(levels==0)
		{
			if(startGame && !isdead)
			{
				distance=1016+transform.position.z;
				triggerDistance=timefinish.position.z-transform.position.z;
			}
		}
		else if(levels==1)
		{
			if(startGame && !isdead)
				distance=timefinish.position.z-transform.position.z;
		}

		if(!Application.isEditor && startGame && !isdead)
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

		if(startGame && !isdead && !crash && !isAttacking && !timeover && !levelClear)
		{
			animation.Play(race.name,PlayMode.StopAll);
		}

		if(startGame && !isdead)
		{
			if(leftPunchbool)
			{
				// No attack while crashed, after the time-out or past the finish.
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
		playAnimationOnce=true;
		global::score.opponentCrashedonce=true;
		punchOnce=true;
	}

	void attackOn()
	{
		isAttacking=false;
		scoreOnce=true;
		playAnimationOnce=true;
		global::score.opponentCrashedonce=true;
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
	/// Cars, barrels, hurdles and gangsters turned 70 degrees or more cost a chance; walkers turned
	/// less are knocked down by gangsterControl.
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
			Transform ragdoll=(Transform)Instantiate(ragdollprefab,transform.position+new Vector3(0,1,0),Quaternion.identity);
			Transform ragdoll_rigid=ragdoll.FindChild("Bip01").transform;
			GameObject.Find("Main Camera").GetComponent<MotorCamera>().target=ragdoll_rigid;
			ragdoll_rigid.rigidbody.velocity=new Vector3(0,0,40);

			transform.FindChild("biker-v3").gameObject.SetActive(false);

			// The crash plays at half speed; the 3-second game-over delay is scaled too.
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
