	/*
	 * Moves its own transform forward each frame while a run is active, at a speed picked once in
	 * Start from the selected bike. Start reads the tutorial flag and uses the scene name to
	 * choose which player controller to poll. Each frame, Update copies that controller's start,
	 * crash and death state. It then advances at normal speed while nobody has crashed, or at the
	 * lower crashed speed after the rider falls but before the bike crashes. Once the player is
	 * dead, FixedUpdate keeps pushing it forward until game over.
	 */
	using UnityEngine;
	
	public class fatguytranslate : MonoBehaviour {
		
		public Transform childplayer;
		bool playerCrashed;
		bool playerDeath;
		public Transform itself;
		/// <summary>
		/// 0 for the endlessMode scene and 1 for heavybikeGame; any other scene keeps the default
		/// 0, so endlessmodeControl is polled.
		/// </summary>
		private int levelID;
		private bool start;
		public Transform player;
		int showTutorial;
		
		float normalSpeed;
		float crashedSpeed;
		
		// Use this for initialization
		void Start () {
			// 1 lets Update move at once, 0 waits for tutorialScript.demoMode "play", and any
			// other value never moves at normal speed.
			showTutorial = PlayerPrefs.GetInt ("show");
			if(Application.loadedLevelName.Equals("endlessMode")) {
				levelID = 0;
			}
			else if(Application.loadedLevelName.Equals("heavybikeGame")) {
				levelID = 1;
			}
			// Tiers step by 10, and the crashed speed is always 10 below normal: bikeCount 7 gives
			// 70 and 60. A bikeCount outside 1–10 leaves both at 0, so Update moves nothing.
			if(bikeSelection.bikeCount==2 || bikeSelection.bikeCount==1) {
				normalSpeed = 60f;
				crashedSpeed = 50f;
			}
			else if(bikeSelection.bikeCount==4 || bikeSelection.bikeCount==3 || bikeSelection.bikeCount==7) {
				normalSpeed = 70f;
				crashedSpeed = 60f;
			}
			else if(bikeSelection.bikeCount==5 || bikeSelection.bikeCount==6 || bikeSelection.bikeCount==8) {
				normalSpeed = 80f;
				crashedSpeed = 70f;
			}
			else if(bikeSelection.bikeCount==9) {
				normalSpeed = 90f;
				crashedSpeed = 80f;
			}
			else if(bikeSelection.bikeCount==10) {
				normalSpeed = 100f;
				crashedSpeed = 90f;
			}
		}
		
		// Update is called once per frame
		void Update () {
			if(levelID==0) {
				start = endlessmodeControl.startGame;
				playerCrashed = player.GetComponent<endlessmodeControl>().crash;
				playerDeath = endlessmodeControl.isdead;
			}
			else if (levelID==1) {
				start = endlessTallguyControl.startGame;
				playerCrashed = player.GetComponent<endlessTallguyControl>().crash;
				playerDeath = endlessTallguyControl.isdead;
			}
			
			if(!childplayer.GetComponent<controls>().crashed && start && endlessmodeGraphics.gameMode=="Idle" && !playerCrashed ) {
				// Distance is scaled by Time.deltaTime: speed 60 is 60 units a second, 1.2 in a
				// 0.02 s frame.
				if(showTutorial==1) itself.Translate(Vector3.forward*normalSpeed*Time.deltaTime);
				else if(showTutorial==0 && tutorialScript.demoMode=="play") itself.Translate(Vector3.forward*normalSpeed*Time.deltaTime);
			}
			// This branch needs controls.crashed true and the one above needs it false, so at most
			// one translate runs per frame.
			if(start && childplayer.GetComponent<controls>().crashed && !childplayer.GetComponent<controls>().bikeCrashed && endlessmodeGraphics.gameMode=="Idle"){
				itself.Translate(Vector3.forward*crashedSpeed*Time.deltaTime);
			}
		}
		
		void FixedUpdate() {
			if(start && playerDeath && endlessmodeGraphics.gameMode!="GameOver") {
				// The step is not scaled by time: 0.5 units per physics tick, which is 25 units a
				// second at a 0.02 s fixed step.
				itself.Translate(new Vector3(0,0,0.5f));
			}
		}
	}
