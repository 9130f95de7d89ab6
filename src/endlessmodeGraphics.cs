/*
 * Draws the in-game interface for two bike-riding scenes with Unity's immediate-mode GUI, and the
 * static string gameMode picks which screen OnGUI draws on each pass. Start caches rectangles
 * scaled to the screen and reads player preferences. OnGUI reads the static score, distance,
 * stamina and death state from endlessmodeControl or endlessTallguyControl, chosen by scene name,
 * and its buttons move the mode between Idle, Pause, GameOver and LevelComplete or load another
 * scene. Update toggles pause on Escape, enlarges whichever button is being touched and times out
 * the "Video not available!" notice. gameoverstatus, onMediaFinished and onModuleFailed change the
 * mode or raise that notice without drawing anything.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//This code is used to Handle the endless Mode graphics of the game.


public class endlessmodeGraphics: MonoBehaviour {
	/// <summary>
	/// One shared ads object for the whole component. Every call on it in this class is skipped
	/// when the "bundlePurchase" preference reads "true".
	/// </summary>
	private AdsManager manager=AdsManager.SharedObject();
	/// <summary>
	/// Static, so the value outlives scene reloads. The GameOver branch sets it and then reads it
	/// straight away to decide whether to make an ad call.
	/// </summary>
	public static bool gameoverbool=true;
	public static bool tallguygameover=true;

	/// <summary>
	/// These four flags are cleared in DoneVideo, one for each scene and levels combination. As
	/// statics they stay cleared across scene reloads in the same run.
	/// </summary>
	public static bool showContinueEndless=true;
	public static bool showContinueTimetrail=true;
	public static bool showContinueEndlessHeavy=true;
	public static bool showContinueTimetrailHeavy=true;
	public static int gameOverCounter=1;

	public Transform player;

	public Texture youwin;
	private Rect levelclearMenu;
	private Rect levelclearRestart;

	public GUIStyle menuStyle = new GUIStyle();
	public GUIStyle labels;
	public GUIStyle pauseStyle;
	public GUIStyle nextStyle;
	public GUIStyle resumeStyle;
	public GUIStyle newGameStyle;
	public GUIStyle retryStyle;
	public GUIStyle replayStyle;
	public GUIStyle continueStyle;
	public GUIStyle okStyle;
	public GUIStyle NothanksStyle;
	public Texture watchVideo;

	public Texture continuedialog;
	public AudioClip clickSound;


	/// <summary>
	/// Lets the game-over ad choice run only once per scene instance, even though OnGUI repeats the
	/// GameOver branch on every pass. Start resets it to true.
	/// </summary>
	private bool showOnce;

	public Texture2D scoreDisplay;
	public Texture2D positionDisplay;
	public Texture2D checkPointDisplay;
	public Texture2D pauseDialogue;
	public Texture2D filledCircle1;
	public Texture2D overDialogue;
	public Texture2D scoreTexture;
	public Texture2D distanceTexture;
	public Texture2D timerTexture;
	/// <summary>
	/// True while the next pause may trigger a video ad. It goes false after the first pause and
	/// back to true on resume, menu or new game, so there is at most one ad per pause.
	/// </summary>
	private bool pauseadd;

	private Rect dpGrp;
	public Texture timeovertexture;
	public Texture gameovertexture;

	public static Rect pausePos;
	private Rect pausePosBtn;

	private Rect grpRect;
	private Rect pauseDialoguePos;
	private Rect resumePos;
	private Rect menuPos;
	private Rect pausenewGamePos;
	private Rect pausemenuPos;
	private Rect newGamePos;

	private float w;//width of the screen
	private float h;//height of the screen



	public static string gameMode; //"Idle", "Pause", "GameOver", "DoneVideo", "LevelComplete", "LoadingLevel"
	string textTime;
	static int secs;
	static int mins;
	/// <summary>
	/// Read from the "levels" preference. 0 shows distance, 1 shows a countdown timer and
	/// checkpoints out of 5. Any other value draws neither.
	/// </summary>
	int levels;
	int distance;
	private bool showBanner;


	public Texture2D staminaBar;
	private bool showPauseAd;
	private bool showGameoverAd;
	private bool showLevelcompleteAd;
	public int chances;
	private bool gameoverCounterOnce;
	/// <summary>
	/// Static game-over count that persists across reloads. Its parity picks the ad type on each
	/// game over.
	/// </summary>
	public static int counterGameOver;
	
	/// <summary>
	/// From the "show" preference. 0 restricts the pause button and disables resume and new game, 1
	/// enables them and allows ads, and leaving through Menu while it is 0 writes 2.
	/// </summary>
	int showTutorial;
	private int staminaCounter;
	private Rect continueRect;
	public Texture clockBG;  
	public Texture clockFG;
	float clockFGMaxWidth;
	float currentHealth;
	int btnHealthX, btnHealthY;
	int btnHealthWidth, btnHealthHeight;
	float newBarWidth;
	/// <summary>
	/// The ratio MAX_HEALTH / INITIAL_HEALTH sets how much of the stamina fill is drawn. Both are
	/// static and get their starting values outside this class.
	/// </summary>
	public static float MAX_HEALTH;
	public static int INITIAL_HEALTH;
	private bool showContinue;
	private int levelID;
	private string isBundlePurchased;
	/// <summary>
	/// Makes the level-complete ads fire only once, although the LevelComplete branch runs on every
	/// GUI pass.
	/// </summary>
	private bool levelCompleteAdd;

	public Texture checkpointTexture;
	private bool started;
	private bool death;
	private bool emptyStamina;
	/// <summary>
	/// While true, OnGUI shows "Video not available!". Update adds real elapsed time to adder and
	/// clears this flag after 1.5 seconds.
	/// </summary>
	private bool videoUnavailable;
	float adder;
	private bool resize;
	/// <summary>
	/// Computed from realtimeSinceStartup, not Time.deltaTime. The notice often appears while
	/// timeScale is 0, when scaled delta time would stay zero and the notice would never expire.
	/// </summary>
	public static float deltaTime;
	static float _lastframetime;
	private static Dictionary<string,int> bg;
	/// <summary>
	/// Runs once per scene load and puts all per-scene state back to its start values. The statics
	/// are left alone, so counterGameOver and the showContinue flags carry over.
	/// </summary>
	void Start () {
		// A missing key or any value other than "true" counts as not purchased, which keeps every
		// ad call active.
		isBundlePurchased=PlayerPrefs.GetString("bundlePurchase");
		levelCompleteAdd=true;
		if(!isBundlePurchased.Equals ("true")){
			manager.HideBanner();
		}
		// 0 for the endlessMode scene and 1 for heavybikeGame. Any other scene leaves the default
		// 0.
		if(Application.loadedLevelName.Equals("endlessMode"))
		{
			levelID=0;
		}
		else if(Application.loadedLevelName.Equals("heavybikeGame"))
		{
			levelID=1;
		}
		clockFGMaxWidth = clockFG.width;
		showContinue=false;
		// Sizes come from the screen height alone. At 720 px high, width = 324 and height =
		// (int)(324 × 65/320) = (int)65.8 = 65.
		btnHealthWidth = (int)((Screen.height) *  .45f);
		btnHealthHeight = (int)((Screen.height) * ( .45f) * 65f / 320f);
		
		btnHealthX = (int)((Screen.height) *  1.1365f);
		btnHealthY = (int)((Screen.height) * 0.03f);
		currentHealth = 102f;
		// The continue area keeps a 512:69 aspect. At 1280 px wide it is 448 × 60.4 px. Update
		// swaps it for a larger rect while it is touched.
		continueRect=new Rect(Screen.width*0.49f,Screen.height *0.68f, Screen.width *0.35f, Screen.width *0.35f * 69f/512f);
		showTutorial=PlayerPrefs.GetInt ("show");
		// timeScale is global and outlives scene loads. The pause, game-over and level-complete
		// screens set it to 0, so it is reset here or the new scene would start frozen.
		Time.timeScale=1;	
		Time.fixedDeltaTime = 0.020f;
		gameMode = "Idle";
		showOnce=true;
		gameoverCounterOnce=true;
		chances=3;
		showBanner=true;
		levels=PlayerPrefs.GetInt("levels");
		showPauseAd=false;
		showGameoverAd=false;
		showLevelcompleteAd=false;
		pauseadd=true;

		// A "SoundOff" value of 0 means sound is on. Any nonzero value mutes, both here and in
		// Update.
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			audio.playOnAwake=true;
		} else {
			audio.Pause();
		}


		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			GetComponent<AudioSource>().enabled=true;
		} else {
			GetComponent<AudioSource>().enabled=false;
		}

		w = Screen.width;
		h = Screen.height;

		// Uses the shorter screen side. At 1280×720 the label font is 720/24 = 30.
		labels.fontSize = GetFontSize(24);

		dpGrp=new Rect(w*0.02f,h*0.02f,w*0.5f,w*0.5f);
				
		pausePos=new Rect(Screen.width*0.78f, 10f, Screen.width*0.1f, Screen.width*0.1f);
		pausePosBtn=new Rect(Screen.width*0.93f,Screen.height*0.04f,Screen.width*0.05f,Screen.width*0.05f);
		
		grpRect=new Rect(0,0,w,h);
		// Centred dialog 80% of screen width, with a 512:226 aspect. At 1280×720 it is 1024 × 452
		// at (128, 134). The pause, game-over and level-complete screens all reuse it.
		pauseDialoguePos=new Rect((Screen.width-Screen.width*0.8f)/2,(Screen.height-Screen.width*0.8f* 226/512)/2,Screen.width*0.8f,Screen.width*0.8f* 226/512);
		// Buttons are 20% of screen width with a 275:75 aspect. At 1280 px that is 256 × 69.8, and
		// all of them sit at half the screen height.
		resumePos=new Rect(grpRect.width*0.63f, grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f * 75f/275f);
		pausenewGamePos=new Rect(grpRect.width*0.17f, grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f * 75f/275f);
		pausemenuPos=new Rect(grpRect.width*0.4f, grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f * 75f/275f);
		
		menuPos=new Rect(grpRect.width*0.55f, grpRect.height*0.5f, grpRect.width*0.2f, grpRect.width*0.2f * 75f/275f);
		newGamePos=new Rect(grpRect.width*0.25f, grpRect.height*0.5f, grpRect.width*0.2f, grpRect.width*0.2f * 75f/275f);

		// These two rects are kept at rest size and pressed size by Update.
		levelclearRestart=new Rect( grpRect.width*0.45f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f * 75f/275f);
		levelclearMenu= new Rect(grpRect.width*0.68f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f * 75f/275f);
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			AudioListener.volume = 1;
			
		} else {
			AudioListener.volume = 0;
		}
		// Sets the baseline for the first real-time delta Update measures.
		_lastframetime=Time.realtimeSinceStartup;

	}//Start

/// <summary>
/// Unity can call this several times per frame, once per GUI event. Each call draws the current
/// gameMode screen and handles its buttons, and a button can change gameMode partway through.
/// </summary>
void OnGUI(){
	
		// Drawn ahead of the switch, so the notice shows over any mode until Update clears it.
		if(videoUnavailable)
		{
			GUI.depth=1;
			labels.fontSize =System.Convert.ToInt32(Screen.width * 0.05);
			GUI.Label(new Rect(Screen.width*0.3f, Screen.height*0.1f, Screen.width*1.5f, Screen.width * 0.7f * 104f/402f),"Video not available!",labels);
		}
					
	switch(gameMode)
	{
		// Gameplay HUD. It is drawn only once the controller reports the game as started and the
		// rider as not dead.
		case "Idle":
			// Copies the static state of the controller that matches the scene. In any other scene
			// the fields keep their last values, false by default, so no HUD is drawn.
			if(Application.loadedLevelName.Equals("endlessMode"))
			{
				started=endlessmodeControl.startGame;
				death=endlessmodeControl.isdead;
				emptyStamina=endlessmodeControl.emptyStamina;
			}
			if(Application.loadedLevelName.Equals("heavybikeGame"))
			{
				started=endlessTallguyControl.startGame;
				death=endlessTallguyControl.isdead;
				emptyStamina=endlessTallguyControl.emptyStamina;
			}
			if(!death && started)
			{
				// Stamina refill. If the controller flags empty stamina, the score is at least
				// 1000 and the counter is at 0, then 1000 points buy a full bar; for example, a
				// score of 1450 becomes 450. The flag is cleared either way, so the check runs
				// once each time it is raised.
				if(emptyStamina)
				{
					if(Application.loadedLevelName.Equals("endlessMode"))
					{
					
						endlessmodeControl.emptyStamina=false;
						if(endlessmodeControl.score>=1000 && endlessmodeControl.staminaBarCounter==0){
							Time.timeScale=1;
							
							endlessmodeControl.staminaBarCounter=INITIAL_HEALTH;
							MAX_HEALTH=INITIAL_HEALTH;
							endlessmodeControl.score-=1000;
							staminaBar=(Texture2D)Resources.Load("staminabr-Green_BG");
						}
				}
					if(Application.loadedLevelName.Equals("heavybikeGame"))
					{
						endlessTallguyControl.emptyStamina=false;
						if(endlessTallguyControl.score>=1000 && endlessTallguyControl.staminaBarCounter==0){
							endlessTallguyControl.staminaBarCounter=INITIAL_HEALTH;							
							MAX_HEALTH=INITIAL_HEALTH;

							endlessTallguyControl.score-=1000;
							staminaBar=(Texture2D)Resources.Load("staminabr-Green_BG");
									
						}
					}
						
				}

				// The fill length scales with MAX_HEALTH / INITIAL_HEALTH. With btnHealthWidth
				// 324, a full bar is 324/1.39 ≈ 233 px, and with MAX_HEALTH at half of
				// INITIAL_HEALTH it is ≈ 116.5 px.
				if(MAX_HEALTH == INITIAL_HEALTH)
				{
				
					
					newBarWidth = btnHealthWidth/1.39f;
				}else 
				{
					currentHealth = MAX_HEALTH;
					newBarWidth = (currentHealth/INITIAL_HEALTH) * btnHealthWidth/1.39f;
				}
				
				// Width and height are passed swapped, so the bar background stands tall and
				// narrow on the left edge.
				GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.27f ,btnHealthHeight, btnHealthWidth), staminaBar);
				if(MAX_HEALTH > 0)
				{
					// Both size values are negative: the width is -0.4 × btnHealthHeight and the
					// height is -newBarWidth. The rect therefore spans back toward smaller x and y
					// from its anchor, and the fill grows upward from near the bottom of the
					// background.
					GUI.DrawTexture(new Rect(Screen.width * 0.043f,Screen.height * 0.645f, btnHealthHeight-(btnHealthHeight*1.4f), -newBarWidth), clockFG);//clockfg
				}


				GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
				
				// Draws one dot per remaining chance, filled from the top. With chances = 2 only
				// the dots at 15% and 23% of screen height appear.
				if(chances>=3){
					GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.06f,Screen.height*0.31f,Screen.width*0.04f*41/55f,Screen.width*0.04f),filledCircle1);
				}
				if(chances>=2){
					GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.06f,Screen.height*0.23f,Screen.width*0.04f*41/55f,Screen.width*0.04f),filledCircle1);
				}
				if(chances>=1){
					GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.06f,Screen.height*0.15f,Screen.width*0.04f*41/55f,Screen.width*0.04f),filledCircle1);
				}
				
			GUI.DrawTexture(new Rect(Screen.width*0f,Screen.height*0.03f,Screen.width*0.15f,Screen.width*0.15f*55/215),scoreTexture);
			labels.fontSize =System.Convert.ToInt32(Screen.width * 0.022f);
			// Stays null if the scene matches neither controller. The label then has nothing to
			// show.
			string scoreText=null;
			if(levels==1)
			{
				GUI.DrawTexture(new Rect(Screen.width*0f,Screen.height*0.19f,Screen.width*0.15f,Screen.width*0.15f*55/215),timerTexture);
			}
			if(Application.loadedLevelName.Equals("heavybikeGame"))
			{
				distance=(int)endlessTallguyControl.distance;
				scoreText=endlessTallguyControl.score.ToString();
				if(levels==1)
				{
					// Finds the rider by name on every GUI pass. A timer of 125.7 gives secs = 5
					// and mins = 2, displayed as "02 : 05".
					float timer=GameObject.Find("Player").GetComponent<trackEndless>().timer;
					secs= (int)(timer % 60);
					mins=(int)(timer /60);				
					textTime = string.Format("{0:00} : {1:00}",mins,secs);
					GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.205f,Screen.width*0.05f,Screen.width*0.05f),textTime,labels);	
				}
			}
			else if(Application.loadedLevelName.Equals("endlessMode"))
			{
				distance=(int)endlessmodeControl.distance;
				scoreText=endlessmodeControl.score.ToString();
				if(levels==1)
				{
					float timer=GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<trackEndless>().timer;
					secs= (int)(timer % 60);
					mins=(int)(timer /60);				
					textTime = string.Format("{0:00} : {1:00}",mins,secs);
					GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.205f,Screen.width*0.05f,Screen.width*0.05f),textTime,labels);	
				}
			}
			string distanceCounter=null;
			// Distance mode shows metres travelled. Timed mode shows checkpoints passed against a
			// goal of 5, for example "3/5".
			if(levels==0)
			{
				GUI.DrawTexture(new Rect(Screen.width*0f,Screen.height*0.11f,Screen.width*0.15f,Screen.width*0.15f*55/215),distanceTexture);
				distanceCounter=distance.ToString();
			}
			else if(levels==1)
			{
				GUI.DrawTexture(new Rect(Screen.width*0f,Screen.height*0.11f,Screen.width*0.15f,Screen.width*0.15f*55/215),checkpointTexture);
				distanceCounter=trackEndless.checkPoints+"/5";
			}
				GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.125f,Screen.width*0.05f,Screen.width*0.05f),distanceCounter,labels);
				GUI.Label(new Rect(Screen.width*0.02f,Screen.height*0.045f,Screen.width*0.05f,Screen.width*0.05f),scoreText,labels);
				GUI.EndGroup();
				// When showTutorial is 0 on the heavy bike scene, the pause button only works
				// while the rider's tilt equals 14. GUI.enabled stays as set for the controls
				// drawn after it.
				if(showTutorial==1){
					GUI.enabled=true;
					
				}
				else if(showTutorial==0 && levelID==1){
					if(GameObject.Find("Player").transform.root.GetComponent<translate>().tilt==14){
						GUI.enabled=true;
					}
					else if(GameObject.Find("Player").transform.root.GetComponent<translate>().tilt !=14){
						GUI.enabled=false;
						
					}
					
					
				}
				// Pausing freezes time, sets TrafficManager.gameStatus to false and mutes the
				// listener. Resume and Escape undo each of these.
				if(GUI.Button(pausePosBtn,"",pauseStyle))
				{	
					if(showTutorial==0){
						// Setting tilt to 16 moves it off 14, which disables the pause button
						// again after one use in tutorial mode.
						GameObject.Find("Player").transform.root.GetComponent<translate>().tilt=16;
						
					}
					audio.PlayOneShot(clickSound);
					// Only the first pause since the last resume can show a video ad, and only
					// outside tutorial mode.
					if(pauseadd==true){
						if(showTutorial==1 && !isBundlePurchased.Equals ("true")){
							manager.ShowUnityADS();
						}
						
						pauseadd=false;
					}
			
						if(showTutorial==1 && !isBundlePurchased.Equals ("true")){
							manager.ShowBanner();
						}
					Time.timeScale=0;
					gameMode="Pause";
					
					TrafficManager.gameStatus=false;
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume=0;
					}
				}
			}
					
		break;
		
		// Pause screen. timeScale is set to 0 again on every pass, so nothing can restart the game
		// while the dialog is up.
		case "Pause":
			GUI.depth=1;
			Time.timeScale=0;
			showPauseAd=true;
			
			GUI.BeginGroup(grpRect);			
			GUI.DrawTexture(pauseDialoguePos,pauseDialogue);
			// Menu keeps the run's score as cash, clears the saved score and returns to the
			// selection scene with backToMode set.
			if(GUI.Button(pausemenuPos,"",menuStyle))
			{
				
				audio.PlayOneShot(clickSound);
				TrafficManager.gameStatus=true;	
				if(Application.loadedLevelName.Equals("heavybikeGame"))
				{
					endlessTallguyControl.cash=endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash",endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}
				else if(Application.loadedLevelName.Equals("endlessMode"))
				{
					endlessmodeControl.cash=endlessmodeControl.score;
					PlayerPrefs.SetInt("cash",endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				// A tutorial run marks the tutorial as done, then overwrites the cash just saved
				// with 0, so no earnings carry over from it.
				if(showTutorial==0)
				{
					PlayerPrefs.SetInt("show",2);
					PlayerPrefs.SetInt("cash",0);
				}
				showPauseAd=false;
				if(showTutorial==1 && !isBundlePurchased.Equals ("true")){
					
					manager.HideBanner();
				}
				
				pauseadd=true;
				PlayerPrefs.SetInt("KnockOutLevel",1);
				PlayerPrefs.SetInt("score",0);
				bikeSelection.backToMode=true;
				Application.LoadLevel("bikeSelectLevel 2");
				// Statements after LoadLevel still run in this pass. timeScale is global, so
				// restoring it here carries into the next scene.
				Time.timeScale = 1;	
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
					AudioListener.volume=1;
				}
			}	
			// In tutorial mode Resume and New Game are drawn disabled. Menu is drawn above this
			// line and keeps whatever state GUI.enabled already had.
			if(showTutorial==0){
					GUI.enabled=false;
			}
			else if(showTutorial==1){
				GUI.enabled=true;
			}
			// Resume is the only pause exit that keeps the current scene and run. It undoes the
			// pause steps and returns to Idle.
			if(GUI.Button(resumePos,"",resumeStyle))
			{
				audio.PlayOneShot(clickSound);
				TrafficManager.gameStatus=true;
				if(!isBundlePurchased.Equals ("true")){
					manager.HideBanner();
				}
				gameMode="Idle";
				Time.timeScale=1;
				pauseadd=true;
				showPauseAd=false;
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
					AudioListener.volume=1;
				}
			}
				
			// New game banks the score as cash, then reloads the current scene by index, and Start
			// resets the per-scene state.
			if(GUI.Button(pausenewGamePos,"",newGameStyle))
			{
				audio.PlayOneShot(clickSound);
				TrafficManager.gameStatus=true;
				if(!isBundlePurchased.Equals ("true")){
					manager.HideBanner();
				}
				pauseadd=true;
				showPauseAd=false;
				if(Application.loadedLevelName.Equals("heavybikeGame"))
				{
					endlessTallguyControl.cash=endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash",endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}
				else if(Application.loadedLevelName.Equals("endlessMode"))
				{
					endlessmodeControl.cash=endlessmodeControl.score;
					PlayerPrefs.SetInt("cash",endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				Application.LoadLevel(Application.loadedLevel);
				PlayerPrefs.SetInt("score", 0);
				PlayerPrefs.SetInt("KnockOutLevel",1);
				Time.timeScale=1;
				
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
					AudioListener.volume=1;
				}
			}
			GUI.EndGroup();
		break;
		
		// Game-over screen. The ad logic is guarded so it runs once per scene instance, while
		// drawing and buttons repeat on every pass.
		case "GameOver":
			GUI.depth=0;
			labels.normal.textColor=new Color(200f/255f,230f/255f,255f/255f,1f);
			showGameoverAd=true;
			Time.timeScale=0;
			// showBanner is reset only in Start, so the banner request is made once per scene
			// load.
			if(showBanner && !isBundlePurchased.Equals ("true")){
				manager.ShowBanner();
				showBanner=false;
			}
			if(Application.loadedLevelName.Equals("heavybikeGame"))
			{
				
				// counterGameOver is static and goes up once per scene instance, so successive
				// game overs across reloads alternate between odd and even.
				if(gameoverCounterOnce){
					counterGameOver++;
					gameoverCounterOnce=false;
				}
					
				// Odd counts make the video ad call and even counts show an interstitial. For
				// example, the first game over (count 1) gets a video and the retry's game over
				// (count 2) gets an interstitial.
				if(counterGameOver%2==1 && showOnce){
						tallguygameover=true;
						showOnce=false;
					
					if(tallguygameover && !isBundlePurchased.Equals ("true")){
						manager.ShowUnityADS();
						tallguygameover=false;
					}
				}
				else if(counterGameOver%2==0 && showOnce){
					
					tallguygameover=false;
					showOnce=false;
					if(!tallguygameover && !isBundlePurchased.Equals ("true")){
						manager.ShowLeadboltInterstitial();
						tallguygameover=true;
						
					}
				}
				
				
			}
			else if(Application.loadedLevelName.Equals("endlessMode"))
			{
				
				if(gameoverCounterOnce){
					counterGameOver++;
					gameoverCounterOnce=false;
				}
				
				if(counterGameOver%2==1 && showOnce){
					gameoverbool=true;
					showOnce=false;

					if(gameoverbool && !isBundlePurchased.Equals ("true")){
						manager.ShowUnityADS();
						gameoverbool=false;
					}
				}
				else if(counterGameOver%2==0 && showOnce){
					
					gameoverbool=false;
					showOnce=false;

					if(!gameoverbool && !isBundlePurchased.Equals ("true")){
						manager.ShowLeadboltInterstitial();
						gameoverbool=true;
					}
				}
					
				
			}

			// With sound on, the scene's audio source is switched off. DoneVideo switches it back
			// on.
			if (PlayerPrefs.GetInt ("SoundOff") == 0) {
				GetComponent<AudioSource>().enabled=false;
			}
			GUI.BeginGroup(grpRect);
			GUI.DrawTexture(pauseDialoguePos,overDialogue);
			
			string score=null;
			if(Application.loadedLevelName.Equals("heavybikeGame"))
			{
				score=endlessTallguyControl.score.ToString();
			}
			else if(Application.loadedLevelName.Equals("endlessMode"))
			{
				score=endlessmodeControl.score.ToString();
			}

			// In timed mode the heading depends on the tagged Player's timer: at or below zero
			// shows the time-over art, and anything above shows game over.
			if(levels==1){
				
				if(GameObject.FindGameObjectWithTag("Player").GetComponent<trackEndless>().timer<=0)
				{
					GUI.DrawTexture(new Rect((Screen.width-Screen.width*0.25f)/2f ,Screen.height*0.27f,Screen.width*0.25f, Screen.width * 0.25f *27f/187f),timeovertexture);
				
				}
				if(GameObject.FindGameObjectWithTag("Player").GetComponent<trackEndless>().timer>0){
					GUI.DrawTexture(new Rect((Screen.width-Screen.width*0.35f)/2f ,Screen.height*0.22f,Screen.width*0.4f, Screen.width *0.4f*59f/365f),gameovertexture);
				}
				
			}
			else if(levels==0)
			{
				GUI.DrawTexture(new Rect((Screen.width-Screen.width*0.35f)/2f ,Screen.height*0.22f,Screen.width*0.35f, Screen.width *0.35f*59f/365f),gameovertexture);
			}
			labels.fontSize =System.Convert.ToInt32(Screen.width * 0.03f);
			GUI.DrawTexture(new Rect(Screen.width*0.27f,Screen.height*0.385f,Screen.width*0.07f,Screen.width*0.07f*45/57),scoreDisplay);
			GUI.Label(new Rect(Screen.width*0.36f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f),score,labels);
						labels.fontSize =System.Convert.ToInt32(Screen.width * 0.03f);
			if(levels == 0){
				GUI.DrawTexture(new Rect(Screen.width*0.56f,Screen.height*0.37f,Screen.width*0.08f,Screen.width*0.08f*45/57),positionDisplay);

				GUI.Label(new Rect(Screen.width*0.635f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f),distance.ToString(),labels);
			}
			if(levels == 1)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.56f,Screen.height*0.37f,Screen.width*0.07f,Screen.width*0.07f*45/57),checkPointDisplay);

				GUI.Label(new Rect(Screen.width*0.64f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f),trackEndless.checkPoints.ToString(),labels);
			}
			// Returns to the selection scene. Cash, score and KnockOutLevel are written the same
			// way as the pause menu's Menu button.
			if(GUI.Button(menuPos,"",menuStyle))
			{
				if(!isBundlePurchased.Equals ("true")){
					manager.HideBanner();
					manager.HideLeadboltInterstitial();
				}
				audio.PlayOneShot(clickSound);
				showGameoverAd=false;
				if(Application.loadedLevelName.Equals("heavybikeGame"))
				{
					endlessTallguyControl.cash=endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash",endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}
				else if(Application.loadedLevelName.Equals("endlessMode"))
				{
					endlessmodeControl.cash=endlessmodeControl.score;
					PlayerPrefs.SetInt("cash",endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				PlayerPrefs.SetInt("KnockOutLevel",1);
				PlayerPrefs.SetInt("score",0);
				bikeSelection.backToMode=true;
				Application.LoadLevel("bikeSelectLevel 2");
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
					AudioListener.volume=1;
				}
			}
			
			// Retry reloads the current scene after banking the score as cash.
			if(GUI.Button(newGamePos,"",retryStyle))
			{
				if(!isBundlePurchased.Equals ("true")){
					manager.HideBanner();
					manager.HideLeadboltInterstitial();
				}
				audio.PlayOneShot(clickSound);
				showGameoverAd=false;
				if(Application.loadedLevelName.Equals("heavybikeGame"))
				{
					endlessTallguyControl.cash=endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash",endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}
				else if(Application.loadedLevelName.Equals("endlessMode"))
				{
					endlessmodeControl.cash=endlessmodeControl.score;
					PlayerPrefs.SetInt("cash",endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				PlayerPrefs.SetInt("KnockOutLevel",1);
				PlayerPrefs.SetInt("score",0);
				Application.LoadLevel(Application.loadedLevel);
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
					AudioListener.volume=1;
				}
			}
			
			GUI.EndGroup();
			
		break;
		// Continue after a fully watched video. It runs once, because it switches straight back to
		// Idle, and restores three chances and a full stamina bar.
		case "DoneVideo":
			showContinue=false;
			// Clears the showContinue flag for this scene and levels combination.
			if(levelID==0)
			{
				if(levels==0)
				{
					showContinueEndless=false;
				}
				else if(levels==1)
				{
					showContinueTimetrail=false;
				}
			}
			else if(levelID==1)
			{
				if (levels==0){
					showContinueEndlessHeavy=false;
				}
				else if(levels==1){
					showContinueTimetrailHeavy=false;
				}
			}
			gameMode="Idle";
			Time.timeScale = 1;
			if(!isBundlePurchased.Equals ("true")){
				manager.HideBanner();
				manager.HideLeadboltInterstitial();
			}
			chances=3;
			MAX_HEALTH = INITIAL_HEALTH;
			// Target and player are both pointed back at the rider so the follow resumes.
			if(levelID==1)
			{
				GameObject.Find("Main Camera").GetComponent<MotorCamera> ().target = player;
				GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().player = player;
				player.GetComponent<endlessTallguyControl>().continueGame=true;
			}
			else if(levelID==0)
			{
				player.GetComponent<endlessmodeControl>().continueGame=true;
				GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().target = player;
				GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().player =player;
			}

			// The opponent's continue flag is set on player as well, so that object must carry an
			// opponentMovement component.
			player.GetComponent<opponentMovement>().continueGame=true;
			if (PlayerPrefs.GetInt ("SoundOff") == 0) {
				AudioListener.volume=1;
				GetComponent<AudioSource>().enabled=true;
			}
		break;
		// Level-complete screen. The time-attack unlock is written on every pass while this screen
		// is shown.
		case "LevelComplete":
			showLevelcompleteAd=true;

			labels.normal.textColor=new Color(200f/255f,230f/255f,255f/255f,1f);			
			
			PlayerPrefs.SetString ("timeAttackUnlocked", "true");
			PlayerPrefs.Save ();

			Time.timeScale=0;
			// Ads fire once per scene instance, on the first pass into this mode.
			if(levelCompleteAdd){
				if(!isBundlePurchased.Equals ("true")){
					manager.ShowLeadboltInterstitial();
					manager.ShowBanner();
				}
				levelCompleteAdd=false;
			}
			if (PlayerPrefs.GetInt ("SoundOff") == 0) {
				AudioListener.volume=0;
				GetComponent<AudioSource>().enabled=false;
			}
			GUI.BeginGroup(grpRect);
			
			GUI.DrawTexture(pauseDialoguePos,youwin);
			
			string levelScore=null;
			if(Application.loadedLevelName.Equals("heavybikeGame"))
			{
				levelScore=endlessTallguyControl.score.ToString();
			}
			else if(Application.loadedLevelName.Equals("endlessMode"))
			{
				levelScore=endlessmodeControl.score.ToString();
			}
			
			labels.fontSize =System.Convert.ToInt32(Screen.width * 0.03f);
			GUI.DrawTexture(new Rect(Screen.width*0.27f,Screen.height*0.385f,Screen.width*0.07f,Screen.width*0.07f*45/57),scoreDisplay);
			GUI.Label(new Rect(Screen.width*0.36f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f),levelScore,labels);
			labels.fontSize =System.Convert.ToInt32(Screen.width * 0.03f);
			GUI.DrawTexture(new Rect(Screen.width*0.56f,Screen.height*0.37f,Screen.width*0.07f,Screen.width*0.07f*45/57),checkPointDisplay);

			GUI.Label(new Rect(Screen.width*0.64f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f),trackEndless.checkPoints.ToString(),labels);
			
			// Menu, Replay and Next reuse the pause screen's button rects, so Update's press
			// enlargement applies to them too.
			if(GUI.Button(pausemenuPos,"",menuStyle))
			{
				audio.PlayOneShot(clickSound);
				
				showLevelcompleteAd=false;
				if(!isBundlePurchased.Equals ("true")){
					manager.HideBanner();
					manager.HideLeadboltInterstitial();
				}
				if(Application.loadedLevelName.Equals("heavybikeGame"))
				{
					endlessTallguyControl.cash=endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash",endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}
				else if(Application.loadedLevelName.Equals("endlessMode"))
				{
					endlessmodeControl.cash=endlessmodeControl.score;
					PlayerPrefs.SetInt("cash",endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				PlayerPrefs.SetInt("score",0);
				Time.timeScale=0;
				bikeSelection.backToMode=true;
				Application.LoadLevel("bikeSelectLevel 2");
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
					AudioListener.volume=1;
				}
			}
			
			if(GUI.Button(pausenewGamePos,"",replayStyle))
			{
				audio.PlayOneShot(clickSound);
				showLevelcompleteAd=false;
				if(Application.loadedLevelName.Equals("heavybikeGame"))
				{
					endlessTallguyControl.cash=endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash",endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}
				else if(Application.loadedLevelName.Equals("endlessMode"))
				{
					endlessmodeControl.cash=endlessmodeControl.score;
					PlayerPrefs.SetInt("cash",endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				if(!isBundlePurchased.Equals ("true")){
					manager.HideBanner();
					manager.HideLeadboltInterstitial();
				}
				PlayerPrefs.SetInt("score", 0);
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale=1;
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
					AudioListener.volume=1;
				}
			}
			
			// Next banks cash and loads the "heavybikeGame 1" scene. The bikeAttackUnlocked
			// preference is written after the load call, in the same pass.
			if(GUI.Button(resumePos,"",nextStyle))
			{
				audio.PlayOneShot(clickSound);
				if(!isBundlePurchased.Equals ("true")){
					manager.HideBanner();
					manager.HideLeadboltInterstitial();
				}
				showLevelcompleteAd=false;
				if(Application.loadedLevelName.Equals("heavybikeGame"))
				{
					endlessTallguyControl.cash=endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash",endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}
				else if(Application.loadedLevelName.Equals("endlessMode"))
				{
					endlessmodeControl.cash=endlessmodeControl.score;
					
					PlayerPrefs.SetInt("cash",endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				
				Time.timeScale=0;
				Application.LoadLevel("heavybikeGame 1");
				PlayerPrefs.SetString ("bikeAttackUnlocked", "true");
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
					AudioListener.volume=1;
				}
			}
			
			GUI.EndGroup();
		break;
		// No drawing while a level loads.
		case "LoadingLevel":
		break;
		// Any gameMode string not listed above falls back to the gameplay HUD.
		default:
			gameMode="Idle";
		break;
	}
	}//OnGUI end;

/// <summary>
/// Runs once per frame alongside OnGUI. It handles unlocks, the notice timeout, touch feedback on
/// buttons and Escape as a pause toggle.
/// </summary>
void Update()
{
	// Reaching five checkpoints unlocks time attack, checked and saved on every frame.
	if(trackEndless.checkPoints>=5)
	{
		PlayerPrefs.SetString ("timeAttackUnlocked", "true");
		PlayerPrefs.Save ();
	}
	if(videoUnavailable)
	{
		// For example, a failure at t = 10.0 followed by frames at 10.5, 11.0 and 11.6 gives adder
		// values of 0.5, 1.0 and 1.6, so the notice clears on the third frame.
		deltaTime=Time.realtimeSinceStartup-_lastframetime;
		_lastframetime=Time.realtimeSinceStartup;
		adder+=deltaTime;
		if(adder>1.5f)
		{
			videoUnavailable=false;
			adder=0;
		}
	}
	// Each active touch enlarges the button under it. A touch that has ended or been cancelled
	// resets every button to rest size.
	foreach(Touch touch in Input.touches)
	{
		if(touch.phase!=TouchPhase.Ended && touch.phase!=TouchPhase.Canceled)
		{
			Vector2 touchPos=new Vector2(touch.position.x, Screen.height-touch.position.y);
			// While pressed, a button widens from 20% to 22% of screen width and its x moves left
			// by 1%, so it stays centred horizontally. At 1280 px, 256 px at 806 becomes 281.6 px
			// at 793.6.
			if(resumePos.Contains(touchPos))
				resumePos=new Rect(grpRect.width*0.62f, grpRect.height*0.49f,grpRect.width*0.22f,grpRect.width*0.22f * 75f/275f);
			else
				resumePos=new Rect(grpRect.width*0.63f, grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f * 75f/275f);

			// The continue area only enlarges while showContinue is true.
			if(continueRect.Contains(touchPos) && showContinue)
				continueRect=new Rect(Screen.width*0.48f,Screen.height *0.67f, Screen.width *0.37f, Screen.width *0.37f * 69f/512f);
			else
				continueRect=new Rect(Screen.width*0.49f,Screen.height *0.68f, Screen.width *0.35f, Screen.width *0.35f * 69f/512f);

			if(pausemenuPos.Contains(touchPos))
				pausemenuPos=new Rect(grpRect.width*0.39f, grpRect.height*0.49f,grpRect.width*0.22f,grpRect.width*0.22f * 75f/275f);
			else
				pausemenuPos=new Rect(grpRect.width*0.4f, grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f * 75f/275f);

			if(levelclearMenu.Contains(touchPos))
				levelclearMenu=new Rect(grpRect.width*0.67f, grpRect.height*0.64f, grpRect.width*0.22f, grpRect.width*0.22f * 75f/275f);
			else
				levelclearMenu=new Rect(grpRect.width*0.68f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f * 75f/275f);

			if(pausenewGamePos.Contains(touchPos))
				pausenewGamePos=new Rect(grpRect.width*0.16f, grpRect.height*0.49f,grpRect.width*0.22f,grpRect.width*0.22f * 75f/275f);
			else
				pausenewGamePos=new Rect(grpRect.width*0.17f, grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f * 75f/275f);

			if(levelclearRestart.Contains(touchPos))
				levelclearRestart=new Rect(grpRect.width*0.44f, grpRect.height*0.64f, grpRect.width*0.22f, grpRect.width*0.22f * 75f/275f);
			else
				levelclearRestart=new Rect(grpRect.width*0.45f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f * 75f/275f);

			if(menuPos.Contains(touchPos))
				menuPos=new Rect(grpRect.width*0.54f, grpRect.height*0.49f, grpRect.width*0.22f, grpRect.width*0.22f * 75f/275f);
			else
				menuPos=new Rect(grpRect.width*0.55f, grpRect.height*0.5f, grpRect.width*0.2f, grpRect.width*0.2f * 75f/275f);

			if(newGamePos.Contains(touchPos))
				newGamePos=new Rect(grpRect.width*0.24f, grpRect.height*0.49f, grpRect.width*0.22f, grpRect.width*0.22f * 75f/275f);
			else
				newGamePos=new Rect(grpRect.width*0.25f, grpRect.height*0.5f, grpRect.width*0.2f, grpRect.width*0.2f * 75f/275f);

			// The pressed and rest rects here use x = 0.86 and 0.87 of the screen width. This
			// differs from the 0.78 set in Start, so pausePos changes after the first touch.
			if(pausePos.Contains(touchPos))
				pausePos=new Rect(Screen.width*0.86f, 9f, Screen.width*0.12f, Screen.width*0.12f);
			else
				pausePos=new Rect(Screen.width*0.87f, 10f, Screen.width*0.1f, Screen.width*0.1f);
		}
		else
		{
			pausenewGamePos=new Rect(grpRect.width*0.17f, grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f * 75f/275f);
			levelclearRestart=new Rect(grpRect.width*0.45f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f * 75f/275f);
			levelclearMenu=new Rect(grpRect.width*0.68f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f * 75f/275f);
			menuPos=new Rect(grpRect.width*0.55f, grpRect.height*0.5f, grpRect.width*0.2f, grpRect.width*0.2f * 75f/275f);
			newGamePos=new Rect(grpRect.width*0.25f, grpRect.height*0.5f, grpRect.width*0.2f, grpRect.width*0.2f * 75f/275f);
			resumePos=new Rect(grpRect.width*0.63f, grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f * 75f/275f);
			pausemenuPos=new Rect(grpRect.width*0.4f, grpRect.height*0.5f,grpRect.width*0.2f,grpRect.width*0.2f * 75f/275f);
			pausePos=new Rect(Screen.width*0.87f, 10f, Screen.width*0.1f, Screen.width*0.1f);
			continueRect=new Rect(Screen.width*0.49f,Screen.height *0.68f, Screen.width *0.35f, Screen.width *0.35f * 69f/512f);
		}
	}
	// Keeps the music paused every frame while sound is off, even if something else resumes it.
	if (PlayerPrefs.GetInt ("SoundOff") != 0) {
		audio.Pause();
	}
	// In endlessMode, Escape works as a toggle while the rider is alive and the run has started.
	// Idle pauses, with the same ad and mute steps as the pause button, and Pause resumes.
	if(Application.loadedLevelName.Equals("endlessMode"))
	{
		if(!endlessmodeControl.isdead && Input.GetKeyDown(KeyCode.Escape))
		{
			audio.PlayOneShot(clickSound);
			if(endlessmodeControl.startGame)
			{
				if(gameMode=="Idle")
				{
					Time.timeScale=0;
					gameMode="Pause";
					if(!isBundlePurchased.Equals ("true")){
						manager.ShowBanner();
					}
					if(pauseadd){
						if(!isBundlePurchased.Equals ("true")){
							manager.ShowUnityADS();
						}
						pauseadd=false;
					}
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume=0;
					}
				}
				else if(gameMode.Equals("Pause"))
				{
					showPauseAd=false;
					TrafficManager.gameStatus=true;
					gameMode="Idle";
					Time.timeScale=1;
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume=1;
					}
					if(!isBundlePurchased.Equals ("true")){
						manager.HideBanner();
					}
					pauseadd=true;
				}
			}
		}
	}
	else if(Application.loadedLevelName.Equals("heavybikeGame") && showTutorial==1 && !endlessTallguyControl.isdead && Input.GetKeyDown(KeyCode.Escape) && endlessTallguyControl.startGame)
	{
		if(gameMode=="Idle")
		{
			Time.timeScale=0;
			gameMode="Pause";
			if(!isBundlePurchased.Equals ("true")){
				manager.ShowBanner();
			}
			if(pauseadd){
				if(!isBundlePurchased.Equals ("true")){
					manager.ShowUnityADS();
				}
				pauseadd=false;
			}
			if (PlayerPrefs.GetInt ("SoundOff") == 0) {
				AudioListener.volume=0;
			}
		}
		else if(gameMode.Equals("Pause"))
		{
			showPauseAd=false;
			TrafficManager.gameStatus=true;
			gameMode="Idle";
			Time.timeScale=1;
			if (PlayerPrefs.GetInt ("SoundOff") == 0) {
				AudioListener.volume=1;
			}
			if(!isBundlePurchased.Equals ("true")){
				manager.HideBanner();
			}
			pauseadd=true;
		}
	}
}

int GetFontSize(int Ratio)
{
	// Integer division on the shorter screen side. At 1280×720 with ratio 24 the result is 30, and
	// the remainder is dropped.
	return Mathf.Min(Screen.width,Screen.height)/Ratio;
}

void gameoverstatus()
{
	// Mutes everything, switches OnGUI to the game-over screen and freezes game time, in that
	// order.
	AudioListener.volume=0;
	gameMode="GameOver";
	Time.timeScale=0;
}

void gameOverVideo()
{

	// onMediaFinished and onModuleFailed are the methods here that turn a video result into a mode
	// change or the unavailable notice.
	AppTrackerAndroid.loadModule("video");
}


void onMediaFinished(bool viewCompleted)
{
	// A completed view leads to the DoneVideo continue path. A skipped or unfinished view returns
	// to the game-over screen.
	if(viewCompleted){
		gameMode = "DoneVideo";
	}
	else{
		gameMode="GameOver";
	}
}

void onModuleLoaded(String placement){
	
	// Only logs. No state changes.
	print("Ad successfully loaded");
}
/**
 * Fired iff a module is closed by the user
 * */ 
void onModuleClosed(String placement) {
	// Only logs. Closing an ad leaves gameMode as it was.
	print("Ad closed by user"); 
}
    
/**
 * Event that listens iff a failed event occurs.
 * It is fired iff a module is failed to load and cache.
 * */ 
void onModuleFailed(String placement, String error, bool cached) {
	
	
	// A caching failure only logs. A load failure raises the unavailable notice and restarts its
	// 1.5-second timer only if the notice was not already showing, so repeated failures do not
	// extend it.
	if(cached)
		print("Ad failed to cache");
	else
	{
		if(!videoUnavailable)
		{
			_lastframetime=Time.realtimeSinceStartup;
			adder=0;
		}
		videoUnavailable=true;
		print("Ad failed to load");
	}
}
    
/**
 * Fired iff a module is cached successfully
 * */ 
void onModuleCached(String placement) {
	// Only logs. No state changes.
	print("Ad successfully cached");
	
}

}
