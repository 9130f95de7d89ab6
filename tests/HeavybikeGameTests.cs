// "heavybikeGame": the tall rider's endless run and time trial, and the first-run tutorial
// ride, played through the host on bike 2.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class HeavybikeGameTests {
	static void Begin (params string[] prefs) {
		Assert.Equal ("", Play.StartOn (2, "heavybikeGame", prefs));
	}

	// Past the countdown.
	static void Go () {
		Play.Run ("wait 4.5");
		Assert.True (endlessTallguyControl.startGame);
	}

	static GameObject Rider { get { return GameObject.Find ("Player"); } }
	static endlessTallguyControl Control { get { return Rider.GetComponent<endlessTallguyControl> (); } }
	static Transform Bike { get { return Rider.transform.root; } }
	static int Chances { get { return GameObject.Find ("graphics").GetComponent<endlessmodeGraphics> ().chances; } }

	static string Place (string name, Vector3 p) {
		return Play.Run (Play.At (name, p.x, p.y, p.z));
	}

	static int Circles () {
		return Regex.Matches (Play.Run ("show"), "texture filledCircle1").Count;
	}

	// Puts the fat rival's hit box on the rider's hand, then takes it away again.
	static void HitRival () {
		Vector3 hand = Rider.transform.Find ("hand").position;
		Place ("fatRival", new Vector3 (hand.x, 0, hand.z));
		Play.Run ("frames 2");
		Place ("fatRival", new Vector3 (-5, 0, Bike.position.z));
		Play.Run ("frames 1");
	}

	// A copy of traffic template `index`, turned by yaw, ridden into.
	static GameObject Drop (int index, float yaw = 0) {
		GameObject t = GameObject.Find ("TrafficManager").GetComponent<TrafficManager> ().bike [index];
		Vector3 p = Rider.transform.position;
		GameObject o = (GameObject)Object.Instantiate (t, new Vector3 (p.x, 0, p.z + 30), Quaternion.Euler (0, yaw, 0));
		Play.Run ("frames 1");
		o.transform.position = new Vector3 (Rider.transform.position.x, 0, Rider.transform.position.z + 1.5f);
		Play.Run ("frames 2");
		return o;
	}

	static void SpendStamina () {
		for (int i = 0; i < 80 && endlessTallguyControl.staminaBarCounter > 0; i++)
			Play.Run ("tap punchstyle", "wait 1.05");
		Assert.Equal (0, endlessTallguyControl.staminaBarCounter);
	}

	// Rides the bike through the time trial's marker from 6 before it.
	static void PassMarker () {
		Place ("heavyBike", new Vector3 (3, 0, Control.timefinish.position.z - 6));
		Play.Run ("frames 12");
	}

	[Fact]
	public void EndlessRunWithTheTallRider () {
		Begin ("show=i:1", "levels=i:0", "cash=i:1000");
		Assert.Contains ("texture three", Play.Run ("frames 2", "show"));
		Go ();
		float d = endlessTallguyControl.distance;
		string hud = Play.Run ("frames 50", "show");
		Assert.True (endlessTallguyControl.distance > d + 50);
		Assert.Contains ("label \"1000\"", hud);
		Assert.Contains ("label \"" + (int)endlessTallguyControl.distance + "\"", hud);
		Assert.Contains ("button pauseStyle (", hud);
		Assert.Equal (3, Circles ());
		Assert.Equal (18, endlessTallguyControl.staminaBarCounter);
		Play.Run ("tilt 1", "wait 3");
		Assert.InRange (Rider.transform.position.x, 5.0f, 6.2f);
		Play.Run ("tilt 0");

		// A punch costs a point and lasts a second; a hit meanwhile gives +100 (score.cs), the third
		// crashes the rival (+200), which falls behind.
		Play.Run ("tap punchstyle");
		Assert.Equal (17, endlessTallguyControl.staminaBarCounter);
		Assert.Contains ("playing punch", Play.Run ("find Player"));
		HitRival ();
		Assert.Equal (1100, endlessTallguyControl.score);
		Play.Run ("wait 1.1");
		Assert.False (Control.isAttacking);
		for (int i = 0; i < 2; i++) {
			Play.Run ("wait 1.1", "tap kickstyle");
			HitRival ();
		}
		Assert.True (GameObject.Find ("opponent").GetComponent<controls> ().crashed);
		Play.Run ("wait 3");
		Assert.Equal (1500, endlessTallguyControl.score);
		Assert.True (GameObject.Find ("fatRival").transform.position.z < Bike.position.z - 10);

		// A walker is knocked down (+50); a car costs a chance, and the rider goes on after survive.
		int score = endlessTallguyControl.score;
		Drop (2);
		Assert.Equal (score + 50, endlessTallguyControl.score);
		int chances = Chances;
		Drop (0);
		Assert.True (Control.crash);
		Assert.Equal (chances - 1, Circles ());
		Assert.Contains ("playing survive", Play.Run ("find Player"));
		Play.Run ("wait 2.1");
		Assert.False (Control.crash);

		// Stamina spent: the bar blinks; a touch on it with 1000 or more refills it for 1000.
		SpendStamina ();
		Play.Run ("frames 1");
		string[] bars = { Play.Run ("show"), Play.Run ("wait 0.5", "show") };
		Assert.Contains ("texture staminabr-red_BG", bars [0] + bars [1]);
		Assert.Contains ("texture staminabr-Green_BG", bars [0] + bars [1]);
		score = endlessTallguyControl.score;
		Play.Run ("touch 50 400", "frames 2", "release", "frames 1");
		Assert.Equal (18, endlessTallguyControl.staminaBarCounter);
		Assert.Equal (score - 1000, endlessTallguyControl.score);

		// Pause with the back key, Resume; then with the button, and the back key resumes.
		Play.Run ("key Escape", "frames 1");
		Assert.Equal ("Pause", endlessmodeGraphics.gameMode);
		Assert.Equal (0f, Time.timeScale);
		Play.Run ("tap resumeStyle", "frames 1");
		Assert.Equal ("Idle", endlessmodeGraphics.gameMode);
		Play.Run ("tap pauseStyle", "frames 1");
		Assert.Equal ("Pause", endlessmodeGraphics.gameMode);
		Play.Run ("key Escape", "frames 1");
		Assert.Equal ("Idle", endlessmodeGraphics.gameMode);
		Assert.Equal (1f, Time.timeScale);

		// Crashes until the last chance: death, ragdoll, then Game Over; Menu saves the score.
		for (int i = 0; i < 5 && !endlessTallguyControl.isdead; i++) {
			Drop (1);
			Play.Run ("wait 2.1");
		}
		Assert.True (endlessTallguyControl.isdead);
		Assert.Contains ("playing death", Play.Run ("find Player"));
		Assert.False (Rider.transform.Find ("biker-v3").gameObject.activeSelf);
		Assert.Equal ("Bip01", GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().target.name);
		Assert.Equal (0.5f, Time.timeScale);
		Play.Run ("wait 6.1");
		string over = Play.Run ("show");
		Assert.Contains ("texture gameovertexture", over);
		Assert.Contains ("label \"" + endlessTallguyControl.score + "\"", over);
		score = endlessTallguyControl.score;
		Play.Run ("tap menuStyle");
		Assert.Equal (score, PlayerPrefs.GetInt ("cash"));
	}

	[Fact]
	public void TimeTrialWithTheTallRider () {
		Begin ("show=i:1", "levels=i:1", "cash=i:0");
		Go ();
		string hud = Play.Run ("show");
		Assert.Contains ("label \"00 : 59\"", hud);
		Assert.Contains ("label \"0/5\"", hud);
		Play.Run ("tap punchstyle", "wait 1.1");
		Assert.Equal (17, endlessTallguyControl.staminaBarCounter);
		PassMarker ();
		hud = Play.Run ("show");
		Assert.Contains ("label \"1/5\"", hud);
		Assert.Contains ("label \"01 : 4", hud);
		Assert.Equal (18, endlessTallguyControl.staminaBarCounter);
		// Each marker counts once per 5 s; checkpoint 4 lies behind checkpoint 3 and comes by itself.
		for (int i = 0; trackEndless.checkPoints < 5; i++) {
			Play.Run ("wait 0.5");
			if (i % 11 == 10)
				PassMarker ();
		}
		// The finish is laid 100 ahead.
		Assert.Equal ("Finish", GameObject.Find ("levelClear").tag);
		Assert.Contains ("label \"5/5\"", Play.Run ("show"));
		for (int i = 0; i < 20 && !endlessTallguyControl.levelClear; i++)
			Play.Run ("wait 0.2");
		Assert.True (endlessTallguyControl.levelClear);
		Assert.Contains ("playing stunt", Play.Run ("find Player"));
		Play.Run ("wait 2.5");
		Assert.Equal ("LevelComplete", endlessmodeGraphics.gameMode);
		Assert.Contains ("texture youwin", Play.Run ("show"));
		Assert.Equal ("true", PlayerPrefs.GetString ("timeAttackUnlocked"));
	}

	[Fact]
	public void TutorialRide () {
		Begin ("show=i:0", "cash=i:1000");
		translate tr = Bike.GetComponent<translate> ();
		Transform walker = GameObject.Find ("walkingStraight").transform;
		Transform rival = GameObject.Find ("fatRival").transform;
		Play.Run ("frames 1");
		Assert.Equal (5.3f, Bike.position.x, 3);
		Go ();
		Assert.Contains ("button pauseStyle (disabled)", Play.Run ("show"));
		float z = Bike.position.z, w = walker.position.z;
		Play.Run ("wait 1");
		Assert.True (Bike.position.z > z + 50);
		Assert.True (walker.position.z > w + 20);

		// Tilt right: the edge is reached, the next lesson is tilt left; without it, all halt.
		Play.Run ("tilt 1", "frames 3", "tilt 0", "frames 2");
		Assert.True (Bike.position.x >= 5.35f);
		Assert.Equal (12, tr.tilt);
		z = Bike.position.z;
		w = walker.position.z;
		float r = rival.position.z;
		Play.Run ("wait 1");
		Assert.Equal ("pause", tutorialScript.demoMode);
		Assert.Equal (z, Bike.position.z);
		Assert.Equal (r, rival.position.z);
		Assert.Equal (w, walker.position.z);

		// Tilt left: the ride goes on and slides to the left edge; the next lesson is tilt right.
		Play.Run ("tilt -1", "frames 15", "tilt 0", "frames 2");
		Assert.True (Bike.position.x <= 0.3f);
		Assert.Equal (36, tr.tilt);
		Assert.True (Bike.position.z > z + 10);
		Assert.True (walker.position.z > w);

		// Tilt right: it slides to x = 3; 1.5 s later the lesson ends and the pause button works.
		Play.Run ("tilt 1", "frames 10", "tilt 0");
		Assert.Equal (3f, Bike.position.x, 3);
		Play.Run ("wait 1.6");
		Assert.Equal (14, tr.tilt);
		z = Bike.position.z;
		Assert.Contains ("button pauseStyle (1", Play.Run ("wait 0.5", "show"));
		Assert.Equal (z, Bike.position.z);

		// Pause: Resume and New Game are off; Menu saves show 2 and cash 0 and returns to the menus.
		Play.Run ("tap pauseStyle", "frames 1");
		string pause = Play.Run ("show");
		Assert.Contains ("button resumeStyle (disabled)", pause);
		Assert.Contains ("button newGameStyle (disabled)", pause);
		Assert.Contains ("event load bikeSelectLevel 2", Play.Run ("tap menuStyle", "frames 2", "show"));
		Assert.Equal (2, PlayerPrefs.GetInt ("show"));
		Assert.Equal (0, PlayerPrefs.GetInt ("cash"));
	}

	// Paused with the on-screen button and resumed with the back key, the traffic comes again.
	[Fact]
	public void PauseButtonThenBackKeyResumesTheTraffic () {
		Begin ("show=i:1", "levels=i:0", "cash=i:0");
		Go ();
		Assert.NotNull (Play.TrafficAfterPauseButtonAndBackKey ());
		Assert.Equal ("Idle", endlessmodeGraphics.gameMode);
	}

	// Time-over is trackEndless's: the brake clip stays (no riding clip over it), an attack is
	// dropped, and Game Over shows "time over".
	[Fact]
	public void TimeTrialTimeOverDropsAttacks () {
		Begin ("show=i:1", "levels=i:1", "cash=i:0");
		Go ();
		Play.Run ("place TimeFinishLine(Clone) 2.47 -0.59 5000");
		for (int i = 0; i < 400 && !endlessTallguyControl.timeover; i++)
			Play.Run ("wait 0.2");
		Assert.True (endlessTallguyControl.timeover);
		int stamina = endlessTallguyControl.staminaBarCounter;
		Play.Run ("tap punchstyle", "frames 2");
		Assert.Equal (stamina, endlessTallguyControl.staminaBarCounter);
		Assert.Contains ("playing brake", Play.Run ("find Player"));
		Play.Run ("wait 1.1");
		Assert.Contains ("texture timeovertexture", Play.Run ("show"));
	}

	// Only cars, barrels and gangsters turned 70 or more are crashes; a crashed rider cannot attack.
	[Fact]
	public void WhatCountsAsACrash () {
		Begin ("show=i:1", "levels=i:0", "cash=i:0");
		Go ();
		HitRival ();
		Place ("tallRival", Bike.position);
		Play.Run ("frames 2");
		Assert.False (Control.crash);
		Drop (2, 180);
		Assert.True (Control.crash);
		Assert.Equal (2, Chances);
		Assert.Equal (0, endlessTallguyControl.score);
		Play.Run ("tap punchstyle", "frames 2");
		Assert.Equal (18, endlessTallguyControl.staminaBarCounter);
		Assert.DoesNotContain ("playing punch", Play.Run ("find Player"));
	}

	// Statics outlive the load: after a death, Retry starts a clean run from the saved score.
	[Fact]
	public void RetryAfterDeathStartsClean () {
		Begin ("show=i:1", "levels=i:0", "cash=i:300");
		Go ();
		for (int i = 0; i < 5 && !endlessTallguyControl.isdead; i++) {
			Drop (0);
			Play.Run ("wait 2.1");
		}
		Play.Run ("wait 6");
		Assert.Equal ("GameOver", endlessmodeGraphics.gameMode);
		Play.Run ("tap retryStyle", "frames 2");
		Assert.Equal (300, PlayerPrefs.GetInt ("cash"));
		Assert.False (endlessTallguyControl.isdead);
		Assert.False (endlessTallguyControl.startGame);
		Assert.Equal (0f, endlessTallguyControl.distance);
		Go ();
		float z = Bike.position.z;
		Play.Run ("tap punchstyle", "frames 1");
		Assert.True (Bike.position.z > z);
		Assert.Equal (17, endlessTallguyControl.staminaBarCounter);
		Assert.Equal (300, endlessTallguyControl.score);
		Assert.Equal (3, Chances);
	}
}
