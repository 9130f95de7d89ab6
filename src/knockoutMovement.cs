/*
 * Keeps knockout-mode opponents near the player by teleporting them and swapping array slots.
 * Start reads the level from PlayerPrefs, sizes leftBike and rightBike, finds the opponents for
 * the loaded scene and moves some to fixed start points. For levels up to 4, a player crash,
 * signalled by the static playerCrashed/rightplayerCrashed flags, pulls that side's slot-1 bike to
 * its target and its slot-0 bike to its first target. The two slots swap once the player recovers.
 * When a slot-0 opponent crashes, the player waves, the other bike moves to the target, the
 * crashed one drops 30 units behind the player, and the slots swap.
 */
using UnityEngine;

public class knockoutMovement : MonoBehaviour {
	
	
	/// <summary>
	/// Knockout level from PlayerPrefs; it sets the array sizes and which opponents are placed, and
	/// levels above 4 get no per-step handling.
	/// </summary>
	private int klevel;
	
	/// <summary>
	/// Slot 0 holds the opponent whose crash is watched and slot 1 the one moved to a target;
	/// FixedUpdate swaps them after each reposition.
	/// </summary>
	public Transform[] leftBike;
	public Transform[] rightBike;
	
	private bool start;
	private bool swap,rightswap;
	/// <summary>
	/// Counts player crash episodes for the run; countOnce limits it to one increment per episode.
	/// </summary>
	private int playercrashCount;
	/// <summary>
	/// skip speeds the slot-1 catch-up from 0.02 to 0.7 per step; the right-side statics mirror
	/// these left-side ones.
	/// </summary>
	public static bool skip;
	public static bool playerCrashed;
	public static bool rightskip;
	public static bool rightplayerCrashed;
	
	public Transform player;
	public Transform leftTarget;
	public Transform rightTarget;
	public Transform firstleftTarget;
	public Transform firstrightTarget;
	private Transform shuffle;
	private Transform rightshuffle;

	/// <summary>
	/// While true, the opponent's crash flag is not re-read and the repositioning block runs every
	/// step.
	/// </summary>
	private bool oppocrashed,rightoppocrashed;
	private bool countOnce;
	private bool playerStillCrashed;

	public  static bool enter;
	public  static bool rightenter;
	public AnimationClip waveHand;
	/// <summary>
	/// Allows one wave per opponent crash: it is cleared when the wave starts and set again only
	/// when a swap completes.
	/// </summary>
	private bool playAnimationOnce;
	public bool playingAnim;
	
	
	public bool death;
	
	void Start () {
		klevel = PlayerPrefs.GetInt("KnockOutLevel");
		swap = rightswap = false;
		rightskip =  skip = rightplayerCrashed = playerCrashed =  false;
		countOnce = true;
		enter = rightenter = false;
		oppocrashed = rightoppocrashed= false;
		playercrashCount = 0;
		// E.g. level 1 or 2 gets two opponents per side, 3 or 4 one, and 5 none; the
		// scene-specific assignments below write only within these sizes.
		if(klevel <= 2)
		{
			leftBike = new Transform[2];
			rightBike = new Transform[2];
		}
		else if(klevel == 3 || klevel == 4)
		{
			leftBike = new Transform[1];
			rightBike = new Transform[1];	
		}
		else if(klevel == 5)
		{
			leftBike = new Transform[0];
			rightBike = new Transform[0];	
		}
		playAnimationOnce = true;
		playingAnim = false;



		
		// Each scene has its own opponent positions and control components: sceneNewEnv uses
		// PlayerControl/opponentControls, heavyBikeEnvoirment uses
		// tallguyControls/opponentControl.
		if(Application.loadedLevelName.Equals("sceneNewEnv")){
			if(klevel ==1){
				rightBike[0] = GameObject.Find("opponent3").transform;
				rightBike[1] = GameObject.Find("opponent5").transform;
				leftBike[0] = GameObject.Find("opponent2").transform;
				leftBike[1] = GameObject.Find("opponent4").transform;
			}else if(klevel==2){
				GameObject.Find("opponent1").transform.root.position = new Vector3(6.880826f,0.5341105f,-1012.214f);
				GameObject.Find("opponent3").transform.root.position = new Vector3(6.880826f,0.7047037f,-1029.212f);

				rightBike[1] = GameObject.Find("opponent3").transform;
				rightBike[0] = GameObject.Find("opponent1").transform;
				leftBike[0] = GameObject.Find("opponent2").transform;
				leftBike[1] = GameObject.Find("opponent4").transform;
			}else if(klevel==3){
				GameObject.Find("opponent1").transform.root.position = new Vector3(2.530927f,0.5341105f,-997.7325f);
				rightBike[0] = GameObject.Find("opponent3").transform;
				leftBike[0] = GameObject.Find("opponent2").transform;
			}else if(klevel==4){
				GameObject.Find("opponent1").transform.root.position = new Vector3(6.880826f,0.5341105f,-1012.214f);
				rightBike[0] = GameObject.Find("opponent1").transform;
				leftBike[0] = GameObject.Find("opponent2").transform;
			}else if(klevel == 5){
				transform.position = new Vector3(6.880826f,0.1597042f,-1012.214f);
				GameObject.Find("opponent1").transform.root.position = new Vector3(-1.988218f,0.5656376f,-1012.215f);
			}
		}else if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
			if(klevel ==1){
				rightBike[0] = GameObject.Find("opponent3").transform;
				rightBike[1] = GameObject.Find("opponent5").transform;
				leftBike[0] = GameObject.Find("opponent2").transform;
				leftBike[1] = GameObject.Find("opponent4").transform;
			}else if(klevel==2){
				GameObject.Find("opponent1").transform.root.position = new Vector3(7.498379f,1.715639f,-1008.774f);
				GameObject.Find("opponent3").transform.root.position = new Vector3(7.498379f,1.715639f,-1018.919f);
				
		
				rightBike[1] = GameObject.Find("opponent3").transform;
				rightBike[0] = GameObject.Find("opponent1").transform;
				leftBike[0] = GameObject.Find("opponent2").transform;
				leftBike[1] = GameObject.Find("opponent4").transform;

				// On level 2 in this scene, both slot-1 opponents start with startRace off; their
				// controls sit on the second child of each root.
				rightBike[1].transform.root.GetChild(1).GetComponent<opponentControl>().startRace = false;
				leftBike[1].transform.root.GetChild(1).GetComponent<opponentControl>().startRace = false;
			}else if(klevel==3){
				GameObject.Find("opponent1").transform.parent.position =new Vector3(2.530927f,1.715639f,-997.7325f);
				rightBike[0] = GameObject.Find("opponent3").transform;
				leftBike[0] = GameObject.Find("opponent2").transform;
			}else if(klevel==4){
				GameObject.Find("opponent1").transform.parent.position = new Vector3(7.498379f,1.715639f,-1008.744f);
				rightBike[0] = GameObject.Find("opponent1").transform;
				leftBike[0] = GameObject.Find("opponent2").transform;
			}else if(klevel == 5){
				// On level 5 the player bike itself is moved to the start point and no opponent
				// enters the arrays.
				transform.position = new Vector3(7.498379f,transform.position.y,-1012.214f);
				GameObject.Find("opponent1").transform.parent.position = new Vector3(-1.988218f,1.715639f,-1012.215f);
			}
		}
	}
	
	
	void FixedUpdate()
	{
		start = handleArrow.start;
		
		
		
		
		if(klevel <= 4){
			
			//player crashed so handling left side opponent!
			if(start && playerCrashed){
				// countOnce makes playercrashCount rise once per crash; it is re-armed only when
				// the left-side reset completes.
				if(countOnce){
					playercrashCount++;
					countOnce = false;
				}

				// Only on levels 1 and 2, and only for the first crash, does this force enter on;
				// in other cases enter must already be true.
				if(klevel <= 2 && playercrashCount <= 1){
					enter = true;
				}
				
				if(enter)
				{
					
					// Both left bikes are stopped and teleported each step. Vector3.MoveTowards
					// returns the target exactly once it is within the step, so the exact z
					// comparison below can become true. E.g. a bike 10 units away needs 500 steps
					// at 0.02 but 15 at 0.7.
					leftBike[0].rigidbody.velocity = leftBike[1].rigidbody.velocity = new Vector3(0,0,0);
					if(!skip)
						leftBike[1].root.position = Vector3.MoveTowards(leftBike[1].root.position,leftTarget.position,0.02f);
					if(skip)
						leftBike[1].root.position = Vector3.MoveTowards(leftBike[1].root.position,leftTarget.position,0.7f);
					leftBike[0].root.position = Vector3.MoveTowards(leftBike[0].root.position,firstleftTarget.position,0.7f);
					if(Application.loadedLevelName.Equals("sceneNewEnv")){
						playerStillCrashed = transform.GetComponent<PlayerControl>().crash;
					}else if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
						playerStillCrashed = transform.GetComponent<tallguyControls>().crash;
					}
					// The reset waits for the slot-1 bike to reach the target and for the scene's
					// player controls to report no crash; then the two slots trade places.
					if(leftTarget.position.z == leftBike[1].root.position.z && playerStillCrashed == false){
						playerCrashed = false;
						countOnce = true;
						enter = false;
						skip = false;
						shuffle = leftBike[0];
						leftBike[0] = leftBike[1];
						leftBike[1] = shuffle;
					}
				}
			}		
			
			//player crashed so handling right side opponent!
			if(start && rightplayerCrashed){
				
				// The right side mirrors the left but reads playercrashCount without incrementing
				// it or touching countOnce.
				if(klevel <= 2 && playercrashCount <= 1){
					rightenter = true;
				}
				if(rightenter)
				{

					rightBike[0].rigidbody.velocity = rightBike[1].rigidbody.velocity = new Vector3(0,0,0);
					if(!rightskip)
						rightBike[1].root.position = Vector3.MoveTowards(rightBike[1].root.position,rightTarget.position,0.02f);
					if(rightskip)
						rightBike[1].root.position = Vector3.MoveTowards(rightBike[1].root.position,rightTarget.position,0.7f);
					rightBike[0].root.position = Vector3.MoveTowards(rightBike[0].root.position,firstrightTarget.position,0.7f);
					if(Application.loadedLevelName.Equals("sceneNewEnv")){
						playerStillCrashed = transform.GetComponent<PlayerControl>().crash;
					}else if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
						playerStillCrashed = transform.GetComponent<tallguyControls>().crash;
					}
					if(rightTarget.position.z == rightBike[1].root.position.z && playerStillCrashed == false){
						rightplayerCrashed = false;
						rightskip = false;
						rightenter = false;
						rightshuffle = rightBike[0];
						rightBike[0] = rightBike[1];
						rightBike[1] = rightshuffle;
						
					}
				}
				
			}
			
			
			//global helps to store oppenent crashed/normal status
			if(!oppocrashed){
				if(Application.loadedLevelName.Equals("sceneNewEnv")){
					// The crash flag comes from the controls on the second child of the slot-0
					// opponent's root.
					oppocrashed = leftBike[0].transform.root.GetChild(1).GetComponent<opponentControls>().bikeCrashed;
					if(oppocrashed){
						// swap is set only when a rear bike is there (levels 1 and 2) and the crashed
						// front bike is level with or ahead of it. Otherwise no repositioning happens.
						if(leftBike.Length > 1 && leftBike[0].position.z - leftBike[1].position.z >= 0.0f)
							swap = true;
						else swap = false;
					}
				}else if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
					oppocrashed = leftBike[0].transform.root.GetChild(1).GetComponent<opponentControl>().bikeCrashed;
					if(oppocrashed){
						if(leftBike.Length > 1 && leftBike[0].position.z - leftBike[1].position.z >= 0.0f)
							swap = true;
						else swap = false;
					}
				}

			}
			
			//oppponent got crashed 
			if(oppocrashed){
				// death comes from the scene's player controls; together with playerStillCrashed,
				// last read in a crash handler, it blocks the wave while the player is down.
				if(Application.loadedLevelName.Equals("sceneNewEnv"))
					death = PlayerControl.isdead;
				if(Application.loadedLevelName.Equals("heavyBikeEnvoirment"))
					death = tallguyControls.isdead;
				if(playAnimationOnce && !playerStillCrashed && !death){
					//play animation here
					playAnimationOnce = false;
					transform.animation.Play(waveHand.name,PlayMode.StopAll);
					playingAnim = true;
					Invoke("reseting",waveHand.length);
				}
				
				if(swap)//left first in target
				{
					leftBike[1].root.position = Vector3.MoveTowards(leftBike[1].root.position,leftTarget.position,0.7f);
					// The crashed bike keeps its x and y but is placed 30 units behind the player
					// on z every step, while the slot-1 bike moves 0.7 per step toward leftTarget.
					leftBike[0].root.position = new Vector3(leftBike[0].root.position.x,leftBike[0].root.position.y,player.position.z - 30.0f);
					
					if(leftTarget.position.z == leftBike[1].root.position.z)
					{
						// Clearing the opponent's own bikeCrashed matters: otherwise the next step
						// would read it again and restart the reposition.
						oppocrashed = false;
						if(Application.loadedLevelName.Equals("sceneNewEnv")){
							leftBike[0].transform.root.GetChild(1).GetComponent<opponentControls>().bikeCrashed = false;
						}else if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
							leftBike[0].transform.root.GetChild(1).GetComponent<opponentControl>().bikeCrashed = false;
						}
						swap = false;
						shuffle = leftBike[1];
						leftBike[1] = leftBike[0];
						leftBike[0] = shuffle;
						playAnimationOnce = true;
					}
				}
			}
			
			
			//right
			
			//global helps to store oppenent crashed/normal status
			if(!rightoppocrashed){
				if(Application.loadedLevelName.Equals("sceneNewEnv")){
					rightoppocrashed = rightBike[0].transform.root.GetChild(1).GetComponent<opponentControls>().bikeCrashed;
					if(rightoppocrashed){
						if(rightBike.Length > 1 && rightBike[0].position.z - rightBike[1].position.z >= 0.0f)
							rightswap = true;
					}
				}else if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
					rightoppocrashed = rightBike[0].transform.root.GetChild(1).GetComponent<opponentControl>().bikeCrashed;
					if(rightoppocrashed){
						if(rightBike.Length > 1 && rightBike[0].position.z - rightBike[1].position.z >= 0.0f)
							rightswap = true;
					}
				}
				
			}
			
			//oppponent got crashed 
			if(rightoppocrashed){
				// Right-side crash handling shares playAnimationOnce with the left, so one wave
				// covers a crash on either side until a swap re-arms it.
				if(Application.loadedLevelName.Equals("sceneNewEnv"))
					death = PlayerControl.isdead;
				if(Application.loadedLevelName.Equals("heavyBikeEnvoirment"))
					death = tallguyControls.isdead;
				if(playAnimationOnce && !playerStillCrashed && !death){
					//play animation here
					playAnimationOnce = false;
					transform.animation.Play(waveHand.name,PlayMode.StopAll);
					playingAnim = true;
					Invoke("reseting",waveHand.length);
				}
				
				if(rightswap)//right first in target
				{
					rightBike[1].root.position = Vector3.MoveTowards(rightBike[1].root.position,rightTarget.position,0.7f);
					// The same 30-unit drop behind the player applies, using rightTarget for the
					// slot-1 bike.
					rightBike[0].root.position =  new Vector3(rightBike[0].root.position.x,rightBike[0].root.position.y,player.position.z - 30.0f);
					
					if(rightTarget.position.z == rightBike[1].root.position.z)
					{
						rightoppocrashed = false;
						if(Application.loadedLevelName.Equals("sceneNewEnv")){
							rightBike[0].transform.root.GetChild(1).GetComponent<opponentControls>().bikeCrashed = false;
						}else if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
							rightBike[0].transform.root.GetChild(1).GetComponent<opponentControl>().bikeCrashed = false;
						}
						rightswap = false;
						rightshuffle = rightBike[1];
						rightBike[1] = rightBike[0];
						rightBike[0] = rightshuffle;
						playAnimationOnce = true;
					}
				}
			}
			
		}
		
		
	}
	
	/// <summary>
	/// Invoked waveHand.length seconds after the wave starts, so playingAnim stays true for the
	/// clip's length.
	/// </summary>
	void reseting(){
		playingAnim = false;
	}
	
	
}
