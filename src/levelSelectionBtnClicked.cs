/*
 * Drives the mode selection menu, with one instance on each item named "Item 0" to "Item 3".
 * OnClick checks the item's unlock string and the selected bike, then starts an async scene load
 * and records the mode in PlayerPrefs. OnGUI draws the loading bar, the back button, the mission
 * overlay and an animated tutorial hand. The tutorial stage comes from the "show" pref: 0 and 2
 * run tutorial steps, and 1 is normal play. Unlock strings are static, so all items share them,
 * and other screens set TurnMusicOn to make Update reload them.
 */
using UnityEngine;
using System.Collections;

public class levelSelectionBtnClicked : MonoBehaviour {

public Texture timeTailMission;
public Texture timeAttackMission;
public Texture knockoutMission;



bool moveup = true;
float angle;
public Texture hand;
public Texture whiteHand;
public Texture transparent;
/// <summary>
/// Set by other screens when this menu is shown again. Update reloads the prefs once, then clears
/// it.
/// </summary>
public static bool TurnMusicOn;
public Transform bgMusic;
public Transform bikeSelectionMode;
public Transform levelSelection;
AsyncOperation async;
public Texture2D emptyProgressBar; 
public Texture2D fullProgressBar;


string levelname;


/// <summary>
/// Static and shared by every item instance, and compared against the literal "true".
/// </summary>
public static string knockOutUnlocked;
public static string endlessUnlocked;
public static string timeAttackUnlocked;
public static string timeTrail;


Rect backBtnRect;
public GUIStyle back;
bool loadingbar;



public Texture loadingtext;
public AudioClip clickSound;

/// <summary>
/// The "show" pref, which the back button sets to 1.
/// </summary>
public static int showTutorial;

public Texture handScroll;
Rect handRect;

bool movedown;
float lowerRange;
float upperRange;

bool scrolledCompleted;
bool timeAttackClicked;
bool timeTrailClicked;
bool knockoutClicked;
bool showBlack;

//for tutorial
Vector2 positionHand;
AdsManager manager;
bool setScrollOnce  = true;
bool pointingEndless;
bool moveScroll;
bool setonce;
	// Use this for initialization
	void Start () {
	
		manager=AdsManager.SharedObject();
		
		setonce=true;
		showBlack=false;
		scrolledCompleted=false;
		timeAttackClicked=timeTrailClicked=knockoutClicked=false;
		
		showTutorial=PlayerPrefs.GetInt("show");
		
		
		knockOutUnlocked=PlayerPrefs.GetString("KnockOutUnlocked");
		endlessUnlocked=PlayerPrefs.GetString("endlessUnlocked");
		timeAttackUnlocked=PlayerPrefs.GetString("timeAttackUnlocked");
		// Time trail has no pref of its own. It starts unlocked and only the tutorial stages lock
		// it.
		timeTrail="true";
		
		
		
		
			// In tutorial stage 0 only endless is open, so the tutorial can only lead to Item 3.
			if(showTutorial==0){
				string falseStr="false";
				timeTrail=falseStr;
				timeAttackUnlocked=falseStr;
				knockOutUnlocked=falseStr;
				endlessUnlocked="true";
				
			}
		
		
		
		// In stage 2 every mode is locked and the scroll panel can't be dragged.
		if(showTutorial==2){
			string falseStr="false";
			
			endlessUnlocked=falseStr;
				timeTrail=falseStr;
				timeAttackUnlocked=falseStr;
				knockOutUnlocked=falseStr;
				
			GameObject.Find("UIPanel (Clipped View)").GetComponent<UIDraggablePanel>().enabled=false;
			
		}
		

		
		
		// The back button sits at the bottom-left with a 148:57 aspect. At a width of 1280 it is
		// 217.6 × 83.8 pixels.
		backBtnRect=new Rect(Screen.width*0f,Screen.height*0.88f,Screen.width*0.17f,Screen.width*0.17f*57f/148f);
		
		
		if(PlayerPrefs.GetInt("MusicOff")==0){
			bgMusic.audio.Play();
		}
		else if(PlayerPrefs.GetInt("MusicOff")==1){
			bgMusic.audio.Pause();
		}
		
		
		
		positionHand=new Vector2(Screen.width*0.84f,Screen.height*0.25f);
		handRect=new Rect(positionHand.x,positionHand.y,Screen.width*0.06f,Screen.width*0.06f*336f/210f);
		
		// Bounds for the hand's bobbing motion, by default 25%–40% of screen height on the y axis.
		lowerRange=Screen.height*0.25f;
		upperRange=Screen.height*0.4f;
		
		// Stage 0 begins with a horizontal scroll hint. The bounds are fractions of screen height
		// but are compared against x.
		if(showTutorial==0){
			moveScroll=true;
			angle=0;
			positionHand.x=Screen.width*0.4f;
			positionHand.y=Screen.height*0.77f;
			lowerRange=Screen.height*0.5f;
			upperRange=Screen.height*0.7f;
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(TurnMusicOn){
			
			
				// Start doesn't run again when this object is reactivated, so the prefs are
				// reloaded here.
				showTutorial=PlayerPrefs.GetInt("show");
		
				knockOutUnlocked=PlayerPrefs.GetString("KnockOutUnlocked");
				endlessUnlocked=PlayerPrefs.GetString("endlessUnlocked");
				timeAttackUnlocked=PlayerPrefs.GetString("timeAttackUnlocked");
				
				timeAttackClicked=timeTrailClicked=knockoutClicked=showBlack=false;
				
				// Time trail is reopened only once the tutorial is finished.
				if(showTutorial==1){
					
					timeTrail="true";
				}
				
				if(PlayerPrefs.GetInt("MusicOff")==0){
					bgMusic.audio.Play();
				}
				else if(PlayerPrefs.GetInt("MusicOff")==1){
					bgMusic.audio.Pause();
				}
				TurnMusicOn=false;
		}
		
		if(showTutorial==0){
			
			// When the scroll bar reaches its end (value 1), the hint switches once. setScrollOnce
			// latches the switch so it doesn't fire again.
			if(GameObject.Find("UIPanel (Scroll Bar)").GetComponent<UIScrollBar>().value==1 && setScrollOnce){
				scrolledCompleted=true;
				setScrollOnce=false;
			}
			
		if(scrolledCompleted){
				
				// The scroll hint becomes a white pointing hand, tilted 10°, that bobs vertically
				// near the endless item. Dragging is locked so the item stays under it.
				pointingEndless=true;
				moveScroll=false;
				
				
				
				
				GameObject.Find("UIPanel (Clipped View)").GetComponent<UIDraggablePanel>().enabled=false;
				hand=whiteHand;
				angle=10;
				positionHand.x=Screen.width*0.8f;
				positionHand.y=Screen.height*0.7f;
				lowerRange=Screen.height*0.5f;
				upperRange=Screen.height*0.7f;
				
				scrolledCompleted=false;
				
			}
		}
		
		// Checked every frame, so dragging comes back as soon as the pref shows the tutorial is
		// done.
		if(PlayerPrefs.GetInt("show")==1){
			GameObject.Find("UIPanel (Clipped View)").GetComponent<UIDraggablePanel>().enabled=true;
		}
		
		
		
		
		if(showTutorial==0 || showTutorial==2){
		
			if(!moveScroll)
			{	
			
				// Ping-pong at 6 pixels per frame, so speed depends on frame rate. At a height of
				// 720, the range 0.5–0.7 spans 360 to 504 pixels, which is 24 frames each way.
				if(positionHand.y<=lowerRange){
					
					movedown=true;
					moveup=false;
				}
				else if(positionHand.y>=upperRange){
					
					moveup=true;
					movedown=false;
				}
			
				if(moveup){
					positionHand.y-=6f;
				}
				else if(movedown){
					positionHand.y+=6f;
				}
			}
			
			// The same ping-pong runs on x while the scroll hint is active.
			if(moveScroll){
				
				if(positionHand.x<=lowerRange){
					
					movedown=true;
					moveup=false;
				}
				else if(positionHand.x>=upperRange){
					
					moveup=true;
					movedown=false;
				}
			
				if(moveup){
					positionHand.x-=6f;
				}
				else if(movedown){
					positionHand.x+=6f;
				}
			}
		}
		
		
		
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			// Escape only works outside the tutorial. It returns to bike selection and restores
			// timeScale.
			if(showTutorial==1){
				print ("hello");
				bikeSelectionMode.gameObject.SetActive(true);
				bikeSelection.TurnMusicOn=true;
				
				
				bikeSelection.backToMode=false;
				
				
				Time.timeScale=1;
				levelSelection.gameObject.SetActive(false);
			}
			
		}
		
		if(loadingbar){
			LoadALevel(levelname);
		}
	
	}
	
	void OnGUI(){
		
		// The filled width is 25% of the screen times the load progress. From progress 0.9 on, the
		// bar is drawn at 97% of full width.
		if(async!=null){
			GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.7f,Screen.height*0.9f,Screen.width*0.15f,Screen.width*0.15f*82f/512f),loadingtext);
			
			GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.5f,Screen.height*0.9f,Screen.width*0.25f,Screen.width*0.25f*72f/853f),emptyProgressBar);
			GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.495f,Screen.height*0.905f,Screen.width*0.25f*async.progress,Screen.width*0.24f*31f/512f),fullProgressBar);
			
			
			if(async.progress>=0.9f){
				GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.495f,Screen.height*0.905f,Screen.width*0.25f*0.97f,Screen.width*0.24f*31f/512f),fullProgressBar);
			}
		}

		// While GUI.enabled is false in stage 0, the back button can't be clicked.
		if(showTutorial==0){
			GUI.enabled=false;
		}
		else if(showTutorial==1 || showTutorial==2){
			GUI.enabled=true;
		}
	
		if(GUI.Button(backBtnRect,"",back)){
			
			// Going back marks the tutorial as finished.
			PlayerPrefs.SetInt("show",1);
			
			
			bikeSelectionMode.gameObject.SetActive(true);
			bikeSelection.backToMode=false;
			bikeSelection.TurnMusicOn=true;
			
			Time.timeScale=1;
			levelSelection.gameObject.SetActive(false);
		}
		
		if(showTutorial==0){
			if(!loadingbar){
			
				if(pointingEndless){
					// RotateAroundPivot changes GUI.matrix for everything drawn after it in this
					// OnGUI call, rotating about the screen centre.
					GUIUtility.RotateAroundPivot(angle,new Vector2(Screen.width/2,Screen.height/2));
					GUI.DrawTexture(new Rect(positionHand.x,positionHand.y,Screen.width*0.06f,Screen.width*0.06f*336f/210f),hand);
				}
				
				if(!pointingEndless){
					GUIUtility.RotateAroundPivot(angle,new Vector2(Screen.width/2,Screen.height/2));
					GUI.DrawTexture(new Rect(positionHand.x,positionHand.y,Screen.width*0.06f,Screen.width*0.06f*177f/150f),handScroll);
				}
			}
			
		}
		
		// In stage 2 the hand is drawn in a frame rotated by -125°, which is why the position and
		// bounds are negative. angle is set after the rotation call, so each frame uses the
		// previous frame's value.
		if(showTutorial==2){
			
			hand=whiteHand;
			GUIUtility.RotateAroundPivot(angle,new Vector2(Screen.width/2,Screen.height/2));
			angle=-125;
			if(setonce){
				
				positionHand.y=-Screen.height*0.2f;
				
				setonce=false;
			}
			positionHand.x=Screen.width*0.5f;
			lowerRange=-Screen.height*0.2f;
			upperRange=-Screen.height*0.1f;
			GUI.DrawTexture(new Rect(positionHand.x,positionHand.y,Screen.width*0.06f,Screen.width*0.06f*336f/210f),hand);
		}
		
		
		// Over a dark full-screen layer, shows the mission for the next locked mode. For example,
		// clicking Item 0 while time attack is locked shows the time trail mission.
		if(loadingbar){
			
			if(showBlack){
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),transparent,ScaleMode.StretchToFill);
			
			
				if(timeTrailClicked && !timeAttackUnlocked.Equals("true")){
					GUI.DrawTexture(new Rect((Screen.width-Screen.width*0.5f)/2,Screen.height*0.4f,Screen.width*0.5f,Screen.width*0.5f*65f/268f),timeTailMission);
					
				}
				if(timeAttackClicked && !knockOutUnlocked.Equals("true")){
					GUI.DrawTexture(new Rect((Screen.width-Screen.width*0.5f)/2,Screen.height*0.4f,Screen.width*0.5f,Screen.width*0.5f*65f/348f),timeAttackMission);
				}
				if(knockoutClicked && !endlessUnlocked.Equals("true")){
					GUI.DrawTexture(new Rect((Screen.width-Screen.width*0.5f)/2,Screen.height*0.4f,Screen.width*0.5f,Screen.width*0.5f*65f/201f),knockoutMission);
				}
			}
			
			
			
		}
	}
	
	public void OnClick(){
	
		// The interstitial is hidden unless the bundle purchase pref is "true".
		if(PlayerPrefs.GetString("bundlePurchase") !="true"){
			manager.HideAdmobInterstitial();
		}
		
		
		
		// The click sound plays outside the tutorial, or on Item 3 during stage 0, and only if
		// SoundOff is 0.
		if(showTutorial==1 || ( showTutorial==0 && transform.name.Equals("Item 3"))){
		
			
			if(PlayerPrefs.GetInt("SoundOff")==0)
				NGUITools.PlaySound(clickSound);
		}
		
		if(enabled){
			loadingbar=true;
			
			if(transform.name.Equals("Item 0")){
				
				if(timeTrail.Equals("true")){
					
					timeTrailClicked =true;
					showBlack=true;
					
					// Bikes 1, 3, 5, 6, 7 and 8 use one scene family and bikes 2, 4, 9 and 10 the
					// other. Any other bikeCount loads nothing.
					if(bikeSelection.bikeCount==1 || bikeSelection.bikeCount==3 || bikeSelection.bikeCount==5 || bikeSelection.bikeCount==6 || bikeSelection.bikeCount==7 || bikeSelection.bikeCount==8){
						async=Application.LoadLevelAsync("endlessMode");
				
						levelname ="endlessMode";
						
						// "levels" is 1 for time trail and 0 for endless, which tells the shared
						// scene which mode to run.
						PlayerPrefs.SetInt("levels",1);
					}
					if(bikeSelection.bikeCount==2 || bikeSelection.bikeCount==4  || bikeSelection.bikeCount==9|| bikeSelection.bikeCount==10){
						async=Application.LoadLevelAsync("heavybikeGame");
						
						levelname ="heavybikeGame";
						
						PlayerPrefs.SetInt("levels",1);
					}
					
				}
			}
			else if(transform.name.Equals("Item 1")){
				
				if(timeAttackUnlocked.Equals("true")){
					
					timeAttackClicked =true;
					showBlack=true;
					
					async=Application.LoadLevelAsync("heavybikeGame 1");
				
					levelname="heavybikeGame 1";
				}
			}
			else if(transform.name.Equals("Item 2")){
				
				if(knockOutUnlocked.Equals("true")){
					print ("itme2 clicked");
					
					knockoutClicked=true;
					showBlack=true;
					
					if(bikeSelection.bikeCount==1 || bikeSelection.bikeCount==3 || bikeSelection.bikeCount==5 || bikeSelection.bikeCount==6 || bikeSelection.bikeCount==7 || bikeSelection.bikeCount==8){
						async=Application.LoadLevelAsync("sceneNewEnv");
						
						levelname ="sceneNewEnv";
						
						PlayerPrefs.SetInt("KnockOutLevel",1);
					}
					if(bikeSelection.bikeCount==2 || bikeSelection.bikeCount==4  || bikeSelection.bikeCount==9|| bikeSelection.bikeCount==10){
						async=Application.LoadLevelAsync("heavyBikeEnvoirment");
						
						levelname ="heavyBikeEnvoirment";
						
						PlayerPrefs.SetInt("KnockOutLevel",1);
					}
				}
			}
			
			
			else if(transform.name.Equals("Item 3")){
				
				// During stage 0, Item 3 opens even though endless may be locked.
				if(endlessUnlocked.Equals("true") || (showTutorial==0)){
					
					print ("itme3 clicked");
					
					showBlack=true;
					
					if(bikeSelection.bikeCount==1 || bikeSelection.bikeCount==3 || bikeSelection.bikeCount==5 || bikeSelection.bikeCount==6 || bikeSelection.bikeCount==7 || bikeSelection.bikeCount==8){
						async=Application.LoadLevelAsync("endlessMode");
				
						levelname ="endlessMode";
						
						PlayerPrefs.SetInt("levels",0);
					}
					if(bikeSelection.bikeCount==2 || bikeSelection.bikeCount==4  || bikeSelection.bikeCount==9|| bikeSelection.bikeCount==10){
						async=Application.LoadLevelAsync("heavybikeGame");
						
						levelname ="heavybikeGame";
						
						PlayerPrefs.SetInt("levels",0);
					}
				}
			}
		}
	}

	
	/// <summary>
	/// Starts another async load of the named scene and yields until it completes.
	/// </summary>
	IEnumerator LoadALevel(string levelName){
	
		
		async=Application.LoadLevelAsync(levelName);
		yield return async;
		
	}
}
