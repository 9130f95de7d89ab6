// "endlessMode" (issue 4): the fat rider's endless run and time trial, played through the host.
using UnityEngine;
using Xunit;

public class EndlessModeTests {
	// Bike 1 as the showroom leaves it (a static of the menu), show 1, the given prefs.
	static void Begin (params string[] prefs) {
		bikeSelection.bikeCount = 1;
		var all = new System.Collections.Generic.List<string> { "show=i:1" };
		all.AddRange (prefs);
		Assert.Equal ("", Play.Start ("endlessMode", all.ToArray ()));
	}

	// Past the countdown.
	static void Go () {
		Play.Run ("wait 4.5");
		Assert.True (endlessmodeControl.startGame);
	}

	static GameObject Rider { get { return GameObject.Find ("Fatguy-on-harley_animated-FBX 1"); } }
	static Transform Bike { get { return Rider.transform.root; } }

	static string Place (string name, Vector3 p) {
		return Play.Run (string.Format (System.Globalization.CultureInfo.InvariantCulture, "place {0} {1} {2} {3}", name, p.x, p.y, p.z));
	}

	// Puts the rival's hit box on the rider's hand for a frame or two.
	static void HitFatRival () {
		Vector3 hand = Rider.transform.Find ("hand").position;
		Place ("fatRival", new Vector3 (hand.x, 0, hand.z));
		Play.Run ("frames 2");
	}

	static void AwayFatRival () {
		Place ("fatRival", new Vector3 (-5, 0, Bike.position.z));
		Play.Run ("frames 1");
	}

	[Fact]
	public void StartAndRide () {
		Begin ("levels=i:0", "cash=i:0");
		string first = Play.Run ("frames 2", "show");
		Assert.Contains ("texture three", first);
		Go ();
		float z = endlessmodeControl.distance;
		string hud = Play.Run ("frames 50", "show");
		Assert.True (endlessmodeControl.distance > z + 50);
		Assert.Contains ("label \"0\"", hud);
		Assert.Contains ("label \"" + (int)endlessmodeControl.distance + "\"", hud);
		Assert.Equal (3, System.Text.RegularExpressions.Regex.Matches (hud, "texture filledCircle1").Count);
		Assert.Contains ("button pauseStyle", hud);
		Assert.Equal (15, endlessmodeControl.staminaBarCounter);
		Assert.Equal (15f, endlessmodeGraphics.MAX_HEALTH);
		// The root (playerTranslate) and the rider (turn) both steer, each to its own edge.
		Play.Run ("tilt 1", "wait 3");
		Assert.InRange (Rider.transform.position.x, 5.5f, 7.1f);
		Play.Run ("tilt -1", "wait 3");
		Assert.InRange (Rider.transform.position.x, 0f, 0.5f);
	}

	[Fact]
	public void PunchAndCrashARival () {
		Begin ("levels=i:0", "cash=i:0");
		Go ();
		Play.Run ("tap punchstyle");
		Assert.Equal (14, endlessmodeControl.staminaBarCounter);
		Assert.True (Rider.GetComponent<endlessmodeControl> ().isAttacking);
		Assert.Contains ("playing punch", Play.Run ("find Fatguy-on-harley_animated-FBX 1"));
		Play.Run ("tap punchstyle");
		Assert.Equal (14, endlessmodeControl.staminaBarCounter);
		HitFatRival ();
		Assert.Equal (100, endlessmodeControl.score);
		Assert.Contains ("playing unstable", Play.Run ("find opponent"));
		Play.Run ("wait 1.1");
		Assert.False (Rider.GetComponent<endlessmodeControl> ().isAttacking);
		Assert.Contains ("playing race", Play.Run ("find opponent"));
		for (int i = 0; i < 2; i++) {
			AwayFatRival ();
			Play.Run ("tap kickstyle");
			HitFatRival ();
			Play.Run ("wait 1.1");
		}
		Assert.True (GameObject.Find ("opponent").GetComponent<controls> ().crashed);
		Assert.Equal (500, endlessmodeControl.score);
		Play.Run ("wait 2");
		Assert.True (GameObject.Find ("fatRival").transform.position.z < Bike.position.z - 10);
	}
}
