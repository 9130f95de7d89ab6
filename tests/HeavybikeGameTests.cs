// "heavybikeGame" (issue 5): the tall rider's endless run and time trial, and the first-run tutorial
// ride, played through the host.
using System.Globalization;
using UnityEngine;
using Xunit;

public class HeavybikeGameTests {
	// Bike 2 (free), with the given prefs.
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

	static string Place (string name, Vector3 p) {
		return Play.Run (string.Format (CultureInfo.InvariantCulture, "place {0} {1} {2} {3}", name, p.x, p.y, p.z));
	}

	// Puts the fat rival's hit box on the rider's hand, then takes it away again.
	static void HitRival () {
		Vector3 hand = Rider.transform.Find ("hand").position;
		Place ("fatRival", new Vector3 (hand.x, 0, hand.z));
		Play.Run ("frames 2");
		Place ("fatRival", new Vector3 (-5, 0, Bike.position.z));
		Play.Run ("frames 1");
	}

	// Drops an object of the traffic (a clone of the template) on the rider.
	static GameObject Drop (int index, float yaw = 0) {
		GameObject t = GameObject.Find ("TrafficManager").GetComponent<TrafficManager> ().bike [index];
		Vector3 p = Rider.transform.position;
		GameObject o = (GameObject)Object.Instantiate (t, new Vector3 (p.x, 0, p.z + 30), Quaternion.Euler (0, yaw, 0));
		Play.Run ("frames 1");
		o.transform.position = new Vector3 (Rider.transform.position.x, 0, Rider.transform.position.z);
		Play.Run ("frames 2");
		return o;
	}

	[Fact]
	public void EndlessRunWithTheTallRider () {
		Begin ("show=i:1", "levels=i:0", "cash=i:0");
		Assert.Contains ("texture three", Play.Run ("frames 2", "show"));
		Go ();
		float d = endlessTallguyControl.distance;
		string hud = Play.Run ("frames 50", "show");
		Assert.True (endlessTallguyControl.distance > d + 50);
		Assert.Contains ("label \"0\"", hud);
		Assert.Equal (3, System.Text.RegularExpressions.Regex.Matches (hud, "texture filledCircle1").Count);
		Assert.Equal (18, endlessTallguyControl.staminaBarCounter);
		Play.Run ("tilt 1", "wait 3");
		Assert.InRange (Rider.transform.position.x, 5.0f, 6.2f);
		Play.Run ("tilt 0");

		// A punch costs one point and lasts a second; a hit meanwhile gives +100 (score.cs).
		Play.Run ("tap punchstyle");
		Assert.Equal (17, endlessTallguyControl.staminaBarCounter);
		Assert.Contains ("playing punch", Play.Run ("find Player"));
		HitRival ();
		Assert.Equal (100, endlessTallguyControl.score);
		Play.Run ("wait 1.1");
		Assert.False (Control.isAttacking);
		for (int i = 0; i < 2; i++) {
			Play.Run ("tap kickstyle");
			HitRival ();
			Play.Run ("wait 1.1");
		}
		Assert.True (GameObject.Find ("opponent").GetComponent<controls> ().crashed);
		Assert.Equal (500, endlessTallguyControl.score);

		// A walker knocked down gives +50; a car costs a chance.
		Drop (2);
		Assert.Equal (550, endlessTallguyControl.score);
		Drop (0);
		Assert.True (Control.crash);
		Assert.Equal (2, System.Text.RegularExpressions.Regex.Matches (Play.Run ("show"), "texture filledCircle1").Count);
		Play.Run ("wait 2.1");
		Assert.False (Control.crash);

		// Pause with the back key, then Resume.
		Play.Run ("key Escape", "frames 1");
		Assert.Equal ("Pause", endlessmodeGraphics.gameMode);
		Play.Run ("tap resumeStyle", "frames 1");
		Assert.Equal ("Idle", endlessmodeGraphics.gameMode);

		// Stamina spent: the bar blinks; a touch on it with 1000 or more refills it for 1000.
		endlessTallguyControl.score = 1200;
		for (int i = 0; i < 17; i++) {
			Play.Run ("tap punchstyle", "wait 1.05");
			System.Console.WriteLine (i + " " + endlessTallguyControl.staminaBarCounter + " " + Control.crash + " " + endlessmodeGraphics.gameMode);
		}
		Assert.Equal (0, endlessTallguyControl.staminaBarCounter);
		Play.Run ("wait 1");
		Play.Run ("touch 50 400", "frames 2", "release", "frames 1");
		Assert.Equal (18, endlessTallguyControl.staminaBarCounter);
		Assert.Equal (200, endlessTallguyControl.score);

		// Two more crashes: death, ragdoll, then Game Over; Menu saves the score as cash.
		Drop (0);
		Play.Run ("wait 2.1");
		Drop (1);
		Assert.True (endlessTallguyControl.isdead);
		Assert.False (Rider.transform.Find ("biker-v3").gameObject.activeSelf);
		Assert.Equal ("Bip01", GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().target.name);
		Play.Run ("wait 7");
		string over = Play.Run ("show");
		Assert.Contains ("texture gameovertexture", over);
		Assert.Contains ("label \"200\"", over);
		Play.Run ("tap menuStyle", "frames 2");
		Assert.Equal (200, PlayerPrefs.GetInt ("cash"));
	}

	// Rides the bike through the time trial's marker from 6 before it.
	static void PassMarker () {
		float z = Control.timefinish.position.z;
		Place ("heavyBike", new Vector3 (3, 0, z - 6));
		Play.Run ("frames 12");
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
		// The finish is laid 100 ahead: the rider reaches it in under 2 s.
		Assert.Equal ("Finish", GameObject.Find ("levelClear").tag);
		Assert.Contains ("label \"5/5\"", Play.Run ("show"));
		Play.Run ("wait 2");
		Assert.True (endlessTallguyControl.levelClear);
		Assert.Contains ("playing stunt", Play.Run ("find Player"));
		Play.Run ("wait 2.5");
		Assert.Equal ("LevelComplete", endlessmodeGraphics.gameMode);
		Assert.Contains ("texture youwin", Play.Run ("show"));
		Assert.Equal ("true", PlayerPrefs.GetString ("timeAttackUnlocked"));
	}

	[Fact]
	public void TimeTrialTimeOver () {
		Begin ("show=i:1", "levels=i:1", "cash=i:0");
		Go ();
		// The first marker out of reach: the minute runs out (slower while a gangster slows time).
		Play.Run ("place TimeFinishLine(Clone) 2.47 -0.59 5000");
		for (int i = 0; i < 80 && !endlessTallguyControl.timeover; i++)
			Play.Run ("wait 1");
		Assert.True (endlessTallguyControl.timeover);
		Assert.Equal ("Idle", endlessmodeGraphics.gameMode);
		Assert.Contains ("playing brake", Play.Run ("find Player"));
		Play.Run ("wait 1.1");
		Assert.Contains ("texture timeovertexture", Play.Run ("show"));
	}
}
