/*
 * Draws the riding HUD and the pause, game-over and level-complete dialogs for a timed knockdown
 * level with Unity's immediate-mode GUI, switching screens on the static string gameMode. Start
 * picks which rider controller to read (turnLevelcontrols or heavyBikeTurnControls) from
 * bikeSelection.bikeCount, sizes every rect from the screen, and resets gameMode to "Idle". Each
 * OnGUI call copies score, stamina, start and death flags from that controller, draws the matching
 * screen, and handles buttons that pause, resume, reload or leave the scene, writing score to the
 * "cash" pref before each scene load. Update enlarges a dialog button while a touch is over it and
 * maps Escape to the same pause/resume toggle. Every ad or banner call through AdsManager is
 * skipped when the "bundlePurchase" pref is "true".
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class timeAttackGraphics : MonoBehaviour
{
	
	public Transform player;
	public Transform fatguy;
	public Transform tallguy;
	public static bool gameoverbool = true;
	/// <summary>
	/// Assigned in the GameOver case just before it is tested, so the value it starts with does not
	/// change which ad is chosen.
	/// </summary>
	public static bool tallguygameover = true;
	private Rect levelclearMenu;
	private Rect levelclearRestart;
	public Texture youwin;
	public GUIStyle labels;
	public GUIStyle pauseStyle;
	public GUIStyle nextStyle;
	public GUIStyle resumeStyle;
	public GUIStyle newGameStyle;
	public GUIStyle retryStyle;
	public GUIStyle replayStyle;
	public GUIStyle menuStyle = new GUIStyle ();
	public AudioClip clickSound;
	/// <summary>
	/// Latches the ad choice on the GameOver screen; set true in Start and cleared on the first
	/// GameOver call, so only one ad is requested per game-over.
	/// </summary>
	private bool showOnce = true;
	/// <summary>
	/// Field initializer, so AdsManager.SharedObject() runs when the component is created, before
	/// Start.
	/// </summary>
	private AdsManager manager = AdsManager.SharedObject ();
	/// <summary>
	/// Lets the LevelComplete screen request its interstitial and banner once; set true in Start
	/// and cleared after the first request.
	/// </summary>
	private bool levelCompleteAdd;
	public Texture2D scoreDisplay;
	public Texture2D positionDisplay;
	public Texture2D checkPointDisplay;
	public Texture2D helmet;
	public Texture2D pauseDialogue;
	public int chances;
	public Texture2D overDialogue;
	public Texture2D lapclearDialog;
	private float w;
	private float h;
	/// <summary>
	/// Screen state read by the switch in OnGUI: "Idle", "Pause", "GameOver" or "LevelComplete";
	/// any other value becomes "Idle" on the next OnGUI call. This class assigns only "Idle" and
	/// "Pause"; being public static, it can be set to the other two from outside. Static fields
	/// outlive a scene reload, which is why Start resets it.
	/// </summary>
	public static string gameMode;
	private string textTime ;
	public Texture2D scoreTexture;
	public Texture2D distanceTexture;
	public Texture2D timerTexture;

	private Rect dpGrp;
	/// <summary>
	/// True while the next pause may still request a full ad; cleared when one is requested and set
	/// back on resume or on leaving, so one ad is requested per pause.
	/// </summary>
	private bool pauseadd = true;
	private int hitCount;
	public Texture timeovertexture;
	public Texture gameovertexture;
	private bool showBanner = true;
	//pause and score code
	
	
	public static Rect pausePos;
	private Rect pausePosBtn;
	
	
	
	private Rect grpRect;
	private Rect pauseDialoguePos;
	private Rect resumePos;
	private Rect menuPos;
	private Rect pausenewGamePos;
	private Rect pausemenuPos;
	private Rect newGamePos;
	private static  int secs;
	private static int mins;
	
	private int levels;
	
	
	public Texture2D staminaBar;
	
	private bool showPauseAd     = false;
	private bool showGameoverAd  = false;
	private bool showLevelcompleteAd = false;
	/// <summary>
	/// Makes counterGameOver go up once per GameOver screen instead of once per OnGUI call.
	/// </summary>
	private bool gameoverCounterOnce = true ;
	/// <summary>
	/// Static and never reset here, so it keeps counting game-overs across scene reloads; it starts
	/// at 0, making the first game-over odd.
	/// </summary>
	public static int counterGameOver ;
	private int staminaCounter =0;
	private Rect continueRect ;
	public Texture clockBG, clockFG;
	private float clockFGMaxWidth;
	/// <summary>
	/// Set to 102 in Start; afterwards replaced by MAX_HEALTH only while the bar is not full.
	/// </summary>
	private float currentHealth;
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;
	private float newBarWidth;
	/// <summary>
	/// The stamina value the bar is drawn from: the fill length is MAX_HEALTH / INITIAL_HEALTH of
	/// the full length.
	/// </summary>
	public static float MAX_HEALTH;
	public static int INITIAL_HEALTH;
	/// <summary>
	/// 0 when the fatguy rider is chosen and turnLevelcontrols is read, 1 for tallguy and
	/// heavyBikeTurnControls; a bikeCount outside both lists in Start leaves it at 0.
	/// </summary>
	private int levelID;
	/// <summary>
	/// Read once in Start. PlayerPrefs.GetString returns an empty string for a missing key, so the
	/// later Equals calls run on a string and the ads stay on unless the pref is exactly "true".
	/// </summary>
	private string isBundlePurchased;
	/// <summary>
	/// started, death and emptyStamina are copied from the chosen controller at the top of each
	/// Idle call and used only in that call.
	/// </summary>
	private bool started;
	private bool death;
	private bool emptyStamina;
	private bool videoUnavailable;
	private float adder;
	private bool resize;

	public static float deltaTime;
	private static float _lastframetime; 
	private static Dictionary<string, int> bt;

	// Use this for initialization
	void Start ()
	{
		// Read before the banner call below and before OnGUI needs it for every ad decision.
		isBundlePurchased = PlayerPrefs.GetString ("bundlePurchase");
		chances = 3;
		levelCompleteAdd = true;

		if (!isBundlePurchased.Equals ("true")) {
			manager.HideBanner ();
		}


		// Kept from the texture before any drawing; the bar drawn from clockFG is sized by
		// newBarWidth instead.
		clockFGMaxWidth = clockFG.width;
		// Health bar metrics come from screen height alone. With height 720: width 324, height
		// (int)(324*65/320) = 65, X (int)818.28 = 818, Y (int)21.6 = 21.
		btnHealthWidth = (int)(Screen.height * 0.45f);
		btnHealthHeight = (int)(Screen.height * 0.45f * 65 / 320); 
		btnHealthX = (int)(Screen.height * 1.1365f);
		btnHealthY = (int)(Screen.height * 0.03f);
		// Placeholder until the Idle case overwrites it from MAX_HEALTH while the bar is not full.
		currentHealth = 102;
		continueRect = new Rect (Screen.width * 0.49f,Screen.height * 0.68f,Screen.width * 0.35f,Screen.width * 0.35f*69/512);
		// timeScale is global and survives scene loads, and several dialog buttons load a scene
		// with it at 0, so it is set back to 1 here.
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;
		// Starts each scene on the HUD; gameMode is static and would otherwise keep the mode from
		// the previous scene.
		gameMode = "Idle";
		showOnce = true;
		gameoverCounterOnce = true;
		showBanner = true;
		
		showPauseAd = false;
		showGameoverAd  = false;
		showLevelcompleteAd = false;
		pauseadd = true;
		
		// With sound on the source plays on awake; with sound off it is paused here, disabled just
		// below, and paused again every Update.
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			audio.playOnAwake = true;
		} else {
			audio.Pause ();
		}
		
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			audio.enabled = true;
		}else{
			audio.enabled = false;
		}
		
		// Screen size is captured once; GetFontSize(24) on 1280x720 gives 720 / 24 = 30.
		w = Screen.width;
		labels.fontSize = GetFontSize(24);
		
		h = Screen.height;
	
		dpGrp = new Rect (w * 0.02f, h * 0.02f, w * 0.5f, w * 0.5f);

		// pause and score display code
		
		pausePos = new Rect(Screen.width * 0.78f, 10, Screen.width * 0.1f,Screen.width * 0.1f);
		
		
		//pause button
		
		
		pausePosBtn = new Rect(Screen.width * 0.93f, Screen.height * 0.04f, Screen.width * 0.05f, Screen.width * 0.05f);
		//pause menu items
		
		
		grpRect = new Rect(0,0, w, h);
		// Dialog centred, 80% of screen width, height kept at the 512:226 ratio. On 1280x720:
		// width 1024, height 1024*226/512 = 452, x = (1280-1024)/2 = 128, y = (720-452)/2 = 134.
		pauseDialoguePos = new Rect((Screen.width - Screen.width * 0.8f )/2, (Screen.height - Screen.width * 0.8f*226/512)/2, Screen.width * 0.8f, Screen.width * 0.8f*226/512);
		// Dialog buttons are 20% of screen width with a 275:75 ratio, all at half height and
		// differing only in x; on 1280 wide each is 256 by about 69.8. Update rebuilds them with
		// the same numbers when no touch is on them.
		resumePos = new Rect(grpRect.width*0.63f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f*75/275);
		pausenewGamePos = new Rect(grpRect.width*0.17f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f*75/275);
		pausemenuPos = new Rect(grpRect.width*0.4f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f*75/275);
		menuPos = new Rect(grpRect.width*0.55f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f*75/275);
		newGamePos = new Rect(grpRect.width*0.25f, grpRect.height * 0.5f, grpRect.width * 0.2f, grpRect.width * 0.2f*75/275);
		//levelclear 
		
		
		levelclearRestart = new Rect(grpRect.width*0.45f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f*75/275);
		levelclearMenu = new Rect(grpRect.width*0.68f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f*75/275);
		
		// AudioListener.volume is global, so this also sets the level for everything else in the
		// scene.
		if(PlayerPrefs.GetInt("SoundOff") == 0){
			AudioListener.volume = 1;

		}else{
			AudioListener.volume = 0;

		}
		_lastframetime = Time.realtimeSinceStartup;  
		
		// Sorts bikeCount into two riders: 1, 3, 5, 6, 7 and 8 ride as fatguy (levelID 0); 2, 4, 9
		// and 10 as tallguy (levelID 1).
		if (bikeSelection.bikeCount == 1 || bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 5 ||
		    bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 7 || bikeSelection.bikeCount == 8) {	
			player = fatguy;
			levelID = 0;
		}
		
		if (bikeSelection.bikeCount == 2 || bikeSelection.bikeCount == 4 || bikeSelection.bikeCount == 9 ||
		    bikeSelection.bikeCount == 10) {	
			player = tallguy;
			levelID = 1;
		}
	}
	
	
	/// <summary>
	/// Unity may call OnGUI several times per frame (layout, repaint and input events), so every
	/// side effect in a case repeats per call; the once-flags keep ad requests and counterGameOver
	/// from repeating.
	/// </summary>
	void OnGUI ()
	{

		if(videoUnavailable){

			GUI.depth = 1;
			labels.fontSize = Convert.ToInt32(Screen.width * 0.05f);
			GUI.Label (new Rect (Screen.width * 0.3f, Screen.height * 0.1f, Screen.width * 1.5f, Screen.width * 0.7f*104/402), "Video not available!", labels);
		}
		switch (gameMode) {
			
			
			
			
		// The HUD is drawn only after the controller reports the run started and while the rider
		// is not dead; otherwise this case draws nothing.
		case "Idle":
			
			if (levelID == 0) {
				
				started = turnLevelcontrols.startGame;
				death = turnLevelcontrols.isdead;
				emptyStamina = turnLevelcontrols.emptyStamina;
			} else if (levelID == 1) {
				
				started = heavyBikeTurnControls.startGame;
				death = heavyBikeTurnControls.isdead;
				emptyStamina = heavyBikeTurnControls.emptyStamina;
			}
			
			
			if (!death && started) {
				// Stamina ran out: the flag is cleared, and when score is at least 1000 and
				// staminaBarCounter is 0 a refill is bought: counter and MAX_HEALTH go back to
				// INITIAL_HEALTH and 1000 is taken off. Score 1450 becomes 450 with a full bar;
				// score 900 only clears the flag.
				if (emptyStamina) {
					if (levelID == 1) {
						heavyBikeTurnControls.emptyStamina = false;
						if (heavyBikeTurnControls.score >= 1000 && heavyBikeTurnControls.staminaBarCounter == 0) {
							Time.timeScale = 1;
							heavyBikeTurnControls.staminaBarCounter = INITIAL_HEALTH;
							MAX_HEALTH = INITIAL_HEALTH;
							heavyBikeTurnControls.score -= 1000;
							
							staminaBar = Resources.Load<Texture2D> ("staminabr-Green_BG");
						}
						
					} else if (levelID == 0) {
						turnLevelcontrols.emptyStamina = false;
						
						if (turnLevelcontrols.score >= 1000 && turnLevelcontrols.staminaBarCounter == 0) {
							turnLevelcontrols.staminaBarCounter = INITIAL_HEALTH;
							MAX_HEALTH = INITIAL_HEALTH;
							turnLevelcontrols.score -= 1000;
							staminaBar = Resources.Load<Texture2D> ("staminabr-Green_BG");
						}
					}
					
					
					
				}
				
				// A full bar uses btnHealthWidth / 1.39. currentHealth is a float, so the ratio
				// below is not truncated: with btnHealthWidth 324, full gives about 233.1 and half
				// of INITIAL_HEALTH gives about 116.5.
				if (MAX_HEALTH == INITIAL_HEALTH) {
					newBarWidth = btnHealthWidth / 1.39f;
				} else {
					currentHealth = MAX_HEALTH;
					newBarWidth = currentHealth / INITIAL_HEALTH * btnHealthWidth / 1.39f;
				}
				// Width and height are passed as btnHealthHeight and btnHealthWidth, so the bar
				// stands upright near the left edge.
				GUI.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.27f, btnHealthHeight, btnHealthWidth), staminaBar);
				
				if (MAX_HEALTH > 0) {
					// Width (-0.4 × btnHealthHeight) and height (-newBarWidth) are both negative,
					// so the rect spans left and up from its anchor at 0.645 of screen height and
					// the fill's length follows newBarWidth. Skipped once MAX_HEALTH reaches 0.
					GUI.DrawTexture (new Rect (Screen.width * 0.043f, Screen.height * 0.645f, btnHealthHeight - btnHealthHeight * 1.4f, -newBarWidth), clockFG);

				
				}

				GUI.BeginGroup(new Rect(0,0, Screen.width,Screen.height));
				
				GUI.DrawTexture(new Rect (Screen.width* 0f, Screen.height* 0.03f, Screen.width* 0.15f, Screen.width* 0.15f*55/215) ,scoreTexture);
				GUI.DrawTexture(new Rect (Screen.width* 0f, Screen.height* 0.11f, Screen.width* 0.15f, Screen.width* 0.15f*55/215) ,distanceTexture);
			


				labels.fontSize = Convert.ToInt32(Screen.width * 0.022f);
				String score = null; 
				if (levelID == 0) {
					
					score = turnLevelcontrols.score.ToString ();
				} else if (levelID == 1) {
					score = heavyBikeTurnControls.score.ToString ();
				}
				
				
				// Refreshed only here and in LevelComplete, so other screens show the value from
				// the last such call.
				hitCount = Turngangster.hitCount;
				
				GUI.DrawTexture(new Rect (Screen.width* 0f, Screen.height* 0.19f, Screen.width* 0.15f, Screen.width* 0.15f*55/215) ,timerTexture);
				// Looked up by name on every call; the same timer decides the heading on the
				// GameOver screen.
				float countdown = GameObject.Find ("bikeParent").GetComponent<global_var> ().timer;
				
				// Splits the remaining seconds: 125.7 gives secs (int)5.7 = 5 and mins (int)2.095
				// = 2, shown as "02 : 05" by the two-digit format.
				secs = (int)(countdown % 60);
				
				mins = (int)(countdown / 60);
				
				textTime = string.Format ("{0:00} : {1:00}",mins, secs); 
				GUI.Label (new Rect (Screen.width * 0.02f, Screen.height * 0.205f, Screen.width * 0.05f, Screen.width * 0.05f), textTime, labels);
				
				
				// The total shown is fixed at 15, the knockdowns that clear the level.
				string cd = hitCount + " /"+15;
				GUI.Label (new Rect (Screen.width * 0.02f, Screen.height * 0.125f, Screen.width * 0.05f, Screen.width * 0.05f), cd, labels);
				
				GUI.Label (new Rect (Screen.width * 0.02f,Screen.height * 0.045f, Screen.width * 0.05f, Screen.width * 0.05f), score,labels );
				

				
				GUI.EndGroup();

				// Pausing requests the full ad only if pauseadd allows it, shows the banner every
				// time, freezes time, sets TrafficManager.gameStatus false and mutes; muting
				// happens only when sound is on, since volume is already 0 otherwise.
				if(GUI.Button(pausePosBtn,string.Empty,pauseStyle)){
					
					audio.PlayOneShot(clickSound);
					if(pauseadd){
						if (!isBundlePurchased.Equals ("true")) {
							manager.ShowUnityADS ();
						}
						pauseadd = false ;
					}
					if (!isBundlePurchased.Equals ("true")) {
						manager.ShowBanner ();
					}
					Time.timeScale = 0;
					gameMode = "Pause";
					TrafficManager.gameStatus = false;
					if(PlayerPrefs.GetInt("SoundOff") == 0){
						AudioListener.volume = 0;

					}
				}

		}


			break;
			
			
			
		// Time is frozen again on every call, so nothing else can unfreeze it while this screen
		// shows.
		case "Pause":
			
			GUI.depth = 1;
			Time.timeScale = 0; 
			
			showPauseAd     = true;
			
			GUI.BeginGroup(grpRect);
			GUI.DrawTexture(pauseDialoguePos,pauseDialogue);
			// Leaving to bike selection stores the run's score as cash, resets the "score" pref to
			// 0 and sets "KnockOutLevel" to 1. The statements after LoadLevel still run in this
			// call, restoring the global timeScale and volume for the next scene.
			if(GUI.Button(pausemenuPos,string.Empty,menuStyle)){
				audio.PlayOneShot(clickSound);
				TrafficManager.gameStatus = true;
				if (levelID == 0) {
					// Assigns rather than adds: the saved "cash" becomes exactly the current
					// score.
					turnLevelcontrols.cash = turnLevelcontrols.score;
					PlayerPrefs.SetInt ("cash", turnLevelcontrols.cash);
					PlayerPrefs.Save ();
				} else if (levelID == 1) {
					heavyBikeTurnControls.cash = heavyBikeTurnControls.score;
					PlayerPrefs.SetInt ("cash", heavyBikeTurnControls.cash);
					PlayerPrefs.Save ();
				}
				
				showPauseAd     = false;
				if (!isBundlePurchased.Equals ("true")) {
					manager.HideBanner ();
				}
				pauseadd = true ;
				PlayerPrefs.SetInt("KnockOutLevel",1) ;
				PlayerPrefs.SetInt("score",(0));
				bikeSelection.backToMode = true;
				Application.LoadLevel ("bikeSelectLevel 2");
				
				
				Time.timeScale = 1f;
				
				if(PlayerPrefs.GetInt("SoundOff") == 0){
					AudioListener.volume = 1f;}
			}
			// Resume undoes the pause: traffic on, banner hidden, back to Idle at normal speed,
			// and pauseadd re-armed so the next pause may request an ad again.
			if(GUI.Button(resumePos,string.Empty,resumeStyle)){
				audio.PlayOneShot(clickSound);
				TrafficManager.gameStatus = true;
				if (!isBundlePurchased.Equals ("true")) {
					manager.HideBanner ();
				}
				gameMode = "Idle";
				Time.timeScale = 1.0f;
				pauseadd = true ;
				showPauseAd = false;
				if(PlayerPrefs.GetInt("SoundOff") == 0){
					AudioListener.volume = 1f;}
				
			}
			
			// Restarts by reloading the current scene index after saving the score as cash, so
			// Start runs again and resets every mode flag.
			if(GUI.Button(pausenewGamePos,string.Empty,newGameStyle)){
				audio.PlayOneShot(clickSound);
				if (!isBundlePurchased.Equals ("true")) {
					manager.HideBanner ();
				}
				pauseadd = true ;
				showPauseAd = false;
				if (levelID == 0) {
					turnLevelcontrols.cash = turnLevelcontrols.score;
					PlayerPrefs.SetInt ("cash", turnLevelcontrols.cash);
					PlayerPrefs.Save ();
				} else if (levelID == 1) {
					heavyBikeTurnControls.cash = heavyBikeTurnControls.score;
					PlayerPrefs.SetInt ("cash", heavyBikeTurnControls.cash);
					PlayerPrefs.Save ();
				}
				Application.LoadLevel(Application.loadedLevel);
				PlayerPrefs.SetInt("score",(0));
				PlayerPrefs.SetInt("KnockOutLevel",1) ;
				Time.timeScale = 1;
				
				if(PlayerPrefs.GetInt("SoundOff") == 0){
					AudioListener.volume = 1f;}
			}
			
			GUI.EndGroup();
			
			
			break;
			
		case "GameOver":
			
			// Depth 0 draws this screen in front of GUI drawn at depth 1.
			GUI.depth = 0;

			labels.normal.textColor = new Color (200/255f, 230/255f, 255/255f, 1);

			showGameoverAd     = true;
			
			Time.timeScale = 0;
			
			//banner call
			
			if (showBanner) {
				// showBanner is cleared only inside this check, so with the bundle bought the
				// outer test stays true but nothing is shown.
				if (!isBundlePurchased.Equals ("true")) {
					manager.ShowBanner ();
					showBanner = false;
				}
			}
			// Counts this game-over once; the parity below alternates the ad type: the first
			// game-over (1, odd) requests ShowUnityADS, the second (2, even) the interstitial, and
			// so on, even across reloads.
			if (gameoverCounterOnce) {
				counterGameOver = counterGameOver + 1;
				gameoverCounterOnce = false;
			}
			
			if (counterGameOver % 2 == 1 && showOnce) {
				
				tallguygameover = true ;
				showOnce = false;
				
				if (tallguygameover) {
					if (!isBundlePurchased.Equals ("true")) {
						manager.ShowUnityADS ();
						tallguygameover = false;
					}
				}
				
				
			} else if (counterGameOver % 2 == 0 && showOnce) {
				tallguygameover = false;
				showOnce = false;
				 if(!tallguygameover){
					if (!isBundlePurchased.Equals ("true")) {
						manager.ShowLeadboltInterstitial ();
						tallguygameover = true;
					}
				}
				
			}
			
			// Disables the looping source only when sound is on; with sound off it is already
			// disabled in Start.
			if (PlayerPrefs.GetInt ("SoundOff") == 0) {
				audio.enabled = false;
			}
			
			
			// Score text comes from the controller chosen by levelID; the heading depends on the
			// timer.
			GUI.BeginGroup(grpRect);
			GUI.DrawTexture(pauseDialoguePos,overDialogue);
			string textScore = null ;

			//       heavy-------------------------
			if (levelID == 0) {
				
				textScore = turnLevelcontrols.score.ToString ();
			} else if (levelID == 1) {
				textScore = heavyBikeTurnControls.score.ToString ();
			}
			//       heavy end-------------------------
			
			
			
			if (GameObject.Find ("bikeParent").GetComponent<global_var> ().timer <= 0) {
				
				// Exactly one heading is drawn: the time-over texture when the timer is at or
				// below 0, the game-over texture otherwise.
				GUI.DrawTexture (new Rect ((Screen.width - Screen.width * 0.25f)/ 2, Screen.height * 0.27f, Screen.width * 0.25f, Screen.width * 0.25f*27/187 ), timeovertexture);
			}
			
			if (GameObject.Find ("bikeParent").GetComponent<global_var> ().timer > 0) {
				
				
				GUI.DrawTexture (new Rect ((Screen.width - Screen.width * 0.4f)/ 2, Screen.height * 0.22f, Screen.width * 0.4f, Screen.width * 0.4f*59/365 ), gameovertexture);
			}
			
			labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
			
			GUI.DrawTexture(new Rect (Screen.width* 0.27f, Screen.height* 0.385f, Screen.width* 0.07f, Screen.width* 0.07f*45/57) ,scoreDisplay);
			GUI.Label (new Rect (Screen.width * 0.36f,Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), textScore,labels );
			
			
			labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
			
			GUI.DrawTexture(new Rect (Screen.width* 0.56f, Screen.height* 0.37f, Screen.width* 0.05f, Screen.width* 0.05f*50/38) ,positionDisplay);
			// hitCount is updated only while the HUD is drawn, so this shows the hit count
			// from the last Idle frame.
			GUI.Label (new Rect (Screen.width * 0.635f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f),hitCount.ToString(),labels );
			
			
			// Back to bike selection: both banner and interstitial are hidden, score is saved as
			// cash and the "score" pref reset before the scene load.
			if(GUI.Button(menuPos,string.Empty,menuStyle)){
				
				if (!isBundlePurchased.Equals ("true")) {
					manager.HideBanner ();
					manager.HideLeadboltInterstitial ();
				}
				audio.PlayOneShot(clickSound);
				
				
				showGameoverAd = false;
				if (levelID == 0) {
					turnLevelcontrols.cash = turnLevelcontrols.score;
					PlayerPrefs.SetInt ("cash", turnLevelcontrols.cash);
					PlayerPrefs.Save ();
				} else if (levelID == 1) {
					heavyBikeTurnControls.cash = heavyBikeTurnControls.score;
					PlayerPrefs.SetInt ("cash", heavyBikeTurnControls.cash);
					PlayerPrefs.Save ();
				}
				PlayerPrefs.SetInt("score",(0));
				PlayerPrefs.SetInt("KnockOutLevel",1) ;
				bikeSelection.backToMode = true;
				Application.LoadLevel ("bikeSelectLevel 2");
				
				if(PlayerPrefs.GetInt("SoundOff") == 0){
					AudioListener.volume = 1f;}
			}
			
			
			
			// Retry reloads the current scene; Start then sets timeScale back to 1 and clears the
			// once-flags.
			if(GUI.Button(newGamePos,string.Empty,retryStyle)){
				
				
				if (!isBundlePurchased.Equals ("true")) {
					manager.HideBanner ();
					manager.HideLeadboltInterstitial ();
				}
				
				audio.PlayOneShot(clickSound);
				
				
				showGameoverAd = false;
				if (levelID == 0) {
					turnLevelcontrols.cash = turnLevelcontrols.score;
					PlayerPrefs.SetInt ("cash", turnLevelcontrols.cash);
					PlayerPrefs.Save ();
				} else if (levelID == 1) {
					heavyBikeTurnControls.cash = heavyBikeTurnControls.score;
					PlayerPrefs.SetInt ("cash", heavyBikeTurnControls.cash);
					PlayerPrefs.Save ();
				}
				PlayerPrefs.SetInt("score",(0));
				PlayerPrefs.SetInt("KnockOutLevel",1) ;
				Application.LoadLevel ((Application.loadedLevel));
				
				if(PlayerPrefs.GetInt("SoundOff") == 0){
					AudioListener.volume = 1f;}
			}
			
			GUI.EndGroup();
			
			break;
			
		// Unlocks the mode on every call, not only on a button press; the buttons set the same
		// pref again.
		case "LevelComplete":
			
			
			showLevelcompleteAd     = true;

			labels.normal.textColor = new Color (200/255f, 230/255f, 255/255f, 1);
			PlayerPrefs.SetString ("KnockOutUnlocked", "true");
			Time.timeScale = 0;
			
			// The interstitial and banner are requested once per LevelComplete screen thanks to
			// levelCompleteAdd.
			if (levelCompleteAdd) {
				if (!isBundlePurchased.Equals ("true")) {
					manager.ShowLeadboltInterstitial ();
					manager.ShowBanner ();
				}
				levelCompleteAdd = false;
			}
			
			if (PlayerPrefs.GetInt ("SoundOff") == 0) {
				AudioListener.volume = 0;
				audio.enabled = false;
			}
			
			
			GUI.BeginGroup(grpRect);
			GUI.DrawTexture(pauseDialoguePos,youwin);
			string levelScore = null ; 
			if (levelID == 0) {
				
				levelScore = turnLevelcontrols.score.ToString ();
			} else if (levelID == 1) {
				levelScore = heavyBikeTurnControls.score.ToString ();
			}
			
			labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
			
			// Read again here, so the level-complete screen shows the current knockdown count.
			hitCount = Turngangster.hitCount;
			
			
			GUI.DrawTexture(new Rect (Screen.width* 0.27f, Screen.height* 0.385f, Screen.width* 0.07f, Screen.width* 0.07f*45/57) ,scoreDisplay);
			GUI.Label (new Rect (Screen.width * 0.36f,Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), levelScore,labels );
			
			labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
			
			GUI.DrawTexture(new Rect (Screen.width* 0.56f, Screen.height* 0.37f, Screen.width* 0.05f, Screen.width* 0.05f*50/38) ,positionDisplay);
			GUI.Label (new Rect (Screen.width * 0.635f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f),hitCount.ToString(),labels );
			
			
			// Uses the pause-dialog button rects, so Update's touch enlargement applies to these
			// buttons too.
			if(GUI.Button(pausemenuPos,string.Empty,menuStyle)){

				PlayerPrefs.SetString ("KnockOutUnlocked", "true");
				audio.PlayOneShot(clickSound);
				
				showLevelcompleteAd = false;
				if (!isBundlePurchased.Equals ("true")) {
					manager.HideBanner ();
					manager.HideLeadboltInterstitial ();
				}
				if (levelID == 0) {
					turnLevelcontrols.cash = turnLevelcontrols.score;
					PlayerPrefs.SetInt ("cash", turnLevelcontrols.cash);
					PlayerPrefs.Save ();
				} else if (levelID == 1) {
					heavyBikeTurnControls.cash = heavyBikeTurnControls.score;
					PlayerPrefs.SetInt ("cash", heavyBikeTurnControls.cash);
					PlayerPrefs.Save ();
				}
				PlayerPrefs.SetInt("score",(0));
				Time.timeScale = 0;
				bikeSelection.backToMode = true;
				Application.LoadLevel ("bikeSelectLevel 2");
				if(PlayerPrefs.GetInt("SoundOff") == 0){
					AudioListener.volume = 1f;}
			}
			
			
			
			// Replay reloads the current scene after saving the score as cash; "KnockOutLevel" is
			// left unchanged here.
			if(GUI.Button (pausenewGamePos,string.Empty,replayStyle)){
				audio.PlayOneShot(clickSound);
				
				
				showLevelcompleteAd = false;
				if (levelID == 0) {
					turnLevelcontrols.cash = turnLevelcontrols.score;
					PlayerPrefs.SetInt ("cash", turnLevelcontrols.cash);
					PlayerPrefs.Save ();
				} else if (levelID == 1) {
					heavyBikeTurnControls.cash = heavyBikeTurnControls.score;
					PlayerPrefs.SetInt ("cash", heavyBikeTurnControls.cash);
					PlayerPrefs.Save ();
				}
				if (!isBundlePurchased.Equals ("true")) {
					manager.HideBanner ();
					manager.HideLeadboltInterstitial ();
				}
				PlayerPrefs.SetInt("score",(0));
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale = 1;
				
				if(PlayerPrefs.GetInt("SoundOff") == 0){
					AudioListener.volume = 1f;}
				
			}
			
			// Next picks the scene by rider: levelID 0 loads "sceneNewEnv", levelID 1 loads
			// "heavyBikeEnvoirment"; both save cash and set "KnockOutLevel" to 1 before the load
			// takes effect.
			if(GUI.Button (resumePos,string.Empty,nextStyle)){
				audio.PlayOneShot(clickSound);
				if (!isBundlePurchased.Equals ("true")) {
					manager.HideBanner ();
					manager.HideLeadboltInterstitial ();
				}
				
				showLevelcompleteAd = false;
				if (levelID == 0) {
					turnLevelcontrols.cash = turnLevelcontrols.score;
					PlayerPrefs.SetInt ("cash", turnLevelcontrols.cash);
					PlayerPrefs.Save ();
					PlayerPrefs.SetString ("KnockOutUnlocked", "true");
					PlayerPrefs.SetInt("KnockOutLevel",1) ;
					Application.LoadLevel ("sceneNewEnv");
				} else if (levelID == 1) {
					heavyBikeTurnControls.cash = heavyBikeTurnControls.score;
					PlayerPrefs.SetInt ("cash", heavyBikeTurnControls.cash);
					PlayerPrefs.SetString ("KnockOutUnlocked", "true");
					PlayerPrefs.SetInt("KnockOutLevel",1) ;
					Application.LoadLevel ("heavyBikeEnvoirment");
					PlayerPrefs.Save ();
				}
				Time.timeScale = 0;
				
				
				if(PlayerPrefs.GetInt("SoundOff") == 0){
					AudioListener.volume = 1f;}
			}
			GUI.EndGroup();
			
			break;
			
		default :
			// Any unknown mode string falls back to the HUD on the next call.
			gameMode = "Idle";
			break;
		}
	} 
	

	// Update is called once per frame
	void Update ()
	{
		// Touch positions have their origin at the bottom-left, GUI rects at the top-left, so y is
		// flipped: height 720 and touch y 100 give GUI y 620.
		foreach (Touch touch in Input.touches) {
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
				Vector2 touchPosition = new Vector2 (touch.position.x, Screen.height - touch.position.y);
				// Pressed look: 22% wide instead of 20% and moved 1% left and up, which keeps the
				// horizontal centre (0.62 + 0.11 = 0.63 + 0.10 = 0.73 of width). The test uses the
				// current rect, so a finger on the enlarged edge keeps it enlarged.
				if (resumePos.Contains (touchPosition)) {
					resumePos = new Rect(grpRect.width*0.62f, grpRect.height * 0.49f, 
					                         grpRect.width * 0.22f, grpRect.width * 0.22f*75/275);
				} else {
					
					resumePos = new Rect(grpRect.width*0.63f, grpRect.height * 0.5f, 
					                         grpRect.width * 0.2f, grpRect.width * 0.2f*75/275);
				}
				if (pausemenuPos.Contains (touchPosition)) {
				
					pausemenuPos = new Rect(grpRect.width*0.39f, grpRect.height * 0.49f, 
					                            grpRect.width * 0.22f, grpRect.width * 0.22f*75/275);
					
				} else {
					
					pausemenuPos = new Rect(grpRect.width*0.4f, grpRect.height * 0.5f, 
					                            grpRect.width * 0.2f, grpRect.width * 0.2f*75/275);
				}
				if (levelclearMenu.Contains (touchPosition)) {
				
					levelclearMenu = new Rect(grpRect.width*0.67f, grpRect.height * 0.64f, 
						grpRect.width * 0.22f, grpRect.width * 0.22f*75/275);
				
				} else {

					levelclearMenu = new Rect(grpRect.width*0.68f, grpRect.height * 0.65f, 
						grpRect.width * 0.2f, grpRect.width * 0.2f*75/275);
				}
				if (pausenewGamePos.Contains (touchPosition)) {
					pausenewGamePos = new Rect(grpRect.width*0.16f, grpRect.height * 0.49f, 
					                               grpRect.width * 0.22f, grpRect.width * 0.22f*75/275);
					
				} else {
					
					pausenewGamePos = new Rect(grpRect.width*0.17f, grpRect.height * 0.5f, 
					                               grpRect.width * 0.2f, grpRect.width * 0.2f*75/275);
				}
				if (levelclearRestart.Contains (touchPosition)) {
					
					levelclearRestart = new Rect(grpRect.width*0.44f, grpRect.height * 0.64f, 
						grpRect.width * 0.22f, grpRect.width * 0.22f*75/275);
				} else {
					
					levelclearRestart = new Rect(grpRect.width*0.45f, grpRect.height * 0.65f, 
						grpRect.width * 0.2f, grpRect.width * 0.2f*75/275);
					
				}
			
				if (menuPos.Contains (touchPosition)) {
					
					menuPos = new Rect(grpRect.width*0.54f, grpRect.height * 0.49f, 
					                       grpRect.width * 0.22f, grpRect.width * 0.22f*75/275);
				} else {
					
					menuPos = new Rect(grpRect.width*0.55f, grpRect.height * 0.5f, 
					                       grpRect.width * 0.2f, grpRect.width * 0.2f*75/275);
				}
				if(newGamePos.Contains(touchPosition)){

					newGamePos = new Rect(grpRect.width*0.24f, grpRect.height * 0.49f, 
					                      grpRect.width * 0.22f, grpRect.width * 0.22f*75/275);
				}else{
					newGamePos = new Rect(grpRect.width*0.25f, grpRect.height * 0.5f, 
					                      grpRect.width * 0.2f, grpRect.width * 0.2f*75/275);
				}
				
				// The touch test and rebuild use x = 0.87 of width, while Start sets 0.78.
				if (pausePos.Contains (touchPosition)) {

					pausePos = new Rect(Screen.width * 0.86f, 9, Screen.width * 0.12f,Screen.width * 0.12f);
				} else {

					pausePos = new Rect(Screen.width * 0.87f, 10, Screen.width * 0.1f,Screen.width * 0.1f);
				}
			} else {

				// A touch that ended or was cancelled puts every rect back to normal size. Each
				// touch rewrites all rects, so with several fingers down the last one in
				// Input.touches decides.
				pausenewGamePos = new Rect (grpRect.width * 0.17f, grpRect.height * 0.5f,
				                           grpRect.width * 0.2f, grpRect.width * 0.2f * 75 / 275);
				levelclearRestart = new Rect (grpRect.width * 0.45f, grpRect.height * 0.65f,
				                             grpRect.width * 0.2f, grpRect.width * 0.2f * 75 / 275);
				levelclearMenu = new Rect (grpRect.width * 0.68f, grpRect.height * 0.65f,
				                          grpRect.width * 0.2f, grpRect.width * 0.2f * 75 / 275);
				menuPos = new Rect (grpRect.width * 0.55f, grpRect.height * 0.5f,
				                   grpRect.width * 0.2f, grpRect.width * 0.2f * 75 / 275);
				newGamePos = new Rect (grpRect.width * 0.25f, grpRect.height * 0.5f,
				                      grpRect.width * 0.2f, grpRect.width * 0.2f * 75 / 275);
				resumePos = new Rect (grpRect.width * 0.63f, grpRect.height * 0.5f,
				                     grpRect.width * 0.2f, grpRect.width * 0.2f * 75 / 275);
				pausemenuPos = new Rect (grpRect.width * 0.4f, grpRect.height * 0.5f,
				                        grpRect.width * 0.2f, grpRect.width * 0.2f * 75 / 275);
				pausePos = new Rect (Screen.width * 0.87f, 10, Screen.width * 0.1f, Screen.width * 0.1f);
				continueRect=new Rect(Screen.width * 0.49f,Screen.height * 0.68f,Screen.width * 0.35f,Screen.width * 0.35f*69/512);


			}
		}
		if(PlayerPrefs.GetInt("SoundOff") == 0){

		}else{
			// Paused every frame while sound is off, so anything started on this source stays
			// silent.
			audio.Pause();
		}
		

		/* Andriod Back button */

		if (Input.GetKeyDown (KeyCode.Escape)) {

			// Escape (the Android back key) toggles pause only while the run has started and the
			// rider is alive, and only from Idle or Pause; on GameOver or LevelComplete it plays
			// the click and does nothing else.
			audio.PlayOneShot (clickSound);
			if (levelID == 0) {
				// Same pause steps as the HUD pause button, including the once-per-pause ad via
				// pauseadd.
				if (turnLevelcontrols.startGame && !turnLevelcontrols.isdead) {
					if (gameMode == "Idle") {

						Time.timeScale = 0;
						gameMode = "Pause";
						if (!isBundlePurchased.Equals ("true")) {
							manager.ShowBanner ();
						}
						if (pauseadd) {
							if (!isBundlePurchased.Equals ("true")) {
								manager.ShowUnityADS ();
							}
							pauseadd = false;
						}
						if (PlayerPrefs.GetInt ("SoundOff") == 0) {
							AudioListener.volume = 0;

						}

					} else if (gameMode.Equals ("Pause")) {
						// Resume from Escape mirrors the resume button: traffic on, normal speed,
						// volume back if sound is on, banner hidden, pauseadd re-armed.
						showPauseAd = false;
						TrafficManager.gameStatus = true;
						gameMode = "Idle";
						Time.timeScale = 1.0f;

						if (PlayerPrefs.GetInt ("SoundOff") == 0) {
							AudioListener.volume = 1f;
						}
						if (!isBundlePurchased.Equals ("true")) {
							manager.HideBanner ();
						}
						pauseadd = true;
					}
				}// for level 1
			}

			// for level 2
			if (levelID == 1) {
				// Same toggle for the tallguy rider, reading heavyBikeTurnControls.
				if (heavyBikeTurnControls.startGame && !heavyBikeTurnControls.isdead) {
					if (gameMode == "Idle") {
						Time.timeScale = 0;
						gameMode = "Pause";
						if (!isBundlePurchased.Equals ("true")) {
							manager.ShowBanner ();
						}
						if (pauseadd) {

							if (!isBundlePurchased.Equals ("true")) {
								manager.ShowUnityADS ();
							}
							pauseadd = false;
						}
						if (PlayerPrefs.GetInt ("SoundOff") == 0) {
							AudioListener.volume = 0;
						}
					} else if (gameMode.Equals ("Pause")) {
						showPauseAd = false;
						TrafficManager.gameStatus = true;
						gameMode = "Idle";
						Time.timeScale = 1.0f;

						if (PlayerPrefs.GetInt ("SoundOff") == 0) {
							AudioListener.volume = 1f;
						}
						if (!isBundlePurchased.Equals ("true")) {
							manager.HideBanner ();
						}
						pauseadd = true;
					}
				}
			}
		}


	}
	private int GetFontSize(int Ratio)
	{
		
		
		// Integer division on the smaller screen side: 1280x720 with Ratio 24 gives 720 / 24 = 30;
		// a Ratio of 0 would throw DivideByZeroException.
		return Mathf.Min (Screen.width, Screen.height) / Ratio;
		
	}
	
}
