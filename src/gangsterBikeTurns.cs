	/*
	 * Drives an enemy on the turns levels that idles, aims at a nearby player, attacks, and turns
	 * into a scoring ragdoll when hit. Start picks a knockback force from the selected bike,
	 * doubles the attack clip speeds, and picks which player controller to read from the player
	 * object's name. While the race runs, the player lives and the game is not paused, Update
	 * plays idle when far away. When the player is within range and in front, it starts a random
	 * punch or kick and holds off further attacks until attackEnd runs. OnCollisionEnter turns a
	 * player attack or body contact into a ragdoll, a +50 score and self-destruction, guarded by
	 * collideOnce.
	 */
	using UnityEngine;

public class gangsterBikeTurns : MonoBehaviour {

	public Transform itself;
	public Transform ragdollprefab;
	Transform ragdoll;
	Transform ragdoll_rigid;
	
	public AnimationClip punch;
	public AnimationClip kick;
	public AnimationClip idle;

	/// <summary>
	/// Cleared on the first accepted hit, so later contacts before the object is gone spawn no
	/// second ragdoll and add no second hitCount.
	/// </summary>
	bool collideOnce;
	/// <summary>
	/// Forward push along world z for the ragdoll, set by bike tier in Start; it stays 0 for a
	/// bikeCount outside 1–10.
	/// </summary>
	float forceSpeed;
	int levelID;
	public Transform scorePopup;
	
	Transform player;
	bool playerDeath;
	bool playerCrash;
	bool scoreOnce = true;
	bool isidle = true;
	
	public AudioClip hitSound;
	bool setTimeScale;
	/// <summary>
	/// Cleared when an attack starts and set back only by attackEnd, so one attack runs at a time.
	/// </summary>
	bool playOnce;
	bool translate = true;
	string gameMode;
	
	public static bool firstAttackBike = true;
	public static bool firstAttackWalk = true;
	
	
	// Use this for initialization
	void Start () {
		setTimeScale = false;
		playOnce = true;
		// Needs an object tagged Player in the scene; it serves as the distance and aim target and
		// plays the hit sound.
		player = GameObject.FindGameObjectWithTag("Player").transform;
		collideOnce = true;
		if(bikeSelection.bikeCount==2 || bikeSelection.bikeCount==1) forceSpeed = 100f;
		else if(bikeSelection.bikeCount==4 || bikeSelection.bikeCount==3 || bikeSelection.bikeCount==7) forceSpeed = 105f;
		else if(bikeSelection.bikeCount==5 || bikeSelection.bikeCount==6 || bikeSelection.bikeCount==8) forceSpeed = 120f;
		else if(bikeSelection.bikeCount==9) forceSpeed = 130f;
		else if(bikeSelection.bikeCount==10) forceSpeed = 140f;
		animation[punch.name].speed = 2f;
		animation[kick.name].speed = 2f;
		
		// The fatguy name is tested first. The match is case-sensitive, and a name matching
		// neither leaves levelID at 0.
		if(player.name.Contains("playerFatguy")) {
			levelID = 0;
		}
		else if(player.name.Contains("Player")) {
			levelID = 1;
		}
		
		isidle = true;
	}
	
	void Update () {
		if(levelID==0) playerDeath = turnLevelcontrols.isdead;
		if(levelID==1) playerDeath = heavyBikeTurnControls.isdead;
		
		gameMode = timeAttackGraphics.gameMode;

		
		if(heavyBikeTurns.startRace && !playerDeath && !gameMode.Equals("Pause")) {
			
			if(isidle) {
				// Idle is replayed with StopAll every frame while out of range, which also cuts
				// off any attack clip still playing.
				itself.animation.Play(idle.name,PlayMode.StopAll);
			}
			
			
			if (Vector3.Distance (transform.position, player.position) < 10) {
				isidle = false;
				
				Vector3 targetDir = player.root.position - transform.position;
				Vector3 fwd = transform.forward;
				// Vector3.Angle is unsigned, 0–180, so under 10 means the player lies within 10°
				// either side of forward. Aim uses the player's root position, while the range
				// check uses the player's own position.
				float angle = Vector3.Angle(targetDir, fwd);
			
				if (angle < 10 && playOnce) {
					
					// The integer Random.Range excludes the upper bound and gives 0–3, so 0 and 1
					// (half the rolls) punch and 2 and 3 kick.
					int chancePunch = Random.Range(0,4);
					if(chancePunch<2) {
						Invoke("attackEnd", 0.667f);
						itself.animation.Play(punch.name,PlayMode.StopAll);
						playOnce = false;
					}
					else {
						Invoke("attackEnd", 0.783f);
						animation.Play(kick.name,PlayMode.StopAll);
					}
					playOnce = false;
				
				}
			}
			else {
				isidle = true;
			}
		}
	}
	
	
	void OnCollisionEnter(Collision col) {
		
			if(col.gameObject.tag.Equals("PlayerAttack")) {
			// An attack contact counts only while the controller matching levelID reports
			// isAttacking.
			if(((levelID==0 && player.GetComponent<turnLevelcontrols>().isAttacking) || (levelID==1 && player.GetComponent<heavyBikeTurnControls>().isAttacking)) && !playerCrash && collideOnce){
				Turngangster.hitCount++;
				collideOnce = false;
				player.audio.PlayOneShot(hitSound);
				itself.GetComponent<CapsuleCollider>().enabled = false;
				
				// The ragdoll spawns 1 up and 5 ahead on world z, turned 90° about y. Its Bip01
				// body gets velocity and force of forceSpeed on z: for bikeCount 5, that is 120.
				ragdoll = Instantiate(ragdollprefab,itself.transform.position+new Vector3(0,1f,5f),Quaternion.identity) as Transform;
				ragdoll.Rotate(0,90,0);
				ragdoll_rigid = ragdoll.FindChild("Bip01").transform;
				ragdoll_rigid.rigidbody.velocity = new Vector3(0,0,forceSpeed);
				
				gameObject.rigidbody.velocity = Vector3.zero;
				gameObject.rigidbody.angularVelocity = Vector3.zero;
				
				ragdoll_rigid.rigidbody.AddForce(new Vector3(0,0,forceSpeed), ForceMode.Force);		
				gameObject.rigidbody.AddForce(new Vector3(0,0,forceSpeed), ForceMode.Force);
				// Roots named walkingStraight1 use the biker_fat-022 mesh and others use
				// biker_fat-01. Its texture is copied onto the ragdoll so it matches, then the
				// original mesh is hidden.
				if(itself.root.name.Contains("walkingStraight1")) {
					ragdoll.FindChild("biker_fat-022").transform.renderer.material.mainTexture = itself.FindChild("biker_fat-022").transform.renderer.material.mainTexture;
					itself.FindChild("biker_fat-022").gameObject.SetActive(false);
				}
				else {
					ragdoll.FindChild("biker_fat-01").transform.renderer.material.mainTexture = itself.FindChild("biker_fat-01").transform.renderer.material.mainTexture;
					itself.FindChild("biker_fat-01").gameObject.SetActive(false);
				}
				
				ragdoll.active = true;
				
				// Text and colour are set on the referenced popup before Instantiate, so the clone
				// carries them. The 50 points go to the static score of the controller that
				// matches levelID.
				if(scoreOnce) {
					scoreOnce = false;
					if(levelID==1) {
						heavyBikeTurnControls.score += 50;
						scorePopup.GetComponent<TextMesh>().text = "+50";
						scorePopup.GetComponent<TextMesh>().color = new Color(253,246,0,255);
						Instantiate(scorePopup, itself.transform.position+new Vector3(0,2,6f),Quaternion.identity );
					}
					else if(levelID==0) {
						scorePopup.GetComponent<TextMesh>().text = "+50";
						scorePopup.GetComponent<TextMesh>().color = new Color(253,246,0,255);
						Instantiate(scorePopup, itself.transform.position+new Vector3(0,2,6f),Quaternion.identity );
						turnLevelcontrols.score += 50;
					}
				}
				
				Destroy(itself.gameObject);
			}
		}
		
		// Plain contact with the Player-tagged object or anything under a bikeParent root; it
		// needs no isAttacking. If the attack branch already ran on this collision, collideOnce is
		// false and this is skipped.
		if(col.gameObject.tag.Equals("Player") || col.transform.root.name.Contains("bikeParent")) {
			if(!playerCrash && collideOnce){
				Turngangster.hitCount++;
				collideOnce = false;
				player.audio.PlayOneShot(hitSound);
				itself.GetComponent<CapsuleCollider>().enabled = false;
				
				ragdoll = Instantiate(ragdollprefab,itself.transform.position+new Vector3(0,1f,5f),Quaternion.identity) as Transform;
				ragdoll.Rotate(0,90,0);
				ragdoll_rigid = ragdoll.FindChild("Bip01").transform;
				ragdoll_rigid.rigidbody.velocity = new Vector3(0,0,forceSpeed);
				
				gameObject.rigidbody.velocity = Vector3.zero;
				gameObject.rigidbody.angularVelocity = Vector3.zero;
				
				ragdoll_rigid.rigidbody.AddForce(new Vector3(0,0,forceSpeed), ForceMode.Force);		
				gameObject.rigidbody.AddForce(new Vector3(0,0,forceSpeed), ForceMode.Force);
				if(itself.root.name.Contains("walkingStraight1")) {
					ragdoll.FindChild("biker_fat-022").transform.renderer.material.mainTexture = itself.FindChild("biker_fat-022").transform.renderer.material.mainTexture;
					itself.FindChild("biker_fat-022").gameObject.SetActive(false);
				}
				else {
					ragdoll.FindChild("biker_fat-01").transform.renderer.material.mainTexture = itself.FindChild("biker_fat-01").transform.renderer.material.mainTexture;
					itself.FindChild("biker_fat-01").gameObject.SetActive(false);
				}
				
				ragdoll.active = true;
				
				if(scoreOnce) {
					scoreOnce = false;
					if(levelID==1) {

						heavyBikeTurnControls.score += 50;
						scorePopup.GetComponent<TextMesh>().text = "+50";
						scorePopup.GetComponent<TextMesh>().color = new Color(253,246,0,255);
						Instantiate(scorePopup, itself.transform.position+new Vector3(0,2,6f),Quaternion.identity );
					}
					else if(levelID==0) {
						
						scorePopup.GetComponent<TextMesh>().text = "+50";
						scorePopup.GetComponent<TextMesh>().color = new Color(253,246,0,255);
						Instantiate(scorePopup, itself.transform.position+new Vector3(0,2,6f),Quaternion.identity );
						turnLevelcontrols.score += 50;
					}
				}
				
				Destroy(itself.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Scheduled at the attack's start with a 0.667 s (punch) or 0.783 s (kick) delay; rearms
	/// playOnce for the next attack.
	/// </summary>
	void attackEnd() {
		playOnce = true;
	}
}
