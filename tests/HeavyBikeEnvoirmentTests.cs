// Knockout race, tall rider ("heavyBikeEnvoirment"): played through the host as a player would.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts a race through Race, then reads the tallguyControls statics,
/// graphicsStyle.gameMode and the prefs.
/// </summary>
public class HeavyBikeEnvoirmentTests {
	// Bike 2 (the showroom's tall bike, stamina 18), show = 1 (traffic), the given level and cash;
	// runs through the countdown.
	static void Race (int level, int cash = 0) {
		// Play.StartOn must return the empty string. Five seconds of waiting then carry the race
		// past its countdown before startGame is checked.
		Assert.Equal ("", Play.StartOn (2, "heavyBikeEnvoirment", "show=i:1", "KnockOutLevel=i:" + level, "cash=i:" + cash));
		Play.Run ("wait 5");
		Assert.True (tallguyControls.startGame);
	}

	static Transform Rider { get { return GameObject.Find ("Player").transform; } }
	static tallguyControls Control { get { return Rider.GetComponent<tallguyControls> (); } }
	static Transform Rival (int n) { return Driver.FindAny ("opponent" + n).transform; }
	static float LapZ { get { return GameObject.Find ("lapComplete").transform.position.z; } }

	// The rider's bike to z (lane middle), each listed rival's bike to z plus its offset.
	static void Stage (float z, params float[] rivalOffsets) {
		// The rider's bike keeps its height and is put at x = 3.
		Play.Run (Play.At ("tallguyBike", 3f, Rider.position.y, z));
		for (int i = 0; i < rivalOffsets.Length; i++) {
			// rivalOffsets[i] applies to opponent i+1. For example, Stage(LapZ - 1, -20) puts the
			// rider 1 before the lap line and opponent1 20 behind it.
			Transform r = Rival (i + 1).root;
			Play.Run (Play.At (r.name, r.position.x, r.position.y, z + rivalOffsets [i]));
		}
	}

	// A punch from its touch zone while tilting left to the lane's edge, beside opponent2; then
	// back to the middle.
	static void PunchOpponent2 () {
		// The punch is a one-frame touch at (90, 90) during a left tilt. Twenty more frames of
		// left tilt follow, then 12 frames of right tilt bring the bike back before the tilt is
		// levelled.
		Play.Run ("tilt -1", "touch 90 90", "frames 1", "release", "frames 20", "tilt 1", "frames 12", "tilt 0");
	}

	[Fact]
	public void StartShowsHudAndRacesSixMinusLevelRivals () {
		for (int level = 1; level <= 5; level++) {
			Race (level);
			// Level L races 6 - L rivals: five at level 1, one at level 5.
			for (int n = 1; n <= 5; n++)
				Assert.Equal (n <= 6 - level, Rival (n).root.gameObject.activeSelf);
		}
		// The loop ends on level 5, whose lap line lies at 7441.958; level 1's lies at 3241.802.
		// Both are checked to two decimals.
		Assert.Equal (7441.958f, LapZ, 2);
		Race (1);
		Assert.Equal (3241.802f, LapZ, 2);
		float z0 = Rider.position.z, r0 = Rival (2).position.z;
		string show = Play.Run ("frames 10", "show");
		// Ten frames move both the rider and opponent2 by 12, that is 1.2 a frame.
		Assert.Equal (z0 + 12f, Rider.position.z, 1);
		Assert.Equal (r0 + 12f, Rival (2).position.z, 1);
		Assert.Contains ("label \"0\"", show);
		Assert.Matches ("label \"[1-9][0-9]?\"", show);
		Assert.Contains ("texture staminaBar", show);
		Assert.Contains ("button pauseStyle", show);
		Assert.Equal (18, tallguyControls.staminaBarCounter);
		// The rider starts the race in fourth place.
		Assert.Equal ("4", Rider.Find ("positionNo").GetComponent<TextMesh> ().text);
	}

	[Fact]
	public void HitsScoreOncePerSwingAndTheThirdCrashesTheRivalWhoFallsBack () {
		Race (1);
		attacked rival = GameObject.Find ("opponentRider2").GetComponent<attacked> ();
		PunchOpponent2 ();
		// One punch that lands adds 100, costs one of 18 stamina points, and raises the rival's
		// count to 1.
		Assert.Equal (100, tallguyControls.score);
		Assert.Equal (17, tallguyControls.staminaBarCounter);
		Assert.Equal (1, rival.count);
		for (int hit = 2; hit <= 3; hit++) {
			Play.Run ("wait 1");
			PunchOpponent2 ();
		}
		Assert.Equal (3, rival.count);
		Assert.True (rival.GetComponent<opponentControl> ().crashed);
		Play.Run ("wait 2");
		// Three hits at 100 give 300, and the 500 means the crash adds 200. The crashed rival
		// drops at least 30 behind while the rider waves.
		Assert.Equal (500, tallguyControls.score);
		Assert.True (Rival (2).position.z <= Rider.position.z - 30f);
		Assert.Equal ("waveHand", Rider.GetComponent<Animation> ().current);
		Play.Run ("wait 2");
		// Two seconds later opponent4 has come within 5 of the rider.
		Assert.True (Rival (4).position.z > Rider.position.z - 5f);
	}

	[Fact]
	public void BarrelThrowsTheRiderAndACarKillsHim () {
		Race (1);
		GameObject barrel = Play.Spawned ("barrel1", "barrel2");
		Assert.NotNull (barrel);
		// A barrel 1.5 ahead is a plain crash. It sets the survive clip and the static
		// playerCrashed, and both clear within 3 s.
		Play.Run (Play.At (barrel.name, Rider.position.x, Rider.position.y, Rider.position.z + 1.5f), "frames 1");
		Assert.True (Control.crash);
		Assert.Equal ("survive", Rider.GetComponent<Animation> ().current);
		Assert.True (knockoutMovement.playerCrashed);
		Play.Run ("wait 3");
		Assert.False (Control.crash);
		Assert.False (knockoutMovement.playerCrashed);

		GameObject car = Play.Spawned ("Car1", "Car2");
		Assert.NotNull (car);
		// A car 2.5 ahead kills the rider, and after 2.5 s Game Over shows the life-end texture
		// rather than the lose one.
		Play.Run (Play.At (car.name, Rider.position.x, Rider.position.y, Rider.position.z + 2.5f), "frames 1");
		Assert.True (tallguyControls.isdead && tallguyControls.carCrash);
		Assert.Equal ("death", Rider.GetComponent<Animation> ().current);
		string show = Play.Run ("wait 2.5", "show");
		Assert.Equal ("GameOver", graphicsStyle.gameMode);
		Assert.Contains ("texture lifeEndtexture", show);
		Assert.DoesNotContain ("youloseTexture", show);
	}

	[Fact]
	public void FinishNotLastCompletesTheLevelAndLastLoses () {
		Race (1);
		// With all five rivals 20 behind and the rider 1 short of the line, 3 frames finish the
		// lap in first place.
		Stage (LapZ - 1f, -20, -20, -20, -20, -20);
		Play.Run ("frames 3");
		Assert.True (tallguyControls.lapCompletebool);
		string show = Play.Run ("wait 2.1", "show");
		Assert.Equal ("LevelComplete", graphicsStyle.gameMode);
		Assert.Contains ("label \"1/6\"", show);
		Play.Run ("tap nextStyle", "frames 2");
		// Next raises KnockOutLevel to 2, where only four rivals race, so opponent5 stays
		// inactive.
		Assert.Equal (2, PlayerPrefs.GetInt ("KnockOutLevel"));
		Assert.False (Rival (5).root.gameObject.activeSelf);

		Race (5);
		// At level 5 the only rival is 20 ahead, so the rider finishes last of 2, which counts as
		// lost and dead.
		Stage (LapZ - 1f, 20);
		Play.Run ("frames 3");
		Assert.True (tallguyControls.lost && tallguyControls.isdead);
		show = Play.Run ("wait 2.2", "show");
		Assert.Equal ("GameOver", graphicsStyle.gameMode);
		Assert.Contains ("texture youloseTexture", show);
		Assert.Contains ("label \"2/2\"", show);
	}

	[Fact]
	public void LevelFiveWonPaysOnceUnlocksEndlessAndGoesOn () {
		Race (5);
		Stage (LapZ - 1f, -20);
		string show = Play.Run ("wait 2.2", "show");
		Assert.Equal ("LevelComplete", graphicsStyle.gameMode);
		Assert.Contains ("label \"1/2\"", show);
		// Winning level 5 shows a reward label of 1000, and the score reaches 1000 a few frames
		// later.
		Assert.Contains ("label \"1000\"", show);
		Assert.Equal ("true", PlayerPrefs.GetString ("endlessUnlocked"));
		Play.Run ("frames 5");
		Assert.Equal (1000, tallguyControls.score);
		Play.Run ("tap nextStyle");
		Assert.Equal (0, PlayerPrefs.GetInt ("levels"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("cash"));
		// Next sets levels to 0 and saves 1000 cash. The test joins the two strings so that either
		// one may carry the heavybikeGame scene name.
		Assert.Contains ("heavybikeGame", Application.loadedLevelName + Driver.Stopped);
	}

	[Fact]
	public void StaminaRefillCostsAThousandAndPauseResumesOrLeaves () {
		Race (1, 1000);
		for (int i = 0; i < 18; i++) {
			if (i % 4 == 0)
				Stage (-1012.214f); // back to the start, away from the traffic ahead
			// Every fourth attack the bike is moved back to the start. Each touch at (1190, 90)
			// attacks and costs one point, so 18 touches empty the bar.
			Play.Run ("touch 1190 90", "frames 1", "release", "wait 1.05");
		}
		Assert.Equal (0, tallguyControls.staminaBarCounter);
		Play.Run ("touch 1190 90", "frames 1", "release", "frames 1");
		Assert.False (Control.isAttacking);
		Play.Run ("touch 50 400", "frames 2", "release", "frames 1");
		// With 1000 cash the refill restores all 18 points and leaves the score at 0.
		Assert.Equal (18, tallguyControls.staminaBarCounter);
		Assert.Equal (0, tallguyControls.score);

		Play.Run ("tap pauseStyle", "frames 1");
		Assert.Equal ("Pause", graphicsStyle.gameMode);
		Assert.Equal (0f, Time.timeScale);
		Play.Run ("tap resumeStyle", "frames 1");
		Assert.Equal ("Idle", graphicsStyle.gameMode);
		Play.Run ("key Escape", "frames 1");
		Assert.Equal ("Pause", graphicsStyle.gameMode);
		Play.Run ("key Escape", "frames 1");
		Assert.Equal (1f, Time.timeScale);
		PlayerPrefs.SetInt ("KnockOutLevel", 3);
		Play.Run ("key Escape", "frames 1", "tap menuStyle");
		// Menu resets the KnockOutLevel pref to 1, whatever it was set to before.
		Assert.Equal (1, PlayerPrefs.GetInt ("KnockOutLevel"));
	}

	// At level 2 the rear bike of each side is held (startRace false) until knockoutMovement moves it.
	[Fact]
	public void LevelTwoHoldsTheRearRivals () {
		Race (2);
		float z3 = Rival (3).position.z, z4 = Rival (4).position.z, z2 = Rival (2).position.z;
		Play.Run ("wait 1");
		// Within one second the held rivals 3 and 4 stay put to three decimals, while opponent2
		// moves more than 50.
		Assert.Equal (z3, Rival (3).position.z, 3);
		Assert.Equal (z4, Rival (4).position.z, 3);
		Assert.True (Rival (2).position.z > z2 + 50f);
	}

	// A rival crashed by the third hit rides on at crashedSpeed (50 for bike 2) until its bike is down.
	[Fact]
	public void ACrashedRivalSlowsToCrashedSpeed () {
		Race (1);
		for (int hit = 1; hit <= 3; hit++) {
			PunchOpponent2 ();
			if (hit < 3)
				Play.Run ("wait 1");
		}
		Assert.True (GameObject.Find ("opponentRider2").GetComponent<opponentControl> ().crashed);
		float z = Rival (2).position.z;
		Play.Run ("frames 10");
		// Ten frames move the crashed rival by 10, one unit a frame.
		Assert.Equal (z + 10f, Rival (2).position.z, 1);
	}

	// The host's find prints the rider's place from the TextMesh "positionNo".
	[Fact]
	public void FindPrintsThePlace () {
		Race (1);
		Stage (Rider.position.z, -20, -20, -20, -20, -20);
		// With every rival 20 behind, one frame is enough for positionNo to read "1".
		Assert.Contains ("text \"1\"", Play.Run ("frames 1", "find positionNo"));
	}
}
