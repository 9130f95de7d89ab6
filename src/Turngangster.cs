/*
 * Drives one walking attacker: it walks, winds up and swings an axe when the player is ahead of
 * it, and when hit it is replaced by a ragdoll that is knocked forward. Start picks the knock-back
 * strength from bikeSelection.bikeCount and a scene code from the player object's name. Update
 * reads that scene's death flag and the game mode, then chooses between walking, wind-up and swing
 * using the angle and distance to the player. OnCollisionEnter handles both the player's attack
 * collider and the player's body. In both cases it counts the hit, spawns the ragdoll, adds 50 to
 * the score and destroys this object.
 */
using UnityEngine;

public class Turngangster : MonoBehaviour {

	public Transform itself;

	public Transform ragdollprefab;

	public Transform raycast;

	private Transform ragdoll;

	private Transform ragdoll_rigid;
	
	public AnimationClip walk;

	public AnimationClip axeAttack;

	public AnimationClip punch;

	public AnimationClip kick;

	public AnimationClip idle;

	public AnimationClip axe_start;

	private bool isidle 	=  true;

	private bool translate 	=  true;

	private bool isWalking;

	private bool collideOnce;

	private float forceSpeed;

	private int levelID;

	private int layerMask;

	public Transform scorePopup;

	private Transform player;
	
	public static bool firstAttackBike = true;

	public static bool firstAttackWalk = true;

	private bool playerDeath;

	private bool playerCrash;

	public AudioClip hitSound;

	private bool scoreOnce = true;

	/// <summary>
	/// Assigned from outside this class. Update only aims and attacks while it is true, and it
	/// resumes walking as soon as it is false.
	/// </summary>
	public bool frontTrigger;

	public bool backTrigger;

	/// <summary>
	/// Shared by every instance. Each new instance's Start resets it to 0, and each knock-down adds
	/// one.
	/// </summary>
	public static int hitCount;

	public bool AttackOn;

	private bool setTimeScale;

	private bool playOnce;	

	private bool attackStartOnce;

	private string gameMode;
	
	void Start () {

		frontTrigger 			= backTrigger = false;

		hitCount			= 0;

		setTimeScale 			= false;

		playOnce			= true;
		
		player 				=  GameObject.FindGameObjectWithTag("Player").transform;
	
		layerMask 			=  1 << 9;

		isWalking = collideOnce 	=  true;	

		// Bike counts outside 1–10 leave forceSpeed at 0, so the ragdoll gets no forward push.
		if (bikeSelection.bikeCount == 2 || bikeSelection.bikeCount == 1)
		{
			forceSpeed = 100;
		}
		else if (bikeSelection.bikeCount == 4 || bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 7)
		{
			forceSpeed = 105;
		}
		else if (bikeSelection.bikeCount == 5 || bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 8)
		{
			forceSpeed = 120;
		}
		else if (bikeSelection.bikeCount == 9)
		{
			forceSpeed = 130;
		}
		else if (bikeSelection.bikeCount == 10)
		{
			forceSpeed = 140;
		}

		animation[punch.name].speed = 2;
		animation[axeAttack.name].speed = 2;
		animation[kick.name].speed = 2;  

		// Contains is case-sensitive, so "playerFatguy" does not match "Player". A player name
		// matching neither keeps levelID at its default of 0.
		if (player.name.Contains("playerFatguy"))	
		{
			levelID = 0;
		}

		else if (player.name.Contains("Player"))				
		{
			levelID = 1;
		}
		 
		translate = true;
		isidle = true;
	}
	
	void Update ()
	{

		if (levelID == 0)	
		{
			playerDeath = turnLevelcontrols.isdead;
		}
		if (levelID == 1)	
		{
			playerDeath = heavyBikeTurnControls.isdead;
		}

		gameMode = timeAttackGraphics.gameMode;
	
		if (heavyBikeTurns.startRace && !playerDeath && !gameMode.Equals("Pause") && heavyBikeTurns.startRace)
		{
			// Only walkers whose root is a walkingStraight object loop the walk clip. Each such
			// frame re-arms attackStartOnce, so the next approach plays the wind-up again.
			if (itself.root.gameObject.name.Contains("walkingStraight") && isWalking)
			{
				itself.animation.Play(walk.name, PlayMode.StopAll);

				attackStartOnce = true;
			}	

			

			if(frontTrigger)
			{	
					Vector3 dirToTarget = player.root.position - transform.position;
					Vector3 forward     = transform.forward;

					// Vector3.Angle is unsigned (0–180 degrees), so the player counts as ahead on
					// either side of forward. Within 20 degrees, walking stops and axe_start plays
					// once.
					float angleToTarget = Vector3.Angle(dirToTarget, forward);   

					if (angleToTarget < 20)
					{					
						isWalking = false;
						if (attackStartOnce)
						{
							animation.Play(axe_start.name, PlayMode.StopAll);
							attackStartOnce = false;
						}

					}					

					// A swing needs a tighter aim and closeness: 8 degrees and 6 units swings,
					// while 8 degrees and 9 units only winds up. playOnce blocks another swing
					// until attackEnd runs 0.667 s later.
					if (angleToTarget < 10  && Vector3.Distance(transform.position, player.position) <7.5f ) 
								       	
					{
						 isWalking= false;
						 	if (playOnce)
						 	{
						 			animation.Play(axeAttack.name, PlayMode.StopAll); 
						 			Invoke("attackEnd", .667f);
						 			playOnce = false;
						 	}
					}			
			}
			else
			{
				isWalking = true;			
			}			  
		}
	}

	void OnCollisionEnter(Collision col) 
	{
		// An attack contact counts only while this scene's player control script reports
		// isAttacking; otherwise it is ignored.
		if (col.gameObject.tag.Equals("PlayerAttack"))
		{
			if (levelID == 0)
			{
				if (!player.GetComponent<turnLevelcontrols>().isAttacking)
				{
					return;
				}

			}

			if (levelID == 1)
			{
				if (!player.GetComponent<heavyBikeTurnControls>().isAttacking)
				{
					return;
				}
			}

			// collideOnce limits the knock-down to one, even if several contacts arrive before
			// Destroy takes effect.
			if (!playerCrash && collideOnce)
			{
				hitCount ++;

				collideOnce = false;	

				player.audio.PlayOneShot(hitSound);

				itself.GetComponent<CapsuleCollider>().enabled = false;

				// The ragdoll appears 1 unit up and 5 ahead along z. Its Bip01 bone gets both a z
				// velocity and a z force of forceSpeed, for example 120 for bike counts 5, 6 and
				// 8.
				ragdoll = (Transform)Instantiate(ragdollprefab, itself.transform.position +new Vector3(0, 1, 5),												 Quaternion.identity);  
				ragdoll.Rotate(0, 90, 0);

				ragdoll_rigid = ragdoll.FindChild("Bip01").transform;

	 			ragdoll_rigid.rigidbody.velocity = new Vector3(0, 0, forceSpeed);  	

				gameObject.rigidbody.velocity = Vector3.zero;

				gameObject.rigidbody.angularVelocity = Vector3.zero;


                ragdoll_rigid.rigidbody.AddForce(new Vector3(0, 0, forceSpeed), ForceMode.Force);  		

				gameObject.rigidbody.AddForce(new Vector3(0, 0, forceSpeed), ForceMode.Force);  

				// The ragdoll copies the live body texture, which TrafficManager picked at random,
				// before that mesh is hidden, so the two match.
				if (itself.root.name.Contains("walkingStraight1"))
				{

					ragdoll.FindChild("biker_fat-022").transform.renderer.material.mainTexture = itself.FindChild("biker_fat-022").transform.renderer.material.mainTexture;
					
					itself.FindChild("biker_fat-022").gameObject.SetActive(false);
				}
				else
				{
					ragdoll.FindChild("biker_fat-01").transform.renderer.material.mainTexture = itself.FindChild("biker_fat-01").transform.renderer.material.mainTexture;

					itself.FindChild("biker_fat-01").gameObject.SetActive(false);
				}
				


				ragdoll.active = true;	

				if (scoreOnce)
				{			
					scoreOnce = false;
	
										
					if (levelID == 1)
					{
						heavyBikeTurnControls.score += 50;            
	              				// The text and color are set on the prefab before Instantiate, so
	              				// the spawned copy carries "+50".
	              				scorePopup.GetComponent<TextMesh>().text = "+50";														scorePopup.GetComponent<TextMesh>().color = new Color(253,246,0,255);						
             	 				Instantiate(scorePopup, itself.transform.position +new Vector3(0, 2, 6), Quaternion.identity);
					}
					else if (levelID == 0)
					{
					scorePopup.GetComponent<TextMesh>().text = "+50";														scorePopup.GetComponent<TextMesh>().color = new Color(253,246,0,255);						
             	 				Instantiate(scorePopup, itself.transform.position +new Vector3(0, 2, 6), Quaternion.identity);

						turnLevelcontrols.score += 50;     
					}
					
				}

	           			Destroy(itself.gameObject);	      

				
			}			
	
		}	
		else if (col.gameObject.tag.Equals("Player") || (col.transform.root.name.Contains("bikeParent")))
		{
			if ((!col.gameObject.name.Equals("eventPoint")) && !playerCrash && collideOnce)
			{
				hitCount ++;

				collideOnce = false;
				
				player.audio.PlayOneShot(hitSound);

				itself.GetComponent<CapsuleCollider>().enabled = false;

				ragdoll = (Transform)Instantiate(ragdollprefab, itself.transform.position +new Vector3(0, 1, 5), 												Quaternion.identity); 		   
				ragdoll.Rotate(0, 90, 0);

				ragdoll_rigid = ragdoll.FindChild("Bip01").transform;

	 			ragdoll_rigid.rigidbody.velocity = new Vector3(0, 0, forceSpeed);  	

				gameObject.rigidbody.velocity = Vector3.zero;

				gameObject.rigidbody.angularVelocity = Vector3.zero;


                ragdoll_rigid.rigidbody.AddForce(new Vector3(0, 0, forceSpeed), ForceMode.Force);  		

				gameObject.rigidbody.AddForce(new Vector3(0, 0, forceSpeed), ForceMode.Force);  

				if (itself.root.name.Contains("walkingStraight1"))
				{

					ragdoll.FindChild("biker_fat-022").transform.renderer.material.mainTexture = itself.FindChild("biker_fat-022").transform.renderer.material.mainTexture;
					
					itself.FindChild("biker_fat-022").gameObject.SetActive(false);
				}
				else
				{
					ragdoll.FindChild("biker_fat-01").transform.renderer.material.mainTexture = itself.FindChild("biker_fat-01").transform.renderer.material.mainTexture;

					itself.FindChild("biker_fat-01").gameObject.SetActive(false);
				}

				ragdoll.active = true;	

				if (scoreOnce)
				{			
					scoreOnce = false;
	
										
					if (levelID == 1)
					{
						heavyBikeTurnControls.score += 50;            
	              				scorePopup.GetComponent<TextMesh>().text = "+50";														scorePopup.GetComponent<TextMesh>().color = new Color(253,246,0,255);						
             	 				Instantiate(scorePopup, itself.transform.position +new Vector3(0, 2, 6), Quaternion.identity);
					}
					else if (levelID == 0)
					{
					scorePopup.GetComponent<TextMesh>().text = "+50";														scorePopup.GetComponent<TextMesh>().color = new Color(253,246,0,255);						
             	 				Instantiate(scorePopup, itself.transform.position +new Vector3(0, 2, 6), Quaternion.identity);
	
						turnLevelcontrols.score += 50;     
					}
					
				}

	           			Destroy(itself.gameObject);	      	

				
			}	
		}

	}

	private void setTime()
	{			
		isWalking= true;
	}

	/// <summary>
	/// Invoked by the swing in Update. It lets the walker move again and allows the next swing.
	/// </summary>
	private void attackEnd()
	{
		isWalking= true;
		playOnce = true;
	}
		
}
