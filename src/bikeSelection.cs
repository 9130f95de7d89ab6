/*
 * Runs a Unity screen where the player steps through ten bikes, buys locked ones with saved cash
 * or unlocks them through a finished video ad, and then picks a game mode whose scene loads
 * asynchronously. Start reads the saved tutorial stage, cash, unlock flags and audio settings from
 * PlayerPrefs, and it builds every button rectangle from fractions of the screen size. Update
 * eases the transform `myself` toward the selected bike, works out price and lock state for
 * bikeCount, moves the tutorial hand and enlarges buttons under a finger. OnGUI draws the controls
 * and changes bikeCount, GameMode, async and the click flags, which Update acts on in a later
 * frame. The static bikeCount, backToMode and TurnMusicOn belong to the class rather than an
 * instance, so they are shared and outlive this component.
 */
using UnityEngine;
using System.Collections;

public partial class bikeSelection : MonoBehaviour {
	/// <summary>
	/// When true, Update re-reads the tutorial stage and reapplies the music setting once, then
	/// clears the flag.
	/// </summary>
	public static bool TurnMusicOn;
	public Transform bikeSelectionMode;
	public Transform levelSelection;
	public GUIStyle bundlePurchase;
	public GUIStyle watchVideo;
	/// <summary>
	/// When this is false at Start, a saved tutorial stage 2 is changed to stage 1. The mode
	/// buttons and both back buttons clear it.
	/// </summary>
	public static bool backToMode;
	public Transform  bgMusic;
	/// <summary>
	/// This transform eases toward the selected bike every frame, and the purchase raycast starts
	/// from its position.
	/// </summary>
	public Transform myself;
	public Texture2D accelerationtexture;
	public Texture2D transparent;
	private Rect nextRect, backRect, backBtnRect, playBtn, buyRect;
	public GUIStyle back,buy,endless,knockout,timeMode,timeAttack,nextBtn,backBtn,labels,buyLock;
	public Transform bike1,bike2,bike3,bike4,bike5,bike6,bike7,bike8,bike9,bike10;
	public Texture2D bikeSelectTexture,loadingtext;
	public GUIStyle play;
	/// <summary>
	/// This is the 1-based index of the selected bike. The arrows keep it within 1..10, and every
	/// per-bike branch keys off it.
	/// </summary>
	public static int bikeCount=1;
	public Texture2D scorebar;
	public Texture2D scorebarFlipped;
	/// <summary>
	/// This is true when the selected bike is free or unlocked. OnGUI then shows Play instead of
	/// Buy.
	/// </summary>
	private bool playmode;
	private bool nextAvailable,backAvailable;
	private int price;
	/// <summary>
	/// Start takes a copy of the saved "cash" value. A purchase subtracts from it and writes it
	/// back.
	/// </summary>
	private int cash;
	/// <summary>
	/// OnGUI or a mode-tile touch sets this flag. Update consumes it by saving the bike textures
	/// and switching to level selection.
	/// </summary>
	private bool playBtnClicked;
	/// <summary>
	/// When true, OnGUI draws the mode-choice overlay instead of the bike selector. Escape and the
	/// overlay's back button set it back to false.
	/// </summary>
	private bool GameMode;
	private Rect knockoutRect,endlessRect,timeModeRect,bundlePurchaseRect,timeAttackRect;
	private bool endlessBtnClicked,timemodeBtnClicked,knockutBtnClicked,timeAttackBtnClicked;
	public Texture insufficientCredit;
	public AudioClip purchaseSound;
	public Texture2D emptyProgressBar;
	public Texture2D fullProgressBar;
	/// <summary>
	/// This holds the pending scene load. While it is non-null, OnGUI draws the loading label and
	/// progress bar.
	/// </summary>
	private AsyncOperation async;
	public Texture hand,whiteHand;
	public GUIStyle knockOutLockedBtn,endlessLockedBtn;
	private Rect handRect;
	public AudioClip clickSound;
	private Vector2 positionHand;
	/// <summary>
	/// This is the tutorial stage from the PlayerPrefs key "show". Stage 0 enables only the
	/// controls the hand points at, stage 1 enables the normal controls, and stage 2 shows a white
	/// hand over the mode overlay with most of its buttons disabled.
	/// </summary>
	private int showTutorial;
	/// <summary>
	/// These hold raw PlayerPrefs strings. Each counts as set only when it equals "true", and a
	/// missing key reads as an empty string.
	/// </summary>
	private string isBundlePurchased,knockOutUnlocked,endlessUnlocked;
	public static bool videoWatched;
	/// <summary>
	/// These give the direction of the hand's bob. Update flips them when positionHand.y reaches
	/// lowerRange or upperRange.
	/// </summary>
	private bool moveup=true,movedown;
	private float myTimer=1.0f;
	/// <summary>
	/// These are the GUI-pixel bounds for positionHand.y. Start sets them, and the tutorial Next
	/// press and stage 2 change them.
	/// </summary>
	private float lowerRange,upperRange;
	private bool buttonshow;
	private bool loadingbar;
	private string levelname;
	private bool showInsufficient,videoUnavailable;
	/// <summary>
	/// OnGUI rotates the GUI by this many degrees around the screen centre before it draws the
	/// hand.
	/// </summary>
	public float angle=20f;
	/// <summary>
	/// This lets stage 2 place the hand's starting height only once, so the bob is not reset every
	/// OnGUI call.
	/// </summary>
	private bool setonce=true;
	
	//ADS
	private AdsManager manager = AdsManager.SharedObject();
	

	
	// Use this for initialization
	void Start () 
	{

		// Start applies the audio settings itself below, so this keeps Update from applying them a
		// second time on the first frame.
		TurnMusicOn = false;
		
		// Update sets timeScale to 0 when Play is pressed, so re-entering the screen restores
		// normal time here.
		Time.timeScale=1.0f;
		showTutorial=PlayerPrefs.GetInt("show");
		isBundlePurchased=PlayerPrefs.GetString("bundlePurchase");
		if(isBundlePurchased.Equals("true"))
		{
			
		}

		knockOutUnlocked=PlayerPrefs.GetString("KnockOutUnlocked");
		endlessUnlocked=PlayerPrefs.GetString("endlessUnlocked");
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run lands in this branch with
		// stage 0.
		if(PlayerPrefs.GetInt("show")==0)
		{
			PlayerPrefs.SetInt("show",0);
			showTutorial=0;
		}
		else
		{
			showTutorial=PlayerPrefs.GetInt("show");
		}
		
		if(showTutorial==0)
		{
			// A stage-0 tutorial always overwrites the saved balance with 1000 cash.
			PlayerPrefs.SetInt("cash",1000);
		}

		// Stage 2 is kept only when returning to the mode choice. Otherwise it is saved as stage
		// 1.
		if(showTutorial==2 && backToMode==false)
		{
			showTutorial=1;
			PlayerPrefs.SetInt("show",1);
		}

		// The hand starts at 84% of the width and 25% of the height. On a 1280x720 screen that is
		// (1075.2, 180).
		positionHand=new Vector2(Screen.width*0.84f,Screen.height*0.25f);
		// The height keeps the hand art's 210:336 aspect. A width of 76.8 px gives a height of
		// 122.88 px.
		handRect=new Rect(positionHand.x,positionHand.y,Screen.width*0.06f,Screen.width*0.06f*336f/210f);
		playBtnClicked=false;
		endlessBtnClicked=false;
		cash=PlayerPrefs.GetInt("cash");
		GameMode=false;

		// A MusicOff value of 0 plays the music and 1 pauses it. Any other value leaves the music
		// as it is.
		if(PlayerPrefs.GetInt("MusicOff")==0)
		{
			bgMusic.audio.Play ();
		}
		else if(PlayerPrefs.GetInt("MusicOff")==1)
		{
			bgMusic.audio.Pause();
		}
		if(PlayerPrefs.GetInt("SoundOff")==1)
		{
			AudioListener.volume=1;
		}
		else 
		{
			AudioListener.volume=1;
		}
		
		price=0;
		playmode=true;
		// Update restores these exact sizes whenever a touch ends, so a layout change must be made
		// in both places.
		nextRect=new Rect(Screen.width*0.85f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f);
		backRect=new Rect(Screen.width*0.05f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f);
		// The height uses the 148:57 aspect of the button art. At 1280 px wide this gives 217.6 x
		// about 83.8 px.
		backBtnRect=new Rect(Screen.width*0f,Screen.height*0.88f,Screen.width*0.17f,Screen.width*0.17f*57f/148f);
		playBtn=new Rect(Screen.width*0.82f,Screen.height*0.88f,Screen.width*0.17f,Screen.width*0.17f*57f/148f);
		buyRect=new Rect(Screen.width*0.82f,Screen.height*0.88f,Screen.width*0.17f,Screen.width*0.17f*57f/148f);
		// The three mode tiles are each 25% of the width and use a 383:344 aspect. The tiles sit
		// at 7.5%, 37% and 67% of the width.
		endlessRect=new Rect(Screen.width*0.67f,Screen.height*0.3f,Screen.width*0.25f,Screen.width*0.25f*344f/383f);
		knockoutRect=new Rect(Screen.width*0.075f,Screen.height*0.3f,Screen.width*0.25f,Screen.width*0.25f*344f/383f);
		timeModeRect=new Rect(Screen.width*0.37f,Screen.height*0.3f,Screen.width*0.25f,Screen.width*0.25f*344f/383f);
		bundlePurchaseRect=new Rect(Screen.width*0.17f,Screen.height*0.85f,Screen.width*0.65f,Screen.width*0.65f*62f/497f);
		// At stage 0 the hand bobs between 25% and 40% of the screen height, which is 180 to 288
		// px on 720p.
		lowerRange=Screen.height*0.25f;
		upperRange=Screen.height*0.4f;

		//AppTracker
		AppTrackerAndroid.startSession("YOUR_APPTRACKER_API_KEY");
		
	}

	//For Ads
	private void unlockVideo()
	{
		// Asks AppTracker to load its video module, which is the ad watched to unlock a bike.
		AppTrackerAndroid.loadModule("video");
	}
	
	/// <summary>
	/// Only a fully viewed ad unlocks the currently selected bike. A skipped view leaves the bike
	/// locked.
	/// </summary>
	private void onMediaFinished(bool viewCompleted)
	{
		if (viewCompleted)
		{
			unlockthisBike();
		}
	}

	/// <summary>
	/// Writes "true" under the selected bike's key and saves it. Bikes 1 and 2 cost nothing and
	/// have no branch, and any other index does nothing.
	/// </summary>
	private void unlockthisBike()
	{
		if(bikeCount==3)
		{
			
			PlayerPrefs.SetString("bike3","true");
			PlayerPrefs.Save();
		}
		else if(bikeCount==4)
		{
			
			PlayerPrefs.SetString("bike4","true");
			PlayerPrefs.Save();
		}
		else if(bikeCount==5)
		{
			
			PlayerPrefs.SetString("bike5","true");
			PlayerPrefs.Save();
		}
		else if(bikeCount==6)
		{
			
			PlayerPrefs.SetString("bike6","true");
			PlayerPrefs.Save();
		}
		else if(bikeCount==7)
		{
			
			PlayerPrefs.SetString("bike7","true");
			PlayerPrefs.Save();
		}
		else if(bikeCount==8)
		{
			
			PlayerPrefs.SetString("bike8","true");
			PlayerPrefs.Save();
		}
		else if(bikeCount==9)
		{
			
			PlayerPrefs.SetString("bike9","true");
			PlayerPrefs.Save();
		}
		else if(bikeCount==10)
		{
			
			PlayerPrefs.SetString("bike10","true");
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// Sets every paid bike's flag (bikes 3 to 10) and then saves once.
	/// </summary>
	private void unlockAllBikes()
	{
		PlayerPrefs.SetString("bike3","true");
		PlayerPrefs.SetString("bike4","true");
		PlayerPrefs.SetString("bike5","true");
		PlayerPrefs.SetString("bike6","true");
		PlayerPrefs.SetString("bike7","true");
		PlayerPrefs.SetString("bike8","true");
		PlayerPrefs.SetString("bike9","true");
		PlayerPrefs.SetString("bike10","true");
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Subscribes on enable and unsubscribes on disable, so the handler runs only while this
	/// component is active.
	/// </summary>
	void OnEnable()
	{
		INABSListener.veryficationEvent  += verification;
	}
	
	void OnDisable()
	{
		INABSListener.veryficationEvent  -= verification;
	}
	
	/// <summary>
	/// Ignores both arguments and passes control to verify.
	/// </summary>
	void verification(string data, string signature)
	{
		verify();
	}
	
	private void onModuleLoaded(string placement)
	{
		print("Ad successfully loaded");
	}
	
	private void onModuleClosed(string placement)
	{
		print("Ad closed by user");
		
	}
	
	/// <summary>
	/// Only a failure that is not a caching failure raises videoUnavailable. OnGUI then shows
	/// "Video not available!" for about a second.
	/// </summary>
	private void onModuleFailed(string placement, string error, bool cached)
	{
		if (cached)
		{
			print("Ad failed to cache");
		}
		else
		{
			videoUnavailable=true;
			print("Ad failed to load");
		}
	} 
	
	private void onModuleCached(string placement)
	{
		print("Ad successfully cached");
	}

	// Update is called once per frame
	void Update () {

		// A "videoWatched" flag in PlayerPrefs unlocks the selected bike once. The flag is then
		// reset and saved so later frames do not repeat the unlock.
		if(PlayerPrefs.GetString("videoWatched").Equals("true"))
		{
			unlockthisBike();
			PlayerPrefs.SetString("videoWatched","false");
			PlayerPrefs.Save();
		}
		
		// This PlayerPrefs flag is copied into the field once and then cleared, in the same way as
		// "videoWatched".
		if(PlayerPrefs.GetString("videoUnavailable").Equals("true"))
		{
			videoUnavailable=true;
			PlayerPrefs.SetString("videoUnavailable","false");
			PlayerPrefs.Save();
			
		}

			// Handles a one-shot request to refresh the tutorial stage and reapply the music
			// setting.
			if(TurnMusicOn==true)
			{
				showTutorial=PlayerPrefs.GetInt("show");
				if(PlayerPrefs.GetInt("MusicOff")==0)
				{
					bgMusic.audio.Play ();
				}
				else if(PlayerPrefs.GetInt("MusicOff")==1)
				{
					bgMusic.audio.Pause();
				}
	
				if(PlayerPrefs.GetInt("SoundOff")==1)
				{
					AudioListener.volume=1;
				}
				else 
				{
					AudioListener.volume=1;
				}
				TurnMusicOn=false;
			}
		
		
		// The hand moves 6 px per frame rather than per second. On 720p it starts at y=180, which
		// is at lowerRange, so it moves down and reaches 288 after 18 frames, then turns back up.
		if(showTutorial==0 || showTutorial==2)
		{
			if(positionHand.y<=lowerRange)
			{
				movedown=true;
				moveup=false;
			}
			else if(positionHand.y>=upperRange)
			{
				moveup=true;
				movedown=false;
			}
			
			if(moveup==true)
			{
				positionHand.y=positionHand.y-6f;
			}
			else if(movedown==true)
			{
				positionHand.y=positionHand.y+6f;
			}
			
		}
		
		
		// Escape is honoured only at stage 1. It closes the overlay if it is open, otherwise it
		// loads the main menu.
		if(showTutorial==1)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(GameMode==false)
				{
					Application.LoadLevel("mainMenu3");
				}
				if(GameMode==true)
				{
					GameMode=false;
				}
			}
		}
		
		// Freezes time and resets the score, then saves the texture names of the selected bike's
		// rider and body. The level selection screen is shown afterwards.
		if(playBtnClicked==true)
		{
			Time.timeScale=0f;
			PlayerPrefs.SetInt("score",0);
			// Bikes 1, 3, 5, 6, 7 and 8 read the children "biker_fat-01" and "bike_body". Bikes 2,
			// 4, 9 and 10 read "biker-v3" and "bike_crb".
			if(bikeCount==1)
			{
				
				string baikerName=bike1.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
				
				string bikeName=bike1.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
				
				PlayerPrefs.SetString("bikerMesh",baikerName);
				PlayerPrefs.SetString("bikeMesh",bikeName);
			}
			else if(bikeCount==3)
			{
				string baikerName=bike3.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
				
				string bikeName=bike3.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
				
				print(bikeName+" : "+baikerName);
				PlayerPrefs.SetString("bikerMesh",baikerName);
				PlayerPrefs.SetString("bikeMesh",bikeName);
			}
			else if(bikeCount==5)
			{
				string baikerName=bike5.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
				
				string bikeName=bike5.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
				
				print(bikeName+" : "+baikerName);
				PlayerPrefs.SetString("bikerMesh",baikerName);
				PlayerPrefs.SetString("bikeMesh",bikeName);
			}
			else if(bikeCount == 6)
			{
				string baikerName=bike6.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
				
				string bikeName=bike6.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
				
				print(bikeName+" : "+baikerName);
				PlayerPrefs.SetString("bikerMesh",baikerName);
				PlayerPrefs.SetString("bikeMesh",bikeName);
			}
			else if(bikeCount == 7)
			{
				string baikerName=bike7.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
				
				string bikeName=bike7.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
				
				print(bikeName+" : "+baikerName);
				
				PlayerPrefs.SetString("bikerMesh",baikerName);
				PlayerPrefs.SetString("bikeMesh",bikeName);
			}
			
			else if(bikeCount == 8)
			{
				string baikerName=bike8.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
				
				string bikeName=bike8.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
				print(bikeName+" : "+baikerName);
				PlayerPrefs.SetString("bikerMesh",baikerName);
				PlayerPrefs.SetString("bikeMesh",bikeName);
			}
			else if(bikeCount==2)
			{
				
				string baikerName=bike2.transform.FindChild("biker-v3").transform.renderer.material.mainTexture.name;
				
				string bikeName=bike2.transform.FindChild("bike_crb").transform.renderer.material.mainTexture.name;
				
				PlayerPrefs.SetString("bikerMesh",baikerName);
				PlayerPrefs.SetString("bikeMesh",bikeName);
			}
			else if(bikeCount==4)
			{
				string baikerName=bike4.transform.FindChild("biker-v3").transform.renderer.material.mainTexture.name;
				
				string bikeName=bike4.transform.FindChild("bike_crb").transform.renderer.material.mainTexture.name;
				
				PlayerPrefs.SetString("bikerMesh",baikerName);
				PlayerPrefs.SetString("bikeMesh",bikeName);
				
				print(bikeName+" : "+baikerName);
			}
			else if(bikeCount==9)
			{
				string baikerName=bike9.transform.FindChild("biker-v3").transform.renderer.material.mainTexture.name;
				
				string bikeName=bike9.transform.FindChild("bike_crb").transform.renderer.material.mainTexture.name;
				
				PlayerPrefs.SetString("bikerMesh",baikerName);
				PlayerPrefs.SetString("bikeMesh",bikeName);
			}
			else if(bikeCount==10)
			{
				string baikerName=bike10.transform.FindChild("biker-v3").transform.renderer.material.mainTexture.name;
				
				string bikeName=bike10.transform.FindChild("bike_crb").transform.renderer.material.mainTexture.name;
				
				PlayerPrefs.SetString("bikerMesh",baikerName);
				PlayerPrefs.SetString("bikeMesh",bikeName);
			}
			// The flag is cleared so this runs once per press. Level selection is activated and
			// told to turn its music on before this selector hides.
			playBtnClicked=false;
			levelSelection.gameObject.SetActive(true);
			levelSelectionBtnClicked.TurnMusicOn=true;
			bikeSelectionMode.gameObject.SetActive(false);
			
			
		}
		
		// Each branch sets the price and loads the "acN" chart from Resources. It eases myself
		// toward the bike's position plus (3.5, 2.5, 0), and sets playmode from the bike's unlock
		// flag.
		if(bikeCount==1)
		{
			price=0;
			// The factor is deltaTime*1.5, so at 60 fps about 2.5% of the remaining distance is
			// covered each frame, which slows the movement near the target.
			myself.position=Vector3.Lerp(myself.position,bike1.position+new Vector3(3.5f,2.5f,0), Time.deltaTime*1.5f);
			
			playmode=true;
			accelerationtexture= Resources.Load<Texture2D>("ac1");
		}
		else if(bikeCount==2)
		{
			
			price=0;
			accelerationtexture= Resources.Load<Texture2D>("ac2");
			
			myself.position=Vector3.Lerp(myself.position,bike2.position+new Vector3(3.5f,2.5f,0), Time.deltaTime*1.5f);
			playmode=true;
			
		}
		else if(bikeCount==3)
		{
			// Paid bikes cost 5000, 8000, 13000, 18000, 23000, 28000, 33000 and 40000 for bikes 3
			// to 10. Bikes 1 and 2 are free.
			price=5000;
			accelerationtexture= Resources.Load<Texture2D>("ac3");
			
			myself.position=Vector3.Lerp(myself.position,bike3.position+new Vector3(3.5f,2.5f,0), Time.deltaTime*1.5f);
			if(PlayerPrefs.GetString("bike3")=="true")
			{
				
				playmode=true;
			}
			else
			{
				playmode=false;
			}
		}
		else if(bikeCount==4)
		{
			price=8000;
			accelerationtexture= Resources.Load<Texture2D>("ac4");
			myself.position=Vector3.Lerp(myself.position,bike4.position+new Vector3(3.5f,2.5f,0), Time.deltaTime*1.5f);
			if(PlayerPrefs.GetString("bike4")=="true")
			{
				playmode=true;
			}
			else
			{
				playmode=false;
			}
		}
		else if(bikeCount==5)
		{
			price=13000;
			myself.position=Vector3.Lerp(myself.position,bike5.position+new Vector3(3.5f,2.5f,0), Time.deltaTime*1.5f);
			accelerationtexture= Resources.Load<Texture2D>("ac5");
			if(PlayerPrefs.GetString("bike5")=="true")
			{
				playmode=true;
			}
			else
			{
				playmode=false;
			}
		}
		else if(bikeCount==6)
		{
			price=18000;
			accelerationtexture= Resources.Load<Texture2D>("ac6");
			
			myself.position=Vector3.Lerp(myself.position,bike6.position+new Vector3(3.5f,2.5f,0), Time.deltaTime*1.5f);
			if(PlayerPrefs.GetString("bike6")=="true")
			{
				playmode=true;
			}
			else
			{
				playmode=false;
			}
		}
		else if(bikeCount==7)
		{
			price=23000;
			accelerationtexture= Resources.Load<Texture2D>("ac7");
			
			myself.position=Vector3.Lerp(myself.position,bike7.position+new Vector3(3.5f,2.5f,0), Time.deltaTime*1.5f);
			if(PlayerPrefs.GetString("bike7")=="true")
			{
				playmode=true;
			}
			else
			{
				playmode=false;
			}
		}
		else if(bikeCount==8)
		{
			price=28000;
			accelerationtexture= Resources.Load<Texture2D>("ac8");
			myself.position=Vector3.Lerp(myself.position,bike8.position+new Vector3(3.5f,2.5f,0), Time.deltaTime*1.5f);
			if(PlayerPrefs.GetString("bike8")=="true")
			{
				playmode=true;
			}
			else
			{
				playmode=false;
			}
		}
		
		else if(bikeCount==9)
		{
			accelerationtexture= Resources.Load<Texture2D>("ac9");
			price=33000;
			
			myself.position=Vector3.Lerp(myself.position,bike9.position+new Vector3(3.5f,2.5f,0), Time.deltaTime*1.5f);
			if(PlayerPrefs.GetString("bike9")=="true")
			{
				playmode=true;
			}
			else
			{
				playmode=false;
			}
		}
		
		
		else if(bikeCount==10)
		{
			accelerationtexture= Resources.Load<Texture2D>("ac10");
			price=40000;
			
			myself.position=Vector3.Lerp(myself.position,bike10.position+new Vector3(3.5f,2.5f,0), Time.deltaTime*1.5f);
			if(PlayerPrefs.GetString("bike10")=="true")
			{
				playmode=true;
			}
			else
			{
				playmode=false;
			}
		}
		
		
		// The Next arrow is hidden on bike 10 and the Back arrow on bike 1.
		if(bikeCount<10)
		{
			nextAvailable=true;
		}
		else
		{
			nextAvailable=false;
		}
		
		if(bikeCount>1)
		{
			backAvailable=true;
		}
		else
		{
			backAvailable=false;
		}
		
		// Touch positions are flipped to GUI space, which starts at the top left. A button under a
		// finger grows slightly: Back goes from 10% to 12% of the width and shifts 0.1% left and
		// 1% up.
		foreach(Touch t in Input.touches)
		{
			if(t.phase!=TouchPhase.Ended && t.phase!=TouchPhase.Canceled)
			{
				Vector2 touchpos= new Vector2(t.position.x,Screen.height-t.position.y);
				if(backRect.Contains(touchpos))
				{
					backRect=new Rect(Screen.width*0.049f,Screen.height*0.39f,Screen.width*0.12f,Screen.width*0.12f);
				}
				else
				{
					backRect=new Rect(Screen.width*0.05f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f);
				}
				if(nextRect.Contains(touchpos))
				{
					nextRect=new Rect(Screen.width*0.84f,Screen.height*0.39f,Screen.width*0.12f,Screen.width*0.12f);
				}
				else
				{
					nextRect=new Rect(Screen.width*0.85f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f);
				}
				
				// Touching a mode tile starts that mode directly. Endless needs its unlock and any
				// stage but 2. The left tile needs stage 1, and the middle tile also needs
				// KnockOutUnlocked.
				if(GameMode==true && endlessRect.Contains(touchpos) == true && showTutorial!=2 && endlessUnlocked.Equals("true"))
				{
					loadingbar=true;
					endlessBtnClicked=true;
					playBtnClicked=true;
					endlessRect=new Rect(Screen.width*0.66f,Screen.height*0.29f,Screen.width*0.27f,Screen.width*0.27f*344f/383f);
				}
				
				if(GameMode==true && knockoutRect.Contains(touchpos) == true && showTutorial==1)
				{
					loadingbar=true;
					timemodeBtnClicked=true;
					playBtnClicked=true;
					knockoutRect=new Rect(Screen.width*0.074f,Screen.height*0.29f,Screen.width*0.27f,Screen.width*0.27f*344f/383f);
				}
				if(GameMode==true && timeModeRect.Contains(touchpos) == true && showTutorial==1 && knockOutUnlocked.Equals("true"))
				{
					loadingbar=true;
					knockutBtnClicked=true;
					timeModeRect=new Rect(Screen.width*0.36f,Screen.height*0.29f,Screen.width*0.27f,Screen.width*0.27f*344f/383f);
					playBtnClicked=true;
				}
				
				if(bundlePurchaseRect.Contains(touchpos))
				{
					bundlePurchaseRect=new Rect(Screen.width*0.16f,Screen.height*0.84f,Screen.width*0.67f,Screen.width*0.67f*62f/497f);
				}
				else 
				{
					bundlePurchaseRect=new Rect(Screen.width*0.17f,Screen.height*0.85f,Screen.width*0.65f,Screen.width*0.65f*62f/497f);
				}
				
			}
			else
			{
				nextRect=new Rect(Screen.width*0.85f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f);
				backRect=new Rect(Screen.width*0.05f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f);
				endlessRect=new Rect(Screen.width*0.67f,Screen.height*0.3f,Screen.width*0.25f,Screen.width*0.25f*344f/383f);
				knockoutRect=new Rect(Screen.width*0.075f,Screen.height*0.3f,Screen.width*0.25f,Screen.width*0.25f*344f/383f);
				timeModeRect=new Rect(Screen.width*0.37f,Screen.height*0.3f,Screen.width*0.25f,Screen.width*0.25f*344f/383f);
				bundlePurchaseRect=new Rect(Screen.width*0.17f,Screen.height*0.85f,Screen.width*0.65f,Screen.width*0.65f*62f/497f);
			}
		}
		// Once a mode is picked, loadingbar stays true and LoadALevel is called each frame with
		// the chosen scene name.
		if(loadingbar==true)
		{
			LoadALevel(levelname);
		}
	}
	
	/// <summary>
	/// Starts loading the named scene, stores the operation in async so OnGUI shows its progress,
	/// and yields until it finishes.
	/// </summary>
	IEnumerator LoadALevel(string levelName)
	{
		
		async = Application.LoadLevelAsync(levelName);
		yield return async;
		
	}
	
	/// <summary>
	/// OnGUI calls this through Invoke one second later to hide the insufficient-balance message.
	/// </summary>
	private void insufficientFalse()
	{
		showInsufficient=false;
	}
	/// <summary>
	/// OnGUI calls this through Invoke one second later to hide the video message.
	/// </summary>
	private void videoUnavailableFalse()
	{
		videoUnavailable=false;
	}
	
	void OnGUI()
	{
		// OnGUI runs several times per frame, so each pass queues another Invoke. The first one to
		// fire hides the message. The font is 5% of the width, which is 64 px at 1280.
		if(showInsufficient==true)
		{
			labels.fontSize=System.Convert.ToInt32(Screen.width*0.05f);
			GUI.Label(new Rect(Screen.width*0.3f,Screen.height*0.42f,Screen.width*1.5f,Screen.width*0.7f*104f/402f),"Insufficient Balance!",labels);
			this.Invoke("insufficientFalse",1.0f);
		}
		
		if(videoUnavailable==true)
		{
			labels.fontSize=System.Convert.ToInt32(Screen.width*0.05f);
			GUI.Label(new Rect(Screen.width*0.3f,Screen.height*0.42f,Screen.width*1.5f,Screen.width*0.7f*104f/402f),"Video not available!",labels);
			this.Invoke("videoUnavailableFalse",1.0f);
		}
		
		// The overlay dims the screen. GUI.enabled carries over to every later control in the same
		// pass, so it is set again before each button to apply the tutorial stage.
		if(GameMode==true)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),transparent,ScaleMode.StretchToFill);
			if(showTutorial==2)
			{
				GUI.enabled=false;
			}
			else
			{
				GUI.enabled=true;
			}
			
			
			// Endless is playable when it is unlocked or at stage 0. Otherwise a locked-style
			// button with no action is drawn in its place.
			if(endlessUnlocked.Equals("true") || showTutorial==0)
			{
				if(GUI.Button(endlessRect,"",endless))
				{
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						audio.PlayOneShot(clickSound);
					}
					
					// The scene depends on the bike group. Bikes 1, 3, 5, 6, 7 and 8 load
					// "endlessMode", and bikes 2, 4, 9 and 10 load "heavybikeGame".
					if(bikeCount==1 || bikeCount==3 || bikeCount==5 || bikeCount==6 || bikeCount==7 || bikeCount==8)
					{
						async=Application.LoadLevelAsync("endlessMode");
						levelname="endlessMode";
						
						// In the editor only, "levels" is preset to 0 for this button and to 1 for
						// the knockout button.
						if(Application.isEditor)
						{
							PlayerPrefs.SetInt("levels",0);
						}
					}
					if(bikeCount==2 || bikeCount==4 || bikeCount==9 || bikeCount==10)
					{
						async=Application.LoadLevelAsync("heavybikeGame");
						levelname="heavybikeGame";
						
						if(Application.isEditor)
						{
							PlayerPrefs.SetInt("levels",0);
						}
					}
					loadingbar=true;
					backToMode=false;
				}
			}
			else if(GUI.Button(endlessRect,"",endlessLockedBtn))
			{
				
			}
			if(showTutorial==0 || showTutorial==2)
			{
				GUI.enabled=false;
			}
			else if(showTutorial==1)
			{
				GUI.enabled=true;
			}
			
			// This button is always drawn, but it is enabled only at stage 1.
			if(GUI.Button(knockoutRect,"",knockout))
			{
				if(PlayerPrefs.GetInt("SoundOff")==0)
				{
					audio.PlayOneShot(clickSound);
				}
				if(bikeCount==1 || bikeCount==3 || bikeCount==5 || bikeCount==6 || bikeCount==7 || bikeCount==8)
				{
					async=Application.LoadLevelAsync("endlessMode");
					levelname="endlessMode";
					
					if(Application.isEditor)
					{
						PlayerPrefs.SetInt("levels",1);
					}
				}
				if(bikeCount==2 || bikeCount==4 || bikeCount==9 || bikeCount==10)
				{
					async=Application.LoadLevelAsync("heavybikeGame");
					levelname="heavybikeGame";
					if(Application.isEditor)
					{
						PlayerPrefs.SetInt("levels",1);
					}
				}
				loadingbar=true;
				backToMode=false;
			}
			// The middle tile depends on KnockOutUnlocked. It loads "sceneNewEnv" or
			// "heavyBikeEnvoirment" by the same bike split, and sets "KnockOutLevel" only in the
			// editor.
			if(knockOutUnlocked.Equals("true"))
			{
				if(GUI.Button(timeModeRect,"",timeMode))
				{
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						audio.PlayOneShot(clickSound);
					}
					if(bikeCount==1 || bikeCount==3 || bikeCount==5 || bikeCount==6 || bikeCount==7 || bikeCount==8)
					{
							
						async=Application.LoadLevelAsync("sceneNewEnv");
						levelname="sceneNewEnv";
						if(Application.isEditor)
						{
							PlayerPrefs.SetInt("KnockOutLevel",1);
						}
					}
					if(bikeCount==2 || bikeCount==4 || bikeCount==9 || bikeCount==10)
					{
						async=Application.LoadLevelAsync("heavyBikeEnvoirment");
						levelname="heavyBikeEnvoirment";
						
						
						if(Application.isEditor)
						{
							PlayerPrefs.SetInt("KnockOutLevel",1);
						}
					}
					loadingbar=true;
					backToMode=false;
				}
			}
			else if(GUI.Button(timeModeRect,"",knockOutLockedBtn))
			{
				
			}
					
			// The overlay's back button is disabled only at stage 0.
			if(showTutorial==0)
			{
				GUI.enabled=false;
			}
			else if(showTutorial==2 || showTutorial==1)
			{
				GUI.enabled=true;
			}
			
			// Leaving the overlay ends the tutorial: stage 1 is saved and time is set back to
			// normal speed.
			if(GUI.Button(backBtnRect,"",back))
			{
				if(PlayerPrefs.GetInt("SoundOff")==0)
				{
					audio.PlayOneShot(clickSound);
				}
				
				GameMode=false;
				backToMode=false;
				PlayerPrefs.SetInt("show",1);
				showTutorial=1;
				Time.timeScale=1f;
			}
		}
		
		// The fill width is 25% of the screen times async.progress, so on 1280 px a progress of
		// 0.5 draws 160 px. From 0.9 on, a 97% fill is drawn over it.
		if(async != null)
		{
			GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.7f,Screen.height*0.9f,Screen.width*0.15f,Screen.width*0.15f*82f/512f),loadingtext);
			
			GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.5f,Screen.height*0.9f,Screen.width*0.25f,Screen.width*0.25f*72f/853f),emptyProgressBar);
			
			GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.495f,Screen.height*0.905f,(Screen.width*0.25f)*(async.progress),Screen.width*0.24f*31f/512f),fullProgressBar);
			
			if(async.progress>=0.9f)
			{
				GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.495f,Screen.height*0.905f,(Screen.width*0.25f)*(0.97f),Screen.width*0.24f*31f/512f),fullProgressBar);
			}
		}
		
		// Draws the selector: the centred acceleration chart, the cash on the right and the price
		// on the left. Bikes 1 and 2 show "Free".
		if(GameMode==false)
		{
			
			
			
			GUI.DrawTexture(new Rect((Screen.width-Screen.width*0.25f)/2f,Screen.height*0.04f,Screen.width*0.25f,Screen.width*0.25f*171f/237f),accelerationtexture);
			
			
			labels.fontSize=System.Convert.ToInt32(Screen.width*0.02f);
			
			
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height*0.028f,Screen.width*0.2f,Screen.width*0.2f*112f/450f),scorebar);
			GUI.DrawTexture(new Rect(Screen.width*0.02f,Screen.height*0.028f,Screen.width*0.2f,Screen.width*0.2f*104f/446f),scorebarFlipped);
			GUI.Label(new Rect(Screen.width*0.87f,Screen.height*0.047f,Screen.width*0.1f,Screen.width*0.1f),"$ "+cash.ToString(),labels);
			if(bikeCount>2)
			{
				GUI.Label(new Rect(Screen.width*0.11f,Screen.height*0.047f,Screen.width*0.1f,Screen.width*0.1f),"$ "+price.ToString(),labels);
				
			}
			else
			{
				GUI.Label(new Rect(Screen.width*0.11f,Screen.height*0.047f,Screen.width*0.1f,Screen.width*0.1f),"Free ",labels);
			}
			// The Back arrow is enabled at stage 0 on any bike but 2, and at stage 1. Otherwise it
			// is disabled.
			if(backAvailable)
			{
				
				if(showTutorial==0 && bikeCount!=2)
				{
					GUI.enabled=true;
				}
				else if(showTutorial==1)
				{
					GUI.enabled=true;
				}
				else 
				{
					GUI.enabled=false;
				}
				
				// Steps the selection down by one. Bike 1 stays where it is.
				if(GUI.Button(backRect,"",backBtn))
				{
					if(bikeCount == 1)
					{
						
					}
					else if(bikeCount == 2)
					{
						bikeCount=1;
					}
					else if(bikeCount == 3)
					{
						bikeCount=2;
					}
					else if(bikeCount == 4)
					{
						bikeCount=3;
					}
					else if(bikeCount == 5)
					{
						bikeCount=4;
					}
					else if(bikeCount == 6)
					{
						bikeCount=5;
					}
					else if(bikeCount == 7)
					{
						bikeCount=6;
					}
					else if(bikeCount == 8)
					{
						bikeCount=7;
					}
					else if(bikeCount == 9)
					{
						bikeCount=8;
					}
					else if(bikeCount == 10)
					{
						bikeCount=9;
					}
				}
			}
			
			if(nextAvailable)
			{
				if(GUI.Button(nextRect,"",nextBtn))
				{
					
					// During the tutorial, Next moves the hand to 7% of the width, rotates it by
					// 180 degrees and bobs it between 10% and 25% of the height.
					if(showTutorial==0)
					{
						handRect=new Rect(Screen.width*0.85f,Screen.height*0.5f,Screen.width*0.06f,Screen.width*0.06f*336f/210f);
						angle=180f;
						positionHand.x=Screen.width*0.07f;
						lowerRange=Screen.height*0.1f;
						upperRange=Screen.height*0.25f;
					}
					// Steps the selection up by one. Bike 10 stays where it is.
					if(bikeCount == 1)
					{
						bikeCount=2;
					}
					else if(bikeCount == 2)
					{
						bikeCount=3;
					}
					else if(bikeCount == 3)
					{
						bikeCount=4;
					}
					else if(bikeCount == 4)
					{
						bikeCount=5;
					}
					else if(bikeCount == 5)
					{
						bikeCount=6;
					}
					else if(bikeCount == 6)
					{
						bikeCount=7;
					}
					else if(bikeCount == 7)
					{
						bikeCount=8;
					}
					else if(bikeCount == 8)
					{
						bikeCount=9;
					}
					else if(bikeCount == 9)
					{
						bikeCount=10;
					}
					else if(bikeCount == 10)
					{
						
					}
				}
			}
			// Play is enabled at stage 0 only on bike 2, and at stage 1.
			if(showTutorial==0 && bikeCount == 2)
			{
				GUI.enabled=true;
			}
			else if(showTutorial==1)
			{
				GUI.enabled=true;
			}
			else
			{
				GUI.enabled=false;
			}
			// After Play is drawn, bike 2 at stage 0 disables the controls that follow. Any other
			// bike draws the bikeSelectTexture banner.
			if(playmode)
			{
				
				if(GUI.Button(playBtn,"",play))
				{
					playBtnClicked=true;
					
					
				}if(bikeCount == 2)
				{
					if(showTutorial==0)
					{
						GUI.enabled=false;
					}
					else if(showTutorial==1)
					{
						GUI.enabled=true;
					}
				}
				else
				{
					GUI.DrawTexture(new Rect(Screen.width*0.17f,Screen.height*0.85f,Screen.width*0.65f,Screen.width*0.65f*62f/497f),bikeSelectTexture);
				}
			}
			else if(cash>=price)
			{
				
				GUI.DrawTexture(new Rect(Screen.width*0.17f,Screen.height*0.85f,Screen.width*0.65f,Screen.width*0.65f*62f/497f),bikeSelectTexture);
				if((GUI.Button (buyRect,"",buy)) && (cash>=price))
				{
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						bgMusic.audio.PlayOneShot(purchaseSound);
					}
					RaycastHit hit;
					hit= new RaycastHit();
					// The purchased bike is found by a ray cast from myself to the left, up to 10
					// units. Its flag is written only if the hit collider's GameObject is named
					// bike2 to bike10.
					if(Physics.Raycast(myself.transform.position, Vector3.left, out hit, 10f))
					{
						
						print(hit.collider.gameObject.name);
						if(hit.collider.gameObject.name=="bike2")
						{
							PlayerPrefs.SetString("bike2","true");
						}
						if(hit.collider.gameObject.name=="bike3")
						{
							PlayerPrefs.SetString("bike3","true");
						}
						if(hit.collider.gameObject.name=="bike4")
						{
							PlayerPrefs.SetString("bike4","true");
						}
						if(hit.collider.gameObject.name=="bike5")
						{
							PlayerPrefs.SetString("bike5","true");
						}
						if(hit.collider.gameObject.name=="bike6")
						{
							PlayerPrefs.SetString("bike6","true");
						}
						if(hit.collider.gameObject.name=="bike7")
						{
							PlayerPrefs.SetString("bike7","true");
						}
						if(hit.collider.gameObject.name=="bike8")
						{
							PlayerPrefs.SetString("bike8","true");
						}
						if(hit.collider.gameObject.name=="bike9")
						{
							PlayerPrefs.SetString("bike9","true");
						}
						if(hit.collider.gameObject.name=="bike10")
						{
							PlayerPrefs.SetString("bike10","true");
						}
					
					}
					// Deducts the price and saves the balance together with any unlock flag in one
					// PlayerPrefs.Save.
					cash=cash-price;
					
					PlayerPrefs.SetInt("cash",cash);
					
					PlayerPrefs.Save();
				}
			}
			
			// At stage 2 neither branch runs, so this button keeps whatever GUI.enabled the
			// previous control left.
			if(showTutorial==0)
			{
				GUI.enabled=false;
			}
			else if(showTutorial==1)
			{
				GUI.enabled=true;
			}
			
			if(GUI.Button(backBtnRect,"",back))
			{
				if(PlayerPrefs.GetInt("SoundOff")==0)
				{
					audio.PlayOneShot(clickSound);
				}
				backToMode=false;
				
				Application.LoadLevel("mainMenu3");
			}
		}
	
		// The hand is drawn last, so the rotated GUI matrix affects only the hand. It is hidden
		// once a mode starts loading.
		if(showTutorial==0 && loadingbar==false)
		{
			GUIUtility.RotateAroundPivot(this.angle, new Vector2(Screen.width/2, Screen.height/2));
			
			GUI.DrawTexture(new Rect(positionHand.x,positionHand.y,Screen.width*0.06f,Screen.width*0.06f*336f/210f),hand);
		}
		
		// Stage 2 switches to the white hand at -125 degrees, centred horizontally, bobbing
		// between -20% and -10% of the height. setonce places its starting height only once.
		if(showTutorial==2)
		{
			hand=whiteHand;
			
			GUIUtility.RotateAroundPivot(this.angle, new Vector2(Screen.width/2, Screen.height/2));
			
			angle=-125f;
			
			if(setonce)
			{
				positionHand.y=-Screen.height*0.2f;
				setonce=false;
			}
			
			positionHand.x=Screen.width*0.5f;
			
			lowerRange=-Screen.height*0.2f;
			
			upperRange=-Screen.height*0.1f;
			
			GUI.DrawTexture(new Rect(positionHand.x,positionHand.y,Screen.width*0.06f,Screen.width*0.06f*336f/210f),hand);
			
		}
		
	}
	
}
