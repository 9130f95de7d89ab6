/*
 * Runs the pre-race countdown and releases the race when it ends. Start sets the shared time to
 * 380, and Update lowers it until start is set. OnGUI picks one of the four goTextures by the band
 * that time falls in, and calls starting once time drops past the last band. In heavybikeGame 1
 * the bands end at 210 rather than 0, so that countdown is shorter.
 */
using UnityEngine;

public class handleArrow : MonoBehaviour {

	private bool stop;
	/// <summary>
	/// Only starting sets this to true. That stops the countdown in Update and the drawing in
	/// OnGUI, so starting runs once. heavyBikeTurnControls copies it into its own startGame in
	/// FixedUpdate.
	/// </summary>
	public static bool start;
	private int oneI;
	int twoI;
	int threeI;
	int goI;
	string gameMode;
	public Texture[] goTextures= new Texture[4];
	public AudioClip goSound;
	
	int levelk;

	public static float time=0;

	// Use this for initialization
	void Start () {
		stop=false;
		start=false;
		time=380;
		Invoke("soundOn",0.1f);
	}

	void soundOn()
	{
		// GetInt returns 0 for a key that was never saved, so the go sound plays unless SoundOff
		// was stored as nonzero.
		if (PlayerPrefs.GetInt("SoundOff")==0)
		{
			transform.audio.PlayOneShot(goSound);
		}
	}

	// Update is called once per frame
	void Update () {

		if (!start)
		{
			// Subtracts the time since load once per 0.02 s of game time (the frame's delta times
			// 50), not once per frame, so the countdown takes the same time at any frame rate.
			time-=Time.timeSinceLevelLoad*Time.deltaTime*50;
		}
	}

	/// <summary>
	/// Each known scene name switches on the start flag of its own controller. The two turn scenes
	/// also lift every rigidbody constraint on this object and set heavyBikeTurns.startRace. An
	/// unlisted scene only gets start and stop set.
	/// </summary>
	void starting()
	{
		start=true;
		if (Application.loadedLevelName.Equals ("sceneNewEnv"))
		{
			PlayerControl.startGame=true;
			MotorCamera.followPlayer=true;
		}
		else if (Application.loadedLevelName.Equals("endlessMode"))
		{
			endlessmodeControl.startGame=true;
			MotorCamera.followPlayer=true;
		}
		else if (Application.loadedLevelName.Equals("heavyBikeEnvoirment"))
		{
			tallguyControls.startGame=true;
			MotorCamera.followPlayer=true;
		}
		else if (Application.loadedLevelName.Equals("heavybikeGame"))
		{
			endlessTallguyControl.startGame=true;
			MotorCamera.followPlayer=true;
		}
		else if (Application.loadedLevelName.Equals("heavybikeGame 1"))
		{
			turnLevelcontrols.startGame=true;
			transform.rigidbody.constraints=RigidbodyConstraints.None;
			heavyBikeTurns.startRace=true;
		}
		else if (Application.loadedLevelName.Equals("endlessMode 1"))
		{
			turnLevelcontrols.startGame=true;
			transform.rigidbody.constraints=RigidbodyConstraints.None;
			heavyBikeTurns.startRace=true;
		}
		stop=true;
	}

	void OnGUI()
	{
		if (Application.loadedLevelName.Equals("heavybikeGame 1"))
		{
			if (!start)
			{
				if (time>=370)
				{
					// Each draw reads and increments the counter four times. With oneI at 0, the
					// offsets are 0 and 0, the size grows by 2 and 3, and oneI ends at 4. The next
					// draw offsets by 2 and 2 and grows by 6 and 7. Growth follows the number of
					// OnGUI events, not elapsed time.
					GUI.DrawTexture(new Rect(Screen.width*0.45f-oneI++/2,Screen.height*0.4f-oneI++/2,Screen.width*0.05f+oneI++,Screen.height*0.05f+oneI++),goTextures[0]);
				}
				if (time>=330 && time<370)
				{
					GUI.DrawTexture(new Rect(Screen.width*0.45f-twoI++/2,Screen.height*0.4f-twoI++/2,Screen.width*0.05f+twoI++,Screen.height*0.05f+twoI++),goTextures[1]);
				}
				else if (time>=270 && time<330)
				{
					GUI.DrawTexture(new Rect(Screen.width*0.45f-threeI++/2,Screen.height*0.4f-threeI++/2,Screen.width*0.05f+threeI++,Screen.height*0.05f+threeI++),goTextures[2]);
				}
				else if (time>=210 && time<270)
				{
					GUI.DrawTexture(new Rect(Screen.width*0.45f-goI++/2,Screen.height*0.4f-goI++/2,Screen.width*0.05f+goI++,Screen.height*0.05f+goI++),goTextures[3]);
				}
				else if (time<210)
				{
					starting();
				}
			}
		}
		else
		{
		if (!start)
		{
			if (time>=350)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.45f-oneI++/2,Screen.height*0.4f-oneI++/2,Screen.width*0.05f+oneI++,Screen.height*0.05f+oneI++),goTextures[0]);
			}
			if (time>=250 && time<350)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.45f-twoI++/2,Screen.height*0.4f-twoI++/2,Screen.width*0.05f+twoI++,Screen.height*0.05f+twoI++),goTextures[1]);
			}
			else if (time>=100 && time<250)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.45f-threeI++/2,Screen.height*0.4f-threeI++/2,Screen.width*0.05f+threeI++,Screen.height*0.05f+threeI++),goTextures[2]);
			}
			else if (time>=0 && time<100)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.45f-goI++/2,Screen.height*0.4f-goI++/2,Screen.width*0.05f+goI++,Screen.height*0.05f+goI++),goTextures[3]);
			}
			else if (time<0)
			{
				starting();
			}
		}
		}
	}
}
