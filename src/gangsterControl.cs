	/*
	 * Drives an endless-mode gangster that walks or stands, attacks by facing band, triggers slow
	 * motion near the player, and becomes a scoring ragdoll on player contact. Start sets the
	 * tutorial flag, a knockback force by bike, attack clip speeds, the level from the scene name,
	 * and the axe and shadows from the yaw. Each frame, Update raycasts ahead to halt walking
	 * behind another gangster and reads the player's crash and death flags. In normal play it
	 * eases time back, walks or idles, and attacks. After a player crash it restores time and may
	 * sidestep. setTime, attackEnd and leftOff are Invoke callbacks that flip flags Update reads;
	 * Time.timeScale is shared by the whole game.
	 */
	using UnityEngine;
	
	public class gangsterControl : MonoBehaviour {
		
		public Transform itself;
		public Transform ragdollprefab;
		public Transform axe;
		Transform ragdoll;
		Transform ragdoll_rigid;
		
		public AnimationClip walk;
		public AnimationClip axeAttack;
		public AnimationClip punch;
		public AnimationClip kick;
		public AnimationClip idle;

		bool isWalking;
		bool collideOnce;
		float forceSpeed;
		int levelID;
		/// <summary>
		/// Set to 1&lt;&lt;9 in Start, so the backward ray in Update sees only layer 9.
		/// </summary>
		int layerMask;
		public Transform scorePopup;
		Transform player;
		private bool playerDeath;
		private bool playerCrash;
		bool scoreOnce = true;
		bool isidle = true;
		public AudioClip hitSound;
		/// <summary>
		/// Cleared when an attack starts; attackEnd does not restore it, and only the player-crash
		/// branch of Update sets it back to true.
		/// </summary>
		bool playOnce = true;
		bool translate = true;
		
		public Transform shadowBack;
		public Transform shadowFront;
		
		int showTutorial;
		bool setTimeScale;
		bool moveLeft;
		string gameMode;
		
		/// <summary>
		/// Static and shared by all instances, so each one-time slow motion fires only for the
		/// first gangster of its yaw band to come within 16 z-units.
		/// </summary>
		public static bool firstAttackBike = true;
		public static bool firstAttackWalk = true;
		
		// Use this for initialization
		void Start () {
			showTutorial = PlayerPrefs.GetInt("show");
			setTimeScale = false;
			playOnce = true;
			player = GameObject.FindGameObjectWithTag("Player").transform;
			layerMask = 1<<9;
			isWalking = collideOnce = true;
			if(itself.root.name.Contains("walking")) itself.animation.Play(walk.name,PlayMode.StopAll);
			// Tiers step by 25, from 200 to 300; a bikeCount outside 1–10 leaves 0.
			if(bikeSelection.bikeCount==2 || bikeSelection.bikeCount==1) forceSpeed = 200f;
			else if(bikeSelection.bikeCount==4 || bikeSelection.bikeCount==3 || bikeSelection.bikeCount==7) forceSpeed = 225f;
			else if(bikeSelection.bikeCount==5 || bikeSelection.bikeCount==6 || bikeSelection.bikeCount==8) forceSpeed = 250f;
			else if(bikeSelection.bikeCount==9) forceSpeed = 275f;
			else if(bikeSelection.bikeCount==10) forceSpeed = 300f;
			animation[punch.name].speed = 2f;
			animation[axeAttack.name].speed = 2f;
			animation[kick.name].speed = 2f;
			if(Application.loadedLevelName.Equals("endlessMode")) {
				levelID = 0;
			}
			else if(Application.loadedLevelName.Equals("heavybikeGame")) {
				levelID = 1;
			}
			
			// Yaw above 100 shows the axe and front shadow, and yaw below 80 the back shadow; a
			// yaw of 80–100 shows neither.
			if(itself.eulerAngles.y > 100f) {
				axe.gameObject.SetActive(true);
				shadowFront.gameObject.SetActive(true);
			}
			if(itself.eulerAngles.y < 80f) {
				shadowBack.gameObject.SetActive(true);
			}
			
			translate = true;
			isidle = true;
		}
		
		void Update () {
			
			RaycastHit hit;
			hit = new RaycastHit();
		
			// A 3-unit ray along forward stops the walk on hitting another walking or gangster
			// root. translate never turns back on, since only Start sets it true, while setTime or
			// attackEnd can restore isWalking.
			if(itself.eulerAngles.y > 100f) {
				if(Physics.Raycast(itself.transform.position + new Vector3(0,0.5f,-2f), transform.forward,out hit, 3f)) {
					Debug.DrawRay(itself.transform.position + new Vector3(0,0.5f,-2f),transform.forward * 3f,Color.red);
					if(hit.collider.transform.root.name.Contains("walking") || hit.collider.transform.root.name.Contains("gangster")) {
						isWalking = false;
						translate = false;
					}
				}
			}
			
			else if(itself.name.Contains("walking")){
				if(Physics.Raycast(itself.transform.position + new Vector3(0,0.5f,1.5f), transform.forward,out hit, 3f)) {
					Debug.DrawRay(itself.transform.position + new Vector3(0,0.5f,1.5f),transform.forward * 3f,Color.red);
					if(hit.collider.transform.root.name.Contains("walking") || hit.collider.transform.root.name.Contains("gangster")) {
						isWalking = false;
						translate = false;
					}
				}
			}
			
			if(levelID==0) {
				playerDeath = endlessmodeControl.isdead;
				playerCrash = player.GetComponent<endlessmodeControl>().crash;
			}
			if(levelID==1) {
				playerDeath = endlessTallguyControl.isdead;
				playerCrash = player.GetComponent<endlessTallguyControl>().crash;
			}
			
			gameMode = endlessmodeGraphics.gameMode;
			if(!playerCrash && !playerDeath && !gameMode.Equals("Pause")) {
				
				// Eases back to normal time by 10% of the gap per frame, for example timeScale 0.3
				// → 0.37 → 0.433. The easing never lands exactly on normal, so once both values are
				// within a millionth of it they are set to normal and the gangster is destroyed.
				if(setTimeScale) {
					if(Time.timeScale < 1f) {
						Time.timeScale = Mathf.Lerp(Time.timeScale, 1f, 0.1f);
					}
					if(Time.fixedDeltaTime < 0.02f) {
						Time.fixedDeltaTime = Mathf.Lerp(Time.fixedDeltaTime, 0.02f,0.1f);	
					}
					if(Mathf.Approximately(Time.timeScale,1) && Mathf.Approximately(Time.fixedDeltaTime,0.02f)){
						Time.timeScale = 1f;
						Time.fixedDeltaTime = 0.02f;
						setTimeScale = false;
						Destroy(itself.gameObject);
					}
				}
				
				if(showTutorial==1) {
					if(itself.root.gameObject.name.Contains("walkingStraight")) {
						if(translate)
							itself.Translate(Vector3.forward*30f*Time.deltaTime);
						if(isWalking) {
							itself.animation.Play(walk.name, PlayMode.StopAll);
						}
					}
					else if(!itself.root.gameObject.name.Contains("walkingStraight") && isidle){
						itself.animation.Play(idle.name, PlayMode.StopAll);
					}
				}
				else if(showTutorial==0) {
					if(itself.root.gameObject.name.Contains("walkingStraight") && tutorialScript.demoMode=="play") {
						if(translate)
							itself.Translate(Vector3.forward*30f*Time.deltaTime);
						if(isWalking) {
							itself.animation.Play(walk.name, PlayMode.StopAll);
						}
					}
					else if(!itself.root.gameObject.name.Contains("walkingStraight") && isidle){
						itself.animation.Play(idle.name, PlayMode.StopAll);
					}
				}
				
				// The outer test is above 80 and the inner one 80–100. A yaw above 100 skips the
				// punch block and reaches the axe block below, which sits inside the same outer
				// test. Gaps are gangster minus player, so the punch starts once the gangster is
				// less than 16 z-units ahead, or behind.
				if(itself.root.eulerAngles.y > 80f) {
				if(itself.root.eulerAngles.y>80f && itself.root.eulerAngles.y<100f){
					if(itself.position.z-player.position.z <16f && playOnce) {
						isidle = false;
						Invoke("attackEnd", 0.667f);
						itself.animation.Play(punch.name,PlayMode.StopAll);
						playOnce = false;
					}
					// A time scale of 0.3 with a fixed step of 0.006 keeps the physics steps per
					// game second equal (0.02 × 0.3). Each qualifying frame restarts the 0.667 s
					// timer, which runs in scaled time, so about 2.2 real seconds pass after the
					// last such frame.
					if(itself.position.z-player.position.z <7.5f) {
						if(itself.position.z-player.position.z >=0) { 
							if(itself.position.x-player.position.x <= 1.25f && itself.position.x-player.position.x >= -1.25f) {
								Time.timeScale = 0.3f;
								Time.fixedDeltaTime = 0.006f;
								CancelInvoke("setTime");
								Invoke("setTime",0.667f);
							}
						}
					}
					
					if(firstAttackBike) {
						if(itself.position.z-player.position.z < 16f){
							Time.timeScale = 0.3f;
							Time.fixedDeltaTime = 0.006f;
							CancelInvoke("setTime");
							Invoke("setTime",0.667f);
							firstAttackBike = false;
						}
					}
				}
				
				if(itself.root.eulerAngles.y>100f) {
					// Clearing isWalking stops the walk clip from replacing the axe swing until
					// attackEnd or setTime runs.
					if(itself.position.z-player.position.z <16f && playOnce) {
						isWalking = false;
						Invoke("attackEnd", 0.667f);
						animation.Play(axeAttack.name,PlayMode.StopAll);
						playOnce = false;
					}
					if(itself.position.z-player.position.z <7.5f) {
						if(itself.position.z-player.position.z >=0) { 
							// The x window here is ±1, narrower than the ±1.25 in the punch band.
							if(itself.position.x-player.position.x <= 1) {
								if(itself.position.x-player.position.x >= -1) {
									Time.timeScale = 0.3f;
									Time.fixedDeltaTime = 0.006f;
									CancelInvoke("setTime");
									Invoke("setTime",0.667f);
								}	
							}
						}
					}
					
					if(firstAttackWalk) {
						if(itself.position.z-player.position.z < 16f){
							Time.timeScale = 0.3f;
							Time.fixedDeltaTime = 0.006f;
							CancelInvoke("setTime");
							Invoke("setTime",0.667f);
							firstAttackWalk = false;
						}
					}
				}
				}
				
			}
			else if(playerCrash && !gameMode.Equals("Pause") && !playerDeath) {
				// Time is restored at once, and cancelling setTime keeps the easing and
				// self-destroy from starting.
				Time.timeScale = 1f;
				Time.fixedDeltaTime = 0.02f;
				CancelInvoke("setTime");
				playOnce = true;
				
				// Sidesteps left at 2 units a second until leftOff runs 1.5 s later.
				if(moveLeft) {
					// A leftOff call is queued every frame while moveLeft holds; the earliest one
					// stops the sidestep, and later ones only clear it again.
					Invoke("leftOff", 1.5f);
					itself.Translate(Vector3.left*2f*Time.deltaTime);
				}
				
				if(itself.root.gameObject.name.Contains("walkingStraight")) {
					if(translate)
						itself.Translate(Vector3.forward*30f*Time.deltaTime);
					if(isWalking) {
						itself.animation.Play(walk.name, PlayMode.StopAll);
					}
				}
				else if(!itself.root.gameObject.name.Contains("walkingStraight") && isWalking){
					// This idle is gated on isWalking, not on isidle as in normal play.
					itself.animation.Play(idle.name, PlayMode.StopAll);
				}
				
				if(itself.root.gameObject.name.Contains("walkingStraight1")) {
					// Casts 20 units along world -z from 0.5 up, hitting only layer 9. A hit on a
					// Player-tagged collider, or on a root whose first child is tagged Player,
					// starts the sidestep.
					if(Physics.Raycast(itself.transform.position + new Vector3(0,0.5f,0), Vector3.back,out hit, 20, layerMask)){
						if(hit.collider.tag.Contains("Player") || hit.collider.transform.root.GetChild(0).tag.Equals("Player")) {
							moveLeft = true;
						}
					}
				}

			}
		}
		
		void OnCollisionEnter(Collision col) {
			
			if(col.gameObject.tag.Equals("Player")){
				// Only contacts while the root's local yaw is below 70 become a ragdoll.
				if(itself.root.localEulerAngles.y < 70f && collideOnce ){
					collideOnce = false;
					player.audio.PlayOneShot(hitSound);
					itself.GetComponent<CapsuleCollider>().enabled = false;
					
					ragdoll = Instantiate(ragdollprefab,itself.transform.position+new Vector3(0,1f,5f),Quaternion.identity) as Transform; 
					ragdoll.Rotate(0,90,0);
					ragdoll_rigid = ragdoll.FindChild("Bip01").transform;
					ragdoll_rigid.rigidbody.velocity = new Vector3(0,0,forceSpeed);
					
					// The axe gets its own fixed 350 push on z, apart from forceSpeed.
					axe.rigidbody.AddForce(new Vector3(0,0,350f), ForceMode.Force);
					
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
					
					// The 50 points go to the static score of the controller matching levelID, and
					// the popup text and colour are set before it is cloned.
					if(scoreOnce) {
						scoreOnce = false;
						if(levelID==1) {
							endlessTallguyControl.score += 50;
							scorePopup.GetComponent<TextMesh>().text = "+50";
							scorePopup.GetComponent<TextMesh>().color = new Color(253,246,0,255);
							Instantiate(scorePopup, itself.transform.position+new Vector3(0,2,6f),Quaternion.identity );
						}
						else if(levelID==0) {
							scorePopup.GetComponent<TextMesh>().text = "+50";
							scorePopup.GetComponent<TextMesh>().color = new Color(253,246,0,255);
							Instantiate(scorePopup, itself.transform.position+new Vector3(0,2,6f),Quaternion.identity );
							endlessmodeControl.score += 50;
						}
					}
					
					Destroy(itself.gameObject);
				}
			}
			
		}
		/// <summary>
		/// Runs when the slow-motion timer expires: it resumes walking and starts the time easing
		/// at the top of Update.
		/// </summary>
		void setTime() {
			isWalking = true;
			setTimeScale = true;
		}
		
		/// <summary>
		/// Only resumes walking.
		/// </summary>
		void attackEnd() {
			isWalking = true;
		}
		
		/// <summary>
		/// Stops the sidestep in the player-crash branch.
		/// </summary>
		void leftOff() {
			moveLeft = false;
		}
	}
