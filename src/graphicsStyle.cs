/*
 * Draws the in-race HUD and the pause, game-over and level-complete dialogs with immediate-mode
 * GUI. It runs a small string state machine in gameMode that freezes time, mutes sound and shows
 * or hides ads through one shared AdsManager. OnGUI and Update each begin with readRider, which
 * copies the static state of whichever rider controller the loaded scene uses, so both work on
 * fresh values. Update handles the Escape key and enlarges buttons while a touch rests on them,
 * while OnGUI handles the clicks. Every exit button stores the rider's score in PlayerPrefs under
 * "cash" before loading a scene, and Start restores time scale, sound and the per-scene flags
 * after each load.
 */
using UnityEngine;

public class graphicsStyle : MonoBehaviour {

public GUIStyle menuStyle = new GUIStyle();
/// <summary>
/// Every ad call below goes through this one instance, and each call is skipped when
/// isBundlePurchased reads "true".
/// </summary>
AdsManager manager = AdsManager.SharedObject();
/// <summary>
/// Guards the one-time 1000 bonus on the final level-clear screen. Start resets it, so each scene
/// load can grant the bonus once.
/// </summary>
private bool  scoreOnce = true;

private int cashDifference;

Rect levelclearMenu, levelclearRestart;
public GUIStyle labels;
public GUIStyle pauseStyle;
public GUIStyle nextStyle;
public GUIStyle resumeStyle;
public GUIStyle newGameStyle;
public GUIStyle retryStyle;
public GUIStyle replayStyle;
public Texture2D lapclearDialog;
public Texture2D continuedialog;
bool showPauseAd=false, showGameoverAd=false, showLevelcompleteAd=false;
public Texture2D levelclearDialog;
public Texture2D scoreDisplay;
public Texture2D positionDisplay;
public Texture2D lifeEndtexture;
public Texture2D youloseTexture;
public Texture2D pauseDialogue;
public Texture2D scoreTexture;
public Texture2D distanceTexture;
public Texture2D overDialogue;
public AudioClip clickSound;
/// <summary>
/// pauseadd allows one full-screen ad per pause. It is cleared when that ad is requested and set
/// again on resume or exit, so reopening the same pause cannot request a second ad.
/// </summary>
bool playonce = true,pauseadd;
public static bool gameOverAd = true;
/// <summary>
/// Static, so it keeps its value across the scene reload that DoneVideo triggers. It is cleared
/// there, and it gates the pressed look of continueRect in Update.
/// </summary>
public static bool showVideo = true;
Rect dpGrp;
Rect timePos;
Rect coinGPos;

public static Rect pausePos;
 Rect pausePosBtn;

Rect grpRect;
Rect pauseDialoguePos;
Rect resumePos;
Rect menuPos;
Rect pausenewGamePos;
Rect pausemenuPos;
Rect newGamePos;
/// <summary>
/// Screen size captured once in Start. The dialog and button rects are derived from it and are not
/// recomputed if the screen changes.
/// </summary>
float w, h;
/// <summary>
/// The state OnGUI switches on: "Idle", "Pause", "GameOver", "LevelComplete" or "DoneVideo". Any
/// other value is turned back into "Idle" by the default case.
/// </summary>
public static string gameMode;
public Texture2D staminaBar;
/// <summary>
/// Static, so it counts game-over screens across scene reloads. Its parity picks which of the
/// manager's two full-screen ad calls a game over makes.
/// </summary>
public static int counterGameOver =0;
/// <summary>
/// Lets the LevelComplete screen request its ads only once, even though OnGUI redraws that screen
/// many times.
/// </summary>
bool levelCompleteAdd =true;
Rect YesRec,NoRec;
Rect continueRect;
/// <summary>
/// Knockout stage read from PlayerPrefs. Start maps it to the opponent count, and the "next" button
/// stores it plus one.
/// </summary>
int klevel = 1;
AudioClip click;
/// <summary>
/// Ensures a single game over adds to counterGameOver only once, although the GameOver case runs on
/// every OnGUI pass.
/// </summary>
bool gameoverCounterOnce = true;
int timeLeft;
/// <summary>
/// Number shown after the slash in the position label. Start overrides it for klevel 1 to 5; other
/// values keep the inspector setting.
/// </summary>
public int totalOpp;
bool showBanner = true;
/// <summary>
/// showBanner and showOnce limit the GameOver case to one banner request and one full-screen ad
/// request per scene load.
/// </summary>
bool showOnce = true;

/*----------------lives***************************/
public Texture clockBG;
public Texture clockFG;
private float clockFGMaxWidth;
private float currentHealth;
private int btnHealthX;
private int btnHealthY;
private int btnHealthWidth;
private int btnHealthHeight;
private float newBarWidth;
/// <summary>
/// Static stamina values. The bar width scales MAX_HEALTH against INITIAL_HEALTH, and a refill sets
/// MAX_HEALTH back to INITIAL_HEALTH.
/// </summary>
public static float MAX_HEALTH;
public static int INITIAL_HEALTH;

/// <summary>
/// Read once in Start. Ads are requested only when this string is anything other than "true".
/// </summary>
string isBundlePurchased;
/*------------------------------------------------*/
bool videoUnavailable = false;
float adder=0;
bool resize;
// Which rider readRider copies: 0 = sceneNewEnv (PlayerControl), 1 = heavyBikeEnvoirment (tallguyControls).
int levelID;
// The rider's flags, copied from the scene's controller by readRider.
bool started, death, emptyStamina, carCrash, lost;
// The rider's score, copied by readRider; the exits bank it as "cash".
int riderScore;
// The rider's distance, copied by readRider.
float riderDistance;
/// <summary>
/// Runs after each scene load and resets every per-scene flag, so the state left by the previous
/// game does not carry over. The class relies on this because most exits reload a scene rather than
/// reset fields.
/// </summary>
void Start()
{
  
	isBundlePurchased = PlayerPrefs.GetString("bundlePurchase");
	clockFGMaxWidth = clockFG.width;
	// Health bar sizes scale with screen height only. At a height of 720, btnHealthWidth is 324
	// and btnHealthHeight is (int)(324 * 65 / 320) = 65.
	btnHealthWidth = (int)(Screen.height * 0.45f);
	btnHealthHeight = (int)(((Screen.height * 0.45f) * 65)/320);
	btnHealthX = (int)(Screen.height * 1.1365f);
	btnHealthY = (int)(Screen.height * 0.03f);
	currentHealth = 102;
	showBanner = true;
	showPauseAd = false;showGameoverAd = false;showLevelcompleteAd = false;showOnce = true; 
	pauseadd = true;
	scoreOnce = true;
	
	if(!isBundlePurchased.Equals("true"))
	{
		manager.HideBanner();
	}
	gameoverCounterOnce= true;
	// Stage 1 faces 6 opponents, and each later stage faces one fewer. For example, klevel 3 gives
	// totalOpp 4, so a second place shows as "2/4".
	klevel = PlayerPrefs.GetInt("KnockOutLevel");
	if(klevel==1)
		totalOpp = 6;
	if(klevel==2)
		totalOpp = 5;
	if(klevel==3)
		totalOpp = 4;
	if(klevel==4)
		totalOpp = 3;
	if(klevel==5)
		totalOpp = 2;
	playonce = true;
	levelCompleteAdd = true;
  if(PlayerPrefs.GetInt("SoundOff")==0)
	{
		audio.playOnAwake=true;
	}
    else
	{
		audio.Pause();
	}
	// Some exit buttons load a scene while time is still frozen at 0, so time is restored here or
	// the new race would not move.
	Time.timeScale = 1;
	Time.fixedDeltaTime = 0.02f;
	gameMode = "Idle";
	// levelID stays 0 for any other scene name, and readRider then reads PlayerControl.
	if(Application.loadedLevelName.Equals("sceneNewEnv"))
		levelID = 0;
	else if(Application.loadedLevelName.Equals("heavyBikeEnvoirment"))
		levelID = 1;
	w = Screen.width;
	h = Screen.height;

	

	// At 1280x720 this gives 720 / 24 = 30. OnGUI later overwrites the label size based on width.
	labels.fontSize = GetFontSize(24);

	YesRec = new Rect(Screen.width * 0.27f, Screen.height * 0.52f, Screen.width * 0.20f, Screen.width * 0.20f * (75f/275f));
	NoRec = new Rect(Screen.width * 0.53f, Screen.height * 0.52f, Screen.width * 0.20f, Screen.width * 0.20f * (75f/275f));

	continueRect = new Rect(Screen.width * 0.49f, Screen.height * 0.68f, Screen.width * 0.35f, Screen.width * 0.35f * (69f/512f));

	dpGrp = new Rect(w * 0.02f, h * 0.02f, w * 0.5f, w*0.5f);
	pausePos = new Rect(Screen.width * 0.78f, 10, Screen.width*0.1f, Screen.width*0.1f);
	pausePosBtn = new Rect(Screen.width * 0.93f, Screen.height*0.04f, Screen.width*0.05f, Screen.width*0.05f);

	grpRect = new Rect(0,0,w,h);
	// The dialog is 0.8 of the width with a 512:226 aspect, centred. At 1280x720 it measures
	// 1024x452 at (128, 134).
	pauseDialoguePos = new Rect((Screen.width - Screen.width * 0.8f)/2, (Screen.height - Screen.width * 0.8f *(226f/512f))/2, Screen.width * 0.8f, Screen.width * 0.8f *(226f/512f));

	// Dialog buttons are 0.2 of the width with a 275:75 aspect, so at 1280 wide each is 256x69.8.
	// Update swaps in an enlarged copy of these rects while a touch is on them.
	resumePos = new Rect( grpRect.width * 0.63f, grpRect.height * 0.50f, grpRect.width * 0.20f, grpRect.width * 0.20f*(75f/275f) );
	menuPos = new Rect( grpRect.width * 0.55f, grpRect.height * 0.50f, grpRect.width * 0.20f, grpRect.width * 0.20f*(75f/275f) );
	pausenewGamePos = new Rect( grpRect.width * 0.17f, grpRect.height * 0.50f, grpRect.width * 0.20f, grpRect.width * 0.20f*(75f/275f) );
	pausemenuPos = new Rect( grpRect.width * 0.40f, grpRect.height * 0.50f, grpRect.width * 0.20f, grpRect.width * 0.20f*(75f/275f) );
	newGamePos = new Rect( grpRect.width * 0.25f, grpRect.height * 0.50f, grpRect.width * 0.20f, grpRect.width * 0.20f*(75f/275f) );

	levelclearRestart = new Rect( grpRect.width * 0.45f, grpRect.height * 0.65f, grpRect.width * 0.20f, grpRect.width * 0.20f*(75f/275f) );
	levelclearMenu = new Rect( grpRect.width * 0.68f, grpRect.height * 0.65f, grpRect.width * 0.20f, grpRect.width * 0.20f*(75f/275f) );
	

	

	// AudioListener.volume is global and the pause screens set it to 0, so it is restored here
	// from the "SoundOff" setting.
	if(PlayerPrefs.GetInt("SoundOff")==0)
	{
		AudioListener.volume = 1;
	}
	else
	{
		AudioListener.volume = 0;
	}
		
	if(PlayerPrefs.GetInt("SoundOff")==0)
	{
		audio.enabled = true;
	}
	else
	{
		audio.enabled = false;
	}
	// Seeds the real-time clock that Update uses to time the "not available" message.
	_lastframetime = Time.realtimeSinceStartup;
}

/// <summary>
/// Copies the loaded scene's rider state (PlayerControl or tallguyControls, by levelID) for OnGUI
/// and Update.
/// </summary>
void readRider()
{
	if(levelID == 0)
	{
		started = PlayerControl.startGame;
		death = PlayerControl.isdead;
		emptyStamina = PlayerControl.emptyStamina;
		riderScore = PlayerControl.score;
		riderDistance = PlayerControl.distance;
		carCrash = PlayerControl.carCrash;
		lost = PlayerControl.lost;
	}
	else if(levelID == 1)
	{
		started = tallguyControls.startGame;
		death = tallguyControls.isdead;
		emptyStamina = tallguyControls.emptyStamina;
		riderScore = tallguyControls.score;
		riderDistance = tallguyControls.distance;
		carCrash = tallguyControls.carCrash;
		lost = tallguyControls.lost;
	}
}

/// <summary>
/// Runs once for each GUI event, so several times per frame. Every button handler runs at most once
/// per click, but the one-shot guards (pauseadd, showOnce, levelCompleteAdd, scoreOnce) are needed
/// for the code outside the buttons.
/// </summary>
void OnGUI(){
	GUI.depth = 0;
	readRider();
	if(videoUnavailable)
	{
		// Sizing the label font from the width keeps the message about the same relative size on
		// any screen.
		labels.fontSize = System.Convert.ToInt32(Screen.width * 0.05f);
		GUI.Label(new Rect(Screen.width * 0.30f, Screen.height * 0.10f, Screen.width * 1.5f, Screen.width * 0.7f * (104f/402f)),"Video not available!" , labels);
	}
	// death stays true after a crash, so this schedules gameoverstatus again on every pass. Each
	// run sets the same GameOver state.
	if(death)
		Invoke("gameoverstatus",2);
	
switch(gameMode)
	{
		case "Idle":
			// The HUD is drawn only during a live race. Before the start or after death, the Idle
			// case draws nothing.
			if(!death && started)
			{
				// Empty stamina can be refilled by spending 1000 score, but only once the
				// controller's counter has reached 0. The empty flag is cleared whether or not the
				// refill happens.
				if(emptyStamina)
			{
				if(levelID == 0)
				{
				PlayerControl.emptyStamina = false;
				// For example, with a score of 1450 and a counter of 0, the stamina is refilled
				// and the score drops to 450. With a score of 900, nothing is refilled and only
				// the flag is cleared.
				if(PlayerControl.score >=1000 && PlayerControl.staminaBarCounter ==0 )
				{
					MAX_HEALTH = INITIAL_HEALTH;
					PlayerControl.staminaBarCounter = INITIAL_HEALTH;
					PlayerControl.score -= 1000;
					staminaBar = Resources.Load("staminabr-Green_BG") as Texture2D;
				}
				}
				else if(levelID == 1)
				{
				tallguyControls.emptyStamina = false;
				if(tallguyControls.score >=1000 && tallguyControls.staminaBarCounter ==0 )
				{
					MAX_HEALTH = INITIAL_HEALTH;
					tallguyControls.staminaBarCounter = INITIAL_HEALTH;
					tallguyControls.score -= 1000;
					staminaBar = Resources.Load("staminabr-Green_BG") as Texture2D;
				}
				}
			}
				// A full bar is btnHealthWidth / 1.39 long, which is 233 at a btnHealthWidth of
				// 324. Otherwise the length is proportional to the health: MAX_HEALTH 50 of
				// INITIAL_HEALTH 100 gives about 116.5.
				if(MAX_HEALTH == INITIAL_HEALTH)
				{ 
					newBarWidth = (btnHealthWidth/1.39f);
				}
				else
				{
					currentHealth = MAX_HEALTH;
					newBarWidth = ((currentHealth/INITIAL_HEALTH) * (btnHealthWidth/1.39f)); 
				}
				// Width and height are passed swapped, so the background stands as a vertical bar.
				GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.25f, btnHealthHeight, btnHealthWidth), staminaBar);
				if(MAX_HEALTH > 0)
				{
					// The negative height places the rect above y = 0.625 of the screen height, so
					// the fill grows upward from the bottom as newBarWidth rises. It is skipped
					// when health is 0 or below.
					GUI.DrawTexture(new Rect(Screen.width * 0.043f, Screen.height * 0.625f, btnHealthHeight - (btnHealthHeight * 1.4f),-newBarWidth), clockFG);
				}
				
				GUI.BeginGroup(new Rect(0,0,Screen.width,Screen.height));
				GUI.DrawTexture(new Rect(Screen.width * 0.0f, Screen.height * 0.03f, Screen.width * 0.15f, Screen.width * 0.15f *(55f/215f)),scoreTexture);
				GUI.DrawTexture(new Rect(Screen.width * 0.0f, Screen.height * 0.11f, Screen.width * 0.15f, Screen.width * 0.15f *(55f/215f)),distanceTexture );
				labels.fontSize = System.Convert.ToInt32(Screen.width * 0.022f);

				// A pause request freezes time, and it requests an ad only when pauseadd allows
				// it. The listener is muted only when sound is on, because with sound off the
				// volume is already 0.
				if( GUI.Button(pausePosBtn, "", pauseStyle) )
				{




					audio.PlayOneShot(clickSound);
					if(pauseadd)
					{
						if(!isBundlePurchased.Equals("true"))
						{
							manager.ShowUnityADS();
						}
						pauseadd = false;
					}
					if(!isBundlePurchased.Equals("true"))
					{
						manager.ShowBanner();
					}
					Time.timeScale = 0;
					gameMode = "Pause";
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						AudioListener.volume = 0;
					}
				}
				GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.125f, Screen.width * 0.05f, Screen.width * 0.05f), ((int)riderDistance).ToString() , labels);
				GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.045f, Screen.width * 0.05f, Screen.width * 0.05f), riderScore.ToString() , labels);

				GUI.EndGroup();
			}
			
			break;
		case "Pause":
			// While paused, time is forced to 0 on every pass, so nothing else can restart the
			// race until Resume or a scene load.
			showPauseAd = false;
			Time.timeScale = 0;
			GUI.BeginGroup(grpRect);
			GUI.DrawTexture(pauseDialoguePos , pauseDialogue);
				if( GUI.Button( resumePos, "", resumeStyle ))
				{
					audio.PlayOneShot(clickSound);
					
					if(!isBundlePurchased.Equals("true"))
					{
						manager.HideBanner();
					}
					showPauseAd = false;
					gameMode = "Idle";
					Time.timeScale = 1;
					pauseadd = true;
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						AudioListener.volume = 1;
					}
				}
				if( GUI.Button( pausemenuPos, "", menuStyle ))
				{
					audio.PlayOneShot(clickSound);
					
					// Leaving for the menu stores the score as "cash" and resets the stage to 1
					// and "score" to 0, so the next race starts from the first stage.
					PlayerPrefs.SetInt("cash",riderScore);
					PlayerPrefs.Save();
					showPauseAd = false;
					if(!isBundlePurchased.Equals("true"))
					{
						manager.HideBanner();
					}
					pauseadd = true;
					PlayerPrefs.SetInt("KnockOutLevel",1);
					PlayerPrefs.SetInt("score",0);
					bikeSelection.backToMode = true;
					Application.LoadLevel("bikeSelectLevel 2");
					Time.timeScale = 1;
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						AudioListener.volume = 1;
					}
				}
				
				if( GUI.Button( pausenewGamePos, "", newGameStyle ))
				{
					audio.PlayOneShot(clickSound);
					showPauseAd = false;
					if(!isBundlePurchased.Equals("true"))
					{
						manager.HideBanner();
					}
					pauseadd = true;
					PlayerPrefs.SetInt("cash",riderScore);
					PlayerPrefs.Save();
					// The statements after LoadLevel still run in this call, so the prefs and time
					// scale set below take effect before the new scene's Start reads them.
					Application.LoadLevel(Application.loadedLevel);
					PlayerPrefs.SetInt("score",0);
					PlayerPrefs.SetInt("KnockOutLevel",1);
					Time.timeScale = 1;
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						AudioListener.volume = 1;
					}
				}
				
			GUI.EndGroup();
			break;
		// GameOver runs on every pass. The banner, the counter and the full-screen ad each fire
		// once per scene load through their own flags, and time stays frozen.
		case "GameOver":
			
			GUI.depth = 1;
			labels.normal.textColor = new Color(200f/255, 230f/255,1);
			showGameoverAd = true;
			if(showBanner)
			{
				
				if(!isBundlePurchased.Equals("true"))
				{
					manager.ShowBanner();
				}
				showBanner = false;
			}
				if(gameoverCounterOnce)
				{
					counterGameOver++;
					gameoverCounterOnce = false;
				}
				// On odd game overs the manager's first full-screen ad call is made, and on even
				// ones its other call is made. For example, the first game over (count 1) takes
				// the odd branch and the second (count 2) takes the even one.
				if(counterGameOver%2==1 && showOnce)
				{
					gameOverAd = true;
					showOnce = false;
					if(gameOverAd)
					{
						if(!isBundlePurchased.Equals("true"))
						{
							manager.ShowUnityADS();

						}
						gameOverAd = false;
					}
				}
				if(counterGameOver%2==0 && showOnce )
				{
					gameOverAd = false;
					showOnce = false;
					if(!gameOverAd)
					{
						if(!isBundlePurchased.Equals("true"))
						{
							manager.ShowLeadboltInterstitial();
						}
						gameOverAd = true;
					}
				}
				Time.timeScale = 0;
			if(PlayerPrefs.GetInt("SoundOff")==0)
			{
				// The scene's own audio source is switched off only when sound is on. With sound
				// off, Update already pauses it every frame.
				audio.enabled = false;
			}
			GUI.BeginGroup(grpRect);
				GUI.DrawTexture (pauseDialoguePos, overDialogue);
			
				if(carCrash)
				{
					GUI.DrawTexture(new Rect((Screen.width - (Screen.width * 0.35f))/2, Screen.height * 0.25f, Screen.width * 0.35f, Screen.width * 0.35f * (59f/365f)), lifeEndtexture);
				}
				
				if(lost)
				{
					GUI.DrawTexture(new Rect((Screen.width - (Screen.width * 0.25f))/2, Screen.height * 0.25f, Screen.width * 0.25f, Screen.width * 0.25f * (27f/187f)), youloseTexture);
	
				}
				GUI.DrawTexture(new Rect(Screen.width * 0.27f, Screen.height * 0.385f, Screen.width * 0.07f, Screen.width * 0.07f *(45f/57f)),scoreDisplay);
				GUI.Label(new Rect(Screen.width * 0.36f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), riderScore.ToString(), labels );
				// The position label is filled only in heavyBike scenes, where it reads the Common
				// component on "Player". Elsewhere it stays null.
				string pos = null;
				if(Application.loadedLevelName.Contains("heavyBike"))
				{
				   pos = GameObject.Find("Player").GetComponent<Common>().position+"/"+totalOpp;
				}
				labels.fontSize = System.Convert.ToInt32(Screen.width * 0.03f);
				GUI.DrawTexture(new Rect(Screen.width * 0.56f, Screen.height * 0.38f, Screen.width * 0.08f, Screen.width * 0.08f *(30f/57f)),positionDisplay);
				GUI.Label(new Rect(Screen.width * 0.66f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), pos, labels );
				   if(  GUI.Button( menuPos, "", menuStyle ))
				{
					if(!isBundlePurchased.Equals("true"))
					{
						manager.HideBanner();
						manager.HideLeadboltInterstitial();
					}
					audio.PlayOneShot(clickSound);
					showGameoverAd = false;
					PlayerPrefs.SetInt("cash",riderScore);
					PlayerPrefs.Save();
					
					PlayerPrefs.SetInt("KnockOutLevel",1);
					PlayerPrefs.SetInt("score",0);
					PlayerPrefs.SetInt("cashDifference",0);
					
				
					bikeSelection.backToMode = true;
					Application.LoadLevel("bikeSelectLevel 2");
				
			
				
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						AudioListener.volume = 1;
					}
				}
				
				
				if( GUI.Button( newGamePos, "", retryStyle ))
				{
					showGameoverAd = false;
					
						if(!isBundlePurchased.Equals("true"))
						{
							manager.HideBanner();
							manager.HideLeadboltInterstitial();
						}
					
					audio.PlayOneShot(clickSound);
					PlayerPrefs.SetInt("cash",riderScore);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("KnockOutLevel",1);
					PlayerPrefs.SetInt("score",0);
					Application.LoadLevel(Application.loadedLevel);
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						AudioListener.volume = 1;
					}
				}
				GUI.EndGroup();
			break;
		case "LevelComplete":
			labels.normal.textColor = new Color(200f/255, 230f/255,1);
			showLevelcompleteAd = true;
			Time.timeScale = 0;
			// The interstitial and banner are requested once per screen. Time freezes and the
			// listener is muted as in Pause.
			if(levelCompleteAdd)
			{
				if(!isBundlePurchased.Equals("true"))
				{
					manager.ShowLeadboltInterstitial();
					manager.ShowBanner();
				}
				levelCompleteAdd = false;
			}
			 
			if(PlayerPrefs.GetInt("SoundOff")==0)
			{
				AudioListener.volume = 0;
			}
			GUI.BeginGroup(grpRect);
			// Stages 1 to 4 show the lap-clear dialog with Menu, Replay and Next. A later stage
			// shows the final clear screen, unlocks endless mode and adds the bonus.
			if(klevel<=4)
			{
				GUI.DrawTexture (pauseDialoguePos, lapclearDialog);
				GUI.DrawTexture(new Rect(Screen.width * 0.27f, Screen.height * 0.385f, Screen.width * 0.07f, Screen.width * 0.07f *(45f/57f)),scoreDisplay);
				GUI.Label(new Rect(Screen.width * 0.36f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), riderScore.ToString(), labels );
				// pos was declared in the GameOver section, and because switch sections share one
				// scope, it is reassigned here before use.
				pos = null;
				if(Application.loadedLevelName.Contains("scene"))
				{
					pos = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position+"/"+totalOpp;
				}
				else if(Application.loadedLevelName.Contains("heavyBike"))
				{
					pos = GameObject.Find("Player").GetComponent<Common>().position+"/"+totalOpp;
				}
				labels.fontSize = System.Convert.ToInt32(Screen.width * 0.03f);
				GUI.DrawTexture(new Rect(Screen.width * 0.56f, Screen.height * 0.38f, Screen.width * 0.08f, Screen.width * 0.08f *(30f/57f)),positionDisplay);
				GUI.Label(new Rect(Screen.width * 0.66f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), pos, labels );
				
				if( GUI.Button( pausemenuPos, "", menuStyle ))
				{
					if(!isBundlePurchased.Equals("true"))
					{
						manager.HideBanner();
						manager.HideLeadboltInterstitial();
					}
					showLevelcompleteAd = false;
					audio.PlayOneShot(clickSound);
					
					PlayerPrefs.SetInt("cash",riderScore);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("score",0);
					Time.timeScale = 0;
					PlayerPrefs.SetInt("KnockOutLevel",1);
					bikeSelection.backToMode = true;
					Application.LoadLevel("bikeSelectLevel 2");
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						AudioListener.volume = 1;
					}
				}
				if( GUI.Button( pausenewGamePos, "", replayStyle ))
				{
					audio.PlayOneShot(clickSound);
					showLevelcompleteAd = false;
					PlayerPrefs.SetInt("cash",riderScore);
					PlayerPrefs.Save();
					if(!isBundlePurchased.Equals("true"))
					{
						manager.HideBanner();
						manager.HideLeadboltInterstitial();
					}
					PlayerPrefs.SetInt("KnockOutLevel",1);
					PlayerPrefs.SetInt("score",0);
					Application.LoadLevel(Application.loadedLevel);
					Time.timeScale = 1;
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						AudioListener.volume = 1;
					}
				}
				if( GUI.Button( resumePos, "", nextStyle ))
				{
					if(!isBundlePurchased.Equals("true"))
					{
						manager.HideBanner();
						manager.HideLeadboltInterstitial();
					}
					showLevelcompleteAd = false;
					audio.PlayOneShot(clickSound);
					PlayerPrefs.SetInt("cash",riderScore);
					Time.timeScale = 0;
					Application.LoadLevel(Application.loadedLevel);
					// Next reloads the same scene one stage higher. For example, klevel 2 stores
					// 3, and the reloaded scene's Start then sets totalOpp to 4.
					PlayerPrefs.SetInt("KnockOutLevel",klevel+1);
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						AudioListener.volume = 1;
					}
				}
			}
			else
			{
				GUI.DrawTexture (pauseDialoguePos, levelclearDialog);
				PlayerPrefs.SetString("endlessUnlocked", "true");
				labels.fontSize = System.Convert.ToInt32(Screen.width * 0.03f);
				Time.timeScale = 0;
				// The bonus goes into the controller's static score as well as the local copy.
				// This matters because readRider overwrites riderScore on every pass, so changing
				// only the copy would be lost by the next redraw.
				if(scoreOnce)
				{
				if(levelID == 0)
					PlayerControl.score += 1000;
				else if(levelID == 1)
					tallguyControls.score += 1000;
				riderScore += 1000;
				scoreOnce = false;
				}
				GUI.DrawTexture(new Rect(Screen.width * 0.27f, Screen.height * 0.385f, Screen.width * 0.07f, Screen.width * 0.07f *(45f/57f)),scoreDisplay);
				GUI.Label(new Rect(Screen.width * 0.36f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), riderScore.ToString(), labels );
				// Unlike the lap screen, this branch looks up "Player" for any levelID other than
				// 0.
				if(levelID == 0)
				{
					pos = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position+"/"+totalOpp;
				}
				else
				{
					pos = GameObject.Find("Player").GetComponent<Common>().position+"/"+totalOpp;
				}
				labels.fontSize = System.Convert.ToInt32(Screen.width * 0.03f);
				GUI.DrawTexture(new Rect(Screen.width * 0.56f, Screen.height * 0.38f, Screen.width * 0.08f, Screen.width * 0.08f *(30f/57f)),positionDisplay);
				GUI.Label(new Rect(Screen.width * 0.66f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), pos, labels );
				
				if( GUI.Button( pausemenuPos, "", menuStyle ))
				{
					audio.PlayOneShot(clickSound);
					showLevelcompleteAd = false;
					if(!isBundlePurchased.Equals("true"))
					{
						manager.HideBanner();
						manager.HideLeadboltInterstitial();
					}
					PlayerPrefs.SetInt("cash",riderScore);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("score",0);
					Time.timeScale = 0;
					PlayerPrefs.SetInt("KnockOutLevel",1);
					bikeSelection.backToMode = true;
					Application.LoadLevel("bikeSelectLevel 2");
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						AudioListener.volume = 1;
					}
				}
				if( GUI.Button( pausenewGamePos, "", replayStyle ))
				{
					audio.PlayOneShot(clickSound);
					showLevelcompleteAd = false;
					PlayerPrefs.SetInt("cash",riderScore);
					PlayerPrefs.Save();
					if(!isBundlePurchased.Equals("true"))
					{
						manager.HideBanner();
						manager.HideLeadboltInterstitial();
					}
					PlayerPrefs.SetInt("KnockOutLevel",1);
					PlayerPrefs.SetInt("score",0);
					Application.LoadLevel(Application.loadedLevel);
					Time.timeScale = 1;
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						AudioListener.volume = 1;
					}
				}
				if( GUI.Button( resumePos, "", nextStyle ))
				{
					audio.PlayOneShot(clickSound);
					if(!isBundlePurchased.Equals("true"))
					{
						manager.HideBanner();
						manager.HideLeadboltInterstitial();
					}
					showLevelcompleteAd = false;
					Time.timeScale = 0;
					PlayerPrefs.SetInt("cash",riderScore);
					// After the final stage, Next loads "heavybikeGame" and stores 0 under
					// "levels".
					Application.LoadLevel("heavybikeGame");
					PlayerPrefs.SetInt("levels",0);
					PlayerPrefs.Save();
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						AudioListener.volume = 1;
					}
				}
			}
			
			GUI.EndGroup();
			break;
		// Reached from onMediaFinished after a fully viewed video. It stores the score and reloads
		// the scene, and showVideo stays false across that reload because it is static.
		case "DoneVideo":
			showVideo = false;

			PlayerPrefs.SetInt("cash",riderScore);
			Application.LoadLevel(Application.loadedLevel);

			break;
		default:
			gameMode = "Idle";
			break;
	}
	
	
}
/// <summary>
/// Real-time frame delta, independent of Time.timeScale, so the message timer still advances while
/// the game is frozen.
/// </summary>
public static float deltaTime = 0.0f;
private static float _lastframetime = 0.0f;

/// <summary>
/// Runs once per frame. It refreshes the rider state, times the "not available" message, applies
/// pressed-button sizes from touches, and handles Escape as a pause toggle.
/// </summary>
void Update()
{

	
	readRider();
	if(videoUnavailable)
	{
		// _lastframetime advances only while the message is showing, which is why onModuleFailed
		// resets it before setting the flag. For example, deltas of 0.5 s add up to 1.5 s after
		// three frames; the flag clears on the next frame, once adder exceeds 1.5.
		deltaTime = Time.realtimeSinceStartup - _lastframetime;
		_lastframetime = Time.realtimeSinceStartup;
		adder += deltaTime;
		if(adder>1.5f)
		{
			videoUnavailable = false;
			adder = 0;
		}
	}

	// GUI coordinates start at the top-left, while touch coordinates start at the bottom-left, so
	// y is flipped before testing the rects. With several touches, the last one in the list
	// decides each rect's size.
	foreach(Touch touch in Input.touches) 
	{
		//if anything has pressed the button
		if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled )
		{
			//converting touch position to flip the y axis movement
			Vector2 touchPos = new Vector2(touch.position.x, Screen.height - touch.position.y);

			// A pressed button grows from 0.20 to 0.22 of the width and shifts 0.01 to the left,
			// so it stays centred horizontally. For example, at 1280 wide, resume moves from x
			// 806, w 256 to x 794, w 282.
			if(resumePos.Contains(touchPos))
			{
				resumePos = new Rect( grpRect.width * 0.62f, grpRect.height * 0.49f, grpRect.width * 0.22f, grpRect.width * 0.22f*(75f/275f) );
			}
			else
			{
				resumePos = new Rect( grpRect.width * 0.63f, grpRect.height * 0.50f, grpRect.width * 0.2f, grpRect.width * 0.2f*(75f/275f) );
			}

			if(pausemenuPos.Contains(touchPos)){
				pausemenuPos =  new Rect( grpRect.width * 0.39f, grpRect.height * 0.49f, grpRect.width * 0.22f, grpRect.width * 0.22f*(75f/275f) );
			}else{
				pausemenuPos =  new Rect( grpRect.width * 0.40f, grpRect.height * 0.50f, grpRect.width * 0.2f, grpRect.width * 0.2f*(75f/275f) );
			}
			if(levelclearMenu.Contains(touchPos))
			{
				levelclearMenu =  new Rect( grpRect.width * 0.67f, grpRect.height * 0.64f, grpRect.width * 0.22f, grpRect.width * 0.22f*(75f/275f));
			}else{
				levelclearMenu =  new Rect( grpRect.width * 0.68f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f*(75f/275f));
			}
			if(continueRect.Contains(touchPos ) && showVideo)
			{
				continueRect = new Rect( Screen.width * 0.48f, Screen.height * 0.67f, Screen.width * 0.37f, Screen.width * 0.37f*(69f/512f));
			}else{
				continueRect = new Rect( Screen.width * 0.49f, Screen.height * 0.68f, Screen.width * 0.35f, Screen.width * 0.35f*(69f/512f));
			}
			if(pausenewGamePos.Contains(touchPos)){
				pausenewGamePos =  new Rect( grpRect.width * 0.16f, grpRect.height * 0.49f, grpRect.width * 0.22f, grpRect.width * 0.22f*(75f/275f) );
			}else{
				pausenewGamePos =  new Rect( grpRect.width * 0.17f, grpRect.height * 0.50f, grpRect.width * 0.2f, grpRect.width * 0.2f*(75f/275f) );
			}
			if(levelclearRestart.Contains(touchPos))
			{
				levelclearRestart =  new Rect( grpRect.width * 0.44f, grpRect.height * 0.64f, grpRect.width * 0.22f, grpRect.width * 0.22f*(75f/275f));
			}else{
				levelclearRestart =  new Rect( grpRect.width * 0.45f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f*(75f/275f));
			}

			if(menuPos.Contains(touchPos)){
				menuPos =  new Rect( grpRect.width * 0.54f, grpRect.height * 0.49f, grpRect.width * 0.22f, grpRect.width * 0.22f*(75f/275f) );
			}else{
				menuPos =  new Rect( grpRect.width * 0.55f, grpRect.height * 0.50f, grpRect.width * 0.2f, grpRect.width * 0.2f*(75f/275f) );
			}

			if(newGamePos.Contains(touchPos)){
				newGamePos =  new Rect( grpRect.width * 0.24f, grpRect.height * 0.49f, grpRect.width * 0.22f, grpRect.width * 0.22f*(75f/275f) );
			}else{
				newGamePos =  new Rect( grpRect.width * 0.25f, grpRect.height * 0.50f, grpRect.width * 0.2f, grpRect.width * 0.2f*(75f/275f) );
			}

			if(pausePos.Contains(touchPos)){
				pausePos =  new Rect( Screen.width * 0.86f, 9, Screen.width*0.12f, Screen.width*0.12f);
			}else{
				pausePos =  new Rect( Screen.width * 0.87f, 10, Screen.width*0.1f, Screen.width*0.1f);
			}
		}else{
			// An ended or canceled touch restores every button to its normal rect, so a finger
			// that lifts does not leave a button enlarged.
			pausenewGamePos = new Rect( grpRect.width * 0.17f, grpRect.height * 0.50f, grpRect.width * 0.2f, grpRect.width * 0.2f*(75f/275f) );
			levelclearRestart = new Rect( grpRect.width * 0.45f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f*(75f/275f) );
			levelclearMenu = new Rect( grpRect.width * 0.68f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f*(75f/275f) );
			menuPos = new Rect( grpRect.width * 0.55f, grpRect.height * 0.50f, grpRect.width * 0.2f, grpRect.width * 0.2f*(75f/275f) );
			newGamePos = new Rect( grpRect.width * 0.25f, grpRect.height * 0.50f, grpRect.width * 0.2f, grpRect.width * 0.2f*(75f/275f) );
			resumePos = new Rect( grpRect.width * 0.63f, grpRect.height * 0.50f, grpRect.width * 0.2f, grpRect.width * 0.2f*(75f/275f) );
			pausemenuPos = new Rect( grpRect.width * 0.40f, grpRect.height * 0.50f, grpRect.width * 0.2f, grpRect.width * 0.2f*(75f/275f) );
			pausePos = new Rect( Screen.width * 0.87f, 10, Screen.width * 0.1f, Screen.width*0.1f);
			continueRect = new Rect( Screen.width * 0.49f, Screen.height * 0.68f, Screen.width * 0.35f, Screen.width * 0.35f*(69f/512f));
		}
	}
	
	
	
	// With sound off, the audio source is paused every frame, so any clip that starts is stopped
	// again.
	if(PlayerPrefs.GetInt("SoundOff")==0)
	{
	}
	else
	{
		audio.Pause();
	}
	// Escape toggles between Idle and Pause only during a started race that has not ended. It
	// mirrors the pause button and the Resume button, including the single ad per pause.
	if(!death && Input.GetKeyDown(KeyCode.Escape))
	{
		audio.PlayOneShot(clickSound);
		if(started){
		if(gameMode=="Idle")
		{
			Time.timeScale = 0;
			gameMode = "Pause";
			if(!isBundlePurchased.Equals("true"))
			{
				manager.ShowBanner();
			}
			if(pauseadd)
			{
				
				
				if(!isBundlePurchased.Equals("true"))
				{
					manager.ShowUnityADS();
				}
				pauseadd = false;
			}
			if(PlayerPrefs.GetInt("SoundOff")==0)
			{
				AudioListener.volume = 0;
			}
		}
		else if(gameMode.Equals("Pause"))
		{
			gameMode = "Idle";
			Time.timeScale = 1;
			if(PlayerPrefs.GetInt("SoundOff")==0)
			{
				AudioListener.volume = 1;
			}
			if(!isBundlePurchased.Equals("true"))
			{
				manager.HideBanner();
			}
			pauseadd = true;
		}}
	}
}
/// <summary>
/// Integer division of the shorter screen side, so the size shrinks as Ratio grows and truncates
/// toward zero.
/// </summary>
int GetFontSize(int Ratio)
{
	return Mathf.Min(Screen.width,Screen.height)/Ratio;
}


	/// <summary>
	/// Invoked with a delay after death. It mutes all audio whatever the sound setting, switches
	/// OnGUI to the game-over dialog and freezes time.
	/// </summary>
	void gameoverstatus()
	{

	AudioListener.volume = 0;
		gameMode = "GameOver";
		Time.timeScale = 0;
	}


	/// <summary>
	/// Asks the ad module to load its "video" placement. Its result arrives through the callbacks
	/// below.
	/// </summary>
	void gameOverVideo()
	{
		AppTrackerAndroid.loadModule( "video" );
	}

	/// <summary>
	/// A fully watched video leads to DoneVideo, which reloads the scene. A skipped or closed video
	/// returns to the game-over dialog.
	/// </summary>
	void onMediaFinished( bool viewCompleted )
	{
		if( viewCompleted )
			gameMode = "DoneVideo";
		else
			gameMode = "GameOver";
	}

	void onModuleLoaded( string placement )
	{
		print( "Ad successfully loaded" );
	}

	void onModuleClosed( string placement )
	{
		print( "Ad closed by user" );
	}

	/// <summary>
	/// A failed caching attempt only logs. A failed load restarts the message clock and shows
	/// "Video not available!" for about 1.5 seconds.
	/// </summary>
	void onModuleFailed( string placement, string error, bool cached )
	{
		if( cached )
		print( "Ad failed to cache" );
		else
		{
			_lastframetime = Time.realtimeSinceStartup;
			videoUnavailable = true;
			print( "Ad failed to load" );
		}

	}

	void onModuleCached( string placement )
	{
		print( "Ad successfully cached" );
	}
}
