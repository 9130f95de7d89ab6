// "endlessMode": the fat rider's endless run and time trial, played through the host.
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads a scene through Begin or Play.StartOn, drives it only with Play.Run command
/// strings, and reads the game's static fields and scene objects back. Those statics are shared by
/// every test, which is why tests run one at a time.
/// </summary>
public class EndlessModeTests {
	// Bike 1 (free), show 1, the given prefs.
	static void Begin (params string[] prefs) {
		Assert.True (Host.Bike (1));
		// Prefs are strings of the form name=i:value. show=i:1 is always sent first, followed by
		// whatever prefs the caller passes.
		var all = new System.Collections.Generic.List<string> { "show=i:1" };
		all.AddRange (prefs);
		// Play.Start must return the empty string; any other text fails the assertion and is shown
		// in the failure.
		Assert.Equal ("", Play.Start ("endlessMode", all.ToArray ()));
	}

	// Runs the countdown out; returns the first frame's screen after GO.
	static string Go () {
		Play.Run ("frames 1");
		// Steps one frame at a time, for at most 400 frames, until startGame turns true. The bound
		// stops a scene that never starts from looping forever; the assertion below then fails
		// instead.
		for (int i = 0; i < 400 && !endlessmodeControl.startGame; i++)
			Play.Run ("frames 1");
		Assert.True (endlessmodeControl.startGame);
		return Play.Run ("frames 1", "show");
	}

	/// <summary>
	/// These properties call GameObject.Find on every use, so after a scene reload they reach the
	/// new objects rather than ones from the unloaded scene.
	/// </summary>
	static GameObject Rider { get { return GameObject.Find ("Fatguy-on-harley_animated-FBX 1"); } }
	static endlessmodeControl Control { get { return Rider.GetComponent<endlessmodeControl> (); } }
	static endlessmodeGraphics Hud { get { return GameObject.Find ("graphics").GetComponent<endlessmodeGraphics> (); } }
	static Transform Bike { get { return Rider.transform.root; } }

	static void Place (string name, float x, float z) {
		// The y coordinate is always 0 here; only x and z come from the caller.
		Play.Run (Play.At (name, x, 0, z));
	}

	// Rides off the road (clear of the traffic) until an object of that name is on it; then the
	// bike is put 4 behind it, in its lane.
	static void RideInto (string name) {
		GameObject thing = null;
		// Each try moves the bike to x = -20 at its current z, waits half a second and looks
		// again. There are at most 120 tries, about 60 s of game time, before the null check fails
		// the test.
		for (int i = 0; i < 120 && thing == null; i++) {
			Place ("fatBike", -20, Bike.position.z);
			Play.Run ("wait 0.5");
			thing = GameObject.Find (name);
		}
		Assert.NotNull (thing);
		// Example: a gangster at (2, 0, 500) puts the bike at (2, 0, 496), and the 8 frames that
		// follow carry it into the gangster.
		Place ("fatBike", thing.transform.position.x, thing.transform.position.z - 4);
		Play.Run ("frames 8");
	}

	static void HitRival (string root) {
		// The rival is put 0.6 left of the bike at the same z, near enough that the tests expect
		// contact. Two frames let that contact register.
		Place (root, Bike.position.x - 0.6f, Bike.position.z);
		Play.Run ("frames 2");
	}

	static void AwayRival (string root) {
		// Moving the rival to x = -5 at the bike's z ends the contact, so the next HitRival is a
		// new touch.
		Place (root, -5, Bike.position.z);
		Play.Run ("frames 1");
	}

	[Fact]
	public void StartAndRide () {
		Begin ("levels=i:0", "cash=i:0");
		// The countdown is read at cumulative times: "three" after two frames, "two" 1.6 s later,
		// "one" 1.2 s after that, and "go" 0.8 s after that.
		Assert.Contains ("texture three", Play.Run ("frames 2", "show"));
		Assert.Contains ("texture two", Play.Run ("wait 1.6", "show"));
		Assert.Contains ("texture one", Play.Run ("wait 1.2", "show"));
		Assert.Contains ("texture go", Play.Run ("wait 0.8", "show"));
		Go ();
		float d = endlessmodeControl.distance;
		string hud = Play.Run ("frames 50", "show");
		// Fifty frames must add more than 50 to distance, so the run covers more than one unit per
		// frame.
		Assert.True (endlessmodeControl.distance > d + 50);
		Assert.Contains ("label \"0\"", hud);
		// The first label is the score, 0 with cash 0. The HUD draws distance cut to an int, so
		// the expected label uses the same cast.
		Assert.Contains ("label \"" + (int)endlessmodeControl.distance + "\"", hud);
		Assert.Equal (3, Regex.Matches (hud, "texture filledCircle1").Count);
		Assert.Contains ("button pauseStyle", hud);
		// Bike 1 starts with 15 stamina points, and the graphics' static MAX_HEALTH mirrors that
		// as a float.
		Assert.Equal (15, endlessmodeControl.staminaBarCounter);
		Assert.Equal (15f, endlessmodeGraphics.MAX_HEALTH);
		// The z is formatted with the invariant culture to two decimals, so the match does not
		// depend on the machine's decimal separator.
		Assert.Contains ("fatRival at (1.20, 0.00, " + Bike.position.z.ToString ("0.00", CultureInfo.InvariantCulture), Play.Run ("find fatRival"));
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
		// One punch costs a single point (15 to 14); a second tap while the attack lasts costs
		// nothing.
		Assert.Equal (14, endlessmodeControl.staminaBarCounter);
		Assert.True (Control.isAttacking);
		Assert.Contains ("playing punch", Play.Run ("find Fatguy-on-harley_animated-FBX 1"));
		Play.Run ("tap punchstyle");
		Assert.Equal (14, endlessmodeControl.staminaBarCounter);
		HitRival ("fatRival");
		Assert.Equal (100, endlessmodeControl.score);
		Assert.Contains ("playing unstable", Play.Run ("find opponent"));
		// 1.1 s is longer than the attack, so isAttacking must be false again and the rival back
		// to its race clip.
		Play.Run ("wait 1.1");
		Assert.False (Control.isAttacking);
		Assert.Contains ("playing race", Play.Run ("find opponent"));
		// Each pass moves the rival away, kicks, then hits again. With the first punch that makes
		// three hits at 100 each, 300 in all; the 500 checked below means the crash adds 200 more.
		for (int i = 0; i < 2; i++) {
			AwayRival ("fatRival");
			Play.Run ("tap kickstyle");
			HitRival ("fatRival");
			Play.Run ("wait 1.1");
		}
		Assert.True (GameObject.Find ("opponent").GetComponent<controls> ().crashed);
		Assert.Contains ("playing survive", Play.Run ("find opponent"));
		Assert.Equal (500, endlessmodeControl.score);
		Play.Run ("wait 2");
		Assert.True (GameObject.Find ("fatRival").transform.position.z < Bike.position.z - 10);
		// 15 minus the three attacks made so far leaves 12.
		Assert.Equal (12, endlessmodeControl.staminaBarCounter);
		// The tall rival takes hits the same way (endlessAttack).
		Play.Run ("tap kickstyle");
		HitRival ("tallRival");
		Assert.Equal (600, endlessmodeControl.score);
		// The tall rival keeps its own hit counter in endlessAttack; one kick leaves it at 1 and
		// adds 100, taking the score from 500 to 600.
		Assert.Equal (1, GameObject.Find ("opponentTallguys").GetComponent<endlessAttack> ().count);
		Assert.True (GameObject.Find ("opponentTallguys").GetComponent<controls> ().unstability);
	}

	[Fact]
	public void TrafficCrashesAndGameOver () {
		Begin ("levels=i:0", "cash=i:0");
		Go ();
		RideInto ("gangster(Clone)");
		Assert.True (Control.crash);
		// The run starts with 3 chances, and the crash leaves 2.
		Assert.Equal (2, Hud.chances);
		Assert.Contains ("playing survive", Play.Run ("find Fatguy-on-harley_animated-FBX 1"));
		float z = Bike.position.z;
		Play.Run ("wait 1");
		// While crashed the bike holds its z for a full second. 1.1 s later the crash has cleared,
		// about 2 s after it began.
		Assert.Equal (z, Bike.position.z);
		Play.Run ("wait 1.1");
		Assert.False (Control.crash);

		RideInto ("walkingStraight(Clone)");
		// A walker gives 50 and no crash, and a gangster ragdoll is left in the scene.
		Assert.Equal (50, endlessmodeControl.score);
		Assert.False (Control.crash);
		Assert.NotNull (GameObject.Find ("gangsterRagdoll(Clone)"));

		RideInto ("Car(Clone)");
		Assert.Equal (1, Hud.chances);
		// Waits out the second crash (chances now 1), then puts the bike 4 behind the same car
		// again and steps frame by frame, up to 50, until the last chance is lost.
		Play.Run ("wait 2.1");
		Transform car = GameObject.Find ("Car(Clone)").transform;
		Place ("fatBike", car.position.x, car.position.z - 4);
		for (int i = 0; i < 50 && !endlessmodeControl.isdead; i++)
			Play.Run ("frames 1");
		Assert.True (endlessmodeControl.isdead);
		Assert.Contains ("playing death", Play.Run ("find Fatguy-on-harley_animated-FBX 1"));
		// On death the camera follows the Bip01 bone, the rider mesh is hidden, time runs at half
		// speed and the pause button is no longer drawn.
		Assert.Equal ("Bip01", GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().target.name);
		Assert.False (Rider.transform.Find ("biker_fat-01").gameObject.activeSelf);
		Assert.Equal (0.5f, Time.timeScale);
		Assert.DoesNotContain ("pauseStyle", Play.Run ("show"));

		string over = Play.Run ("wait 6.2", "show");
		Assert.Contains ("texture gameovertexture", over);
		Assert.Contains ("label \"50\"", over);
		// The distance the HUD last drew, a frame before the death.
		int shown = int.Parse (Regex.Matches (over, "label \"(\\d+)\"")[1].Groups[1].Value);
		Assert.InRange (shown, endlessmodeControl.distance - 2, endlessmodeControl.distance);
		Assert.Contains ("load endlessMode", Play.Run ("tap retryStyle", "frames 1", "show"));
		// Retry stores the run's score of 50 as cash, so the reloaded run starts with a score
		// label of 50 and three chances again.
		Assert.Contains ("cash=i:50", Play.Run ("prefs"));
		string again = Go ();
		Assert.False (endlessmodeControl.isdead);
		Assert.Contains ("label \"50\"", again);
		Assert.Equal (3, Regex.Matches (again, "texture filledCircle1").Count);
	}

	// Rivals are no crash; an attack asked for while crashed is dropped, not kept for later.
	[Fact]
	public void RivalIsNoCrashAndCrashDropsAttacks () {
		Begin ("levels=i:0", "cash=i:0");
		Go ();
		HitRival ("tallRival");
		Assert.False (Control.crash);
		// Touching the tall rival without an attack changes nothing: no crash, no score, and a hit
		// count of 0.
		Assert.Equal (0, endlessmodeControl.score);
		Assert.Equal (0, GameObject.Find ("opponentTallguys").GetComponent<endlessAttack> ().count);
		AwayRival ("tallRival");
		RideInto ("gangster(Clone)");
		Assert.True (Control.crash);
		Play.Run ("tap punchstyle", "frames 1");
		// A punch tapped during the crash costs no stamina, and after the crash ends the count is
		// still 15 and the race clip plays. The dropped attack was never replayed.
		Assert.Equal (15, endlessmodeControl.staminaBarCounter);
		Play.Run ("wait 2.1");
		Assert.False (Control.crash);
		Assert.Equal (15, endlessmodeControl.staminaBarCounter);
		Assert.Contains ("playing race", Play.Run ("find Fatguy-on-harley_animated-FBX 1"));
	}

	// Under 1000 a touch on the bar refills nothing and costs nothing.
	[Fact]
	public void NoRefillUnder1000 () {
		// Cash 999 is one short of the 1000 the refill costs.
		Begin ("levels=i:0", "cash=i:999");
		Go ();
		// Kicks 1.02 s apart let each attack end before the next tap; the bound of 40 stops a bar
		// that never empties.
		for (int i = 0; i < 40 && endlessmodeControl.staminaBarCounter > 0; i++)
			Play.Run ("tap kickstyle", "wait 1.02");
		// Touching at (50, 400) presses the stamina bar. Here it must leave both the bar at 0 and
		// the score at 999.
		Play.Run ("touch 50 400", "frames 2", "release", "frames 1");
		Assert.Equal (0, endlessmodeControl.staminaBarCounter);
		Assert.Equal (999, endlessmodeControl.score);
		Assert.False (endlessmodeControl.emptyStamina);
	}

	[Fact]
	public void StaminaBlinksAndRefills () {
		// Cash of exactly 1000 is just enough for one refill.
		Begin ("levels=i:0", "cash=i:1000");
		Go ();
		for (int i = 0; i < 40 && endlessmodeControl.staminaBarCounter > 0; i++)
			Play.Run ("tap punchstyle", "wait 1.02");
		Assert.Equal (0, endlessmodeControl.staminaBarCounter);
		Assert.Equal (0f, endlessmodeGraphics.MAX_HEALTH);
		// Two screens 0.5 s apart together catch both colours of the blinking bar.
		string a = Play.Run ("wait 0.3", "show"), b = Play.Run ("wait 0.5", "show");
		Assert.Contains ("staminabr-red_BG", a + b);
		Assert.Contains ("staminabr-Green_BG", a + b);
		Play.Run ("tap punchstyle", "frames 1");
		// With the bar empty, a punch starts no attack.
		Assert.False (Control.isAttacking);
		Play.Run ("touch 50 400", "frames 2", "release", "frames 1");
		Assert.Equal (15, endlessmodeControl.staminaBarCounter);
		// The refill brings the bar back to 15 and takes the score from 1000 to 0.
		Assert.Equal (0, endlessmodeControl.score);
		Assert.Contains ("staminabr-Green_BG", Play.Run ("show"));
	}

	[Fact]
	public void PauseResumeNewGameMenu () {
		Begin ("levels=i:0", "cash=i:300");
		Go ();
		string paused = Play.Run ("tap pauseStyle", "frames 1", "show");
		Assert.Contains ("button resumeStyle", paused);
		Assert.Contains ("button newGameStyle", paused);
		Assert.Contains ("button menuStyle", paused);
		float z = Bike.position.z;
		Play.Run ("frames 20");
		// While paused, 20 frames leave the bike's z unchanged; after Resume, 5 frames move it on.
		Assert.Equal (z, Bike.position.z);
		Play.Run ("tap resumeStyle", "frames 5");
		Assert.True (Bike.position.z > z);
		// Escape toggles between Pause and Idle. The third press pauses again so that New Game can
		// be tapped.
		Play.Run ("key Escape", "frames 1");
		Assert.Equal ("Pause", endlessmodeGraphics.gameMode);
		Play.Run ("key Escape", "frames 1");
		Assert.Equal ("Idle", endlessmodeGraphics.gameMode);
		Play.Run ("key Escape", "frames 1");
		Assert.Contains ("load endlessMode", Play.Run ("tap newGameStyle", "frames 1", "show"));
		// The reload clears the static startGame, while the score restarts from the cash pref of
		// 300.
		Assert.False (endlessmodeControl.startGame);
		Go ();
		Assert.Equal (300, endlessmodeControl.score);
		Play.Run ("key Escape", "frames 1");
		Assert.Contains ("bikeSelectLevel 2", Play.Run ("tap menuStyle", "frames 1", "show"));
	}

	// Paused with the on-screen button and resumed with the back key, the traffic comes again.
	[Fact]
	public void PauseButtonThenBackKeyResumesTheTraffic () {
		Begin ("levels=i:0", "cash=i:0");
		Go ();
		Assert.NotNull (Play.TrafficAfterPauseButtonAndBackKey ());
		Assert.Equal ("Idle", endlessmodeGraphics.gameMode);
	}

	// Checkpoints cleared by riding through the marker keep alternating: after +50 s and +47 s
	// with new road, the third gives +37 s, lays no road and sets the marker back 95 past the
	// last road laid.
	[Fact]
	public void TimeTrialThirdCheckpointAlternatesBack () {
		Begin ("levels=i:1", "cash=i:0");
		Go ();
		trackEndless track = Rider.GetComponent<trackEndless> ();
		for (int i = 0; i < 2; i++) {
			// Each pass starts 8 before the current marker; the 5.1 s wait after it comes before
			// the next marker is tried.
			Place ("fatBike", 3, GameObject.Find ("TimeFinishLine(Clone)").transform.position.z - 8);
			Play.Run ("wait 5.1");
		}
		Assert.Equal (2, trackEndless.checkPoints);
		float timer = track.timer;
		float marker = GameObject.Find ("TimeFinishLine(Clone)").transform.position.z;
		Place ("fatBike", 3, marker - 8);
		Play.Run ("frames 10");
		Assert.Equal (3, trackEndless.checkPoints);
		// The third checkpoint adds 37 s, give or take 0.5.
		Assert.Equal (timer + 37, track.timer, 0.5f);
		Assert.True (GameObject.Find ("TimeFinishLine(Clone)").transform.position.z < marker);
	}

	[Fact]
	public void TimeTrialCheckpointsToLevelComplete () {
		Begin ("levels=i:1", "cash=i:0");
		string hud = Go ();
		// The time trial starts at one minute with 0 of 5 checkpoints.
		Assert.Contains ("label \"01 : 00\"", hud);
		Assert.Contains ("label \"0/5\"", hud);
		// The punch first lowers stamina to 14, so the checkpoint's refill shows as a return to
		// 15.
		Play.Run ("tap punchstyle", "wait 1.1");
		float timer = Rider.GetComponent<trackEndless> ().timer;
		Place ("fatBike", 3, 88);
		string first = Play.Run ("frames 10", "show");
		Assert.Contains ("label \"1/5\"", first);
		Assert.Equal (15, endlessmodeControl.staminaBarCounter);
		// The first checkpoint adds 50 s to the timer, give or take 0.5.
		Assert.Equal (timer + 50, Rider.GetComponent<trackEndless> ().timer, 0.5f);
		Assert.Equal ("CheckPoint 1 Cleared!", GameObject.Find ("scorePopup(Clone)").GetComponent<TextMesh> ().text);
		// Checkpoints alternate: +50 s with no new road, then +47 s with one.
		Play.Run ("wait 5.1");
		timer = Rider.GetComponent<trackEndless> ().timer;
		Place ("fatBike", 3, 1183);
		Assert.Contains ("label \"2/5\"", Play.Run ("frames 10", "show"));
		Assert.Equal (timer + 47, Rider.GetComponent<trackEndless> ().timer, 0.5f);
		// Once per second of game time, if the marker is more than 10 ahead the bike jumps to 8
		// before it. This runs for at most 40 s, stopping at five checkpoints.
		for (int i = 0; i < 40 && trackEndless.checkPoints < 5; i++) {
			Transform marker = GameObject.Find ("TimeFinishLine(Clone)").transform;
			if (marker.position.z > Bike.position.z + 10)
				Place ("fatBike", 3, marker.position.z - 8);
			Play.Run ("wait 1");
		}
		Assert.Contains ("label \"5/5\"", Play.Run ("show"));
		GameObject finish = GameObject.Find ("levelClear");
		Assert.Equal ("Finish", finish.tag);
		Place ("fatBike", 3, finish.transform.position.z - 8);
		Play.Run ("frames 15");
		// Crossing the finish sets the static MotorCamera.reverse, which the replayed run must
		// clear again.
		Assert.True (MotorCamera.reverse);
		Assert.Contains ("playing stunt", Play.Run ("find Fatguy-on-harley_animated-FBX 1"));
		string done = Play.Run ("wait 2.1", "show");
		Assert.Contains ("texture youwin", done);
		Assert.Contains ("timeAttackUnlocked=s:true", Play.Run ("prefs"));
		Play.Run ("tap replayStyle", "frames 1");
		Go ();
		Assert.False (MotorCamera.reverse);
	}

	// A new game started just past a marker (the rider 9 beyond it) counts no checkpoint at load.
	[Fact]
	public void NewGamePastAMarkerStartsAtZero () {
		Begin ("levels=i:1", "cash=i:0");
		Go ();
		Place ("fatBike", 3, 88);
		Play.Run ("frames 10");
		Place ("fatBike", 3, 1200 - 1.2f);
		Play.Run ("frames 2");
		// The new game starts only after distance has reached -5 or less.
		Assert.True (endlessmodeControl.distance <= -5);
		Play.Run ("key Escape", "frames 1", "tap newGameStyle", "frames 1");
		Play.Run ("frames 5");
		Assert.Equal (0, trackEndless.checkPoints);
		Assert.Contains ("label \"0/5\"", Go ());
	}

	[Fact]
	public void TimeTrialTimeOver () {
		Begin ("levels=i:1", "cash=i:0");
		Go ();
		// Off the road, so no crash stops the clock.
		Place ("fatBike", -20, -5000);
		// Waits a second at a time, for at most 80 s, for the clock to run out.
		for (int i = 0; i < 80 && !endlessmodeControl.timeover; i++)
			Play.Run ("wait 1");
		Assert.True (endlessmodeControl.timeover);
		Assert.Equal (0, trackEndless.checkPoints);
		Assert.Contains ("playing brake", Play.Run ("find Fatguy-on-harley_animated-FBX 1"));
		Play.Run ("tap punchstyle");
		Assert.False (Control.isAttacking);
		// After time-over, 1.1 s brings up the time-over texture and never the game-over one.
		string over = Play.Run ("wait 1.1", "show");
		Assert.Contains ("texture timeovertexture", over);
		Assert.DoesNotContain ("texture gameovertexture", over);
	}

	// In the endless and knockout scenes the rider and a rival cover as much ground a second with
	// the physics step at 0.01 s.
	[Theory]
	[InlineData ("endlessMode", 1, "Fatguy-on-harley_animated-FBX 1", "opponent")]
	[InlineData ("heavybikeGame", 2, "Player", "opponent")]
	[InlineData ("sceneNewEnv", 1, "Fatguy-on-harley_animated-FBX 1", "opponent2")]
	[InlineData ("heavyBikeEnvoirment", 2, "Player", "opponent2")]
	public void RiderAndRivalSpeedsDoNotHangOnThePhysicsStep (string scene, int bike, string rider, string rival) {
		// Both levels and KnockOutLevel are passed, so whichever of the four scenes loads finds
		// its level pref.
		Assert.Equal ("", Play.StartOn (bike, scene, "show=i:1", "levels=i:0", "KnockOutLevel=i:1", "cash=i:0"));
		Play.Run ("wait 5");
		float[] before = Play.ZPerSecond (rider, rival);
		Time.fixedDeltaTime = 0.01f;
		float[] after = Play.ZPerSecond (rider, rival);
		Assert.InRange (before [0], 50f, 70f);
		Assert.InRange (before [1], 50f, 70f);
		// The second ZPerSecond reading follows the change of Time.fixedDeltaTime to 0.01. Each
		// speed must lie between 50 and 70 units a second and match its earlier value to one
		// decimal place.
		Assert.Equal (before [0], after [0], 1);
		Assert.Equal (before [1], after [1], 1);
	}
}
