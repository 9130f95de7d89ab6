// Knockout race, fat rider ("sceneNewEnv"): played through the host as a player would.
using UnityEngine;
using Xunit;

public class SceneNewEnvTests {
	// Bike 1 (stamina 15), the given level and cash, traffic unless show = 0; runs through the countdown.
	static void Race (int level, int cash = 0, int show = 1) {
		bikeSelection.bikeCount = 1;
		Assert.Equal ("", Play.Start ("sceneNewEnv", "show=i:" + show, "KnockOutLevel=i:" + level, "cash=i:" + cash));
		Play.Run ("wait 5");
		Assert.True (PlayerControl.startGame);
	}

	static Transform Rider { get { return GameObject.Find ("Fatguy-on-harley_animated-FBX 1").transform; } }
	static PlayerControl Control { get { return Rider.GetComponent<PlayerControl> (); } }

	// Moves the rider's bike to z, and every rival in the list to the given z offsets from it.
	static void Stage (float z, params float[] rivalOffsets) {
		Play.Run (Play.At ("fatBike", 2.5f, 0, z));
		for (int i = 0; i < rivalOffsets.Length; i++) {
			Transform r = GameObject.Find ("opponent" + (i + 1)).transform;
			Play.Run (Play.At ("opponent" + (i + 1), r.position.x, r.position.y, z + rivalOffsets [i]));
		}
	}

	static float LapZ { get { return GameObject.Find ("lapComplete").transform.position.z; } }

	// A punch from the touch zone, then opponent2 brought beside the rider's hand.
	static void PunchOpponent2 () {
		Play.Run ("touch 90 90", "frames 1", "release", "frames 1");
		Play.Run (Play.At ("opponent2", 0.4f, 0.5341105f, Rider.position.z), "frames 2");
	}

	static void AwayOpponent2 () {
		Play.Run (Play.At ("opponent2", -1.988218f, 0.5341105f, Rider.position.z), "frames 1");
	}

	// Puts a spawned traffic object just ahead of the rider; the contact starts within three frames.
	static void HitBy (GameObject thing) {
		Play.Run (Play.At (thing.name, Rider.position.x, 1f, Rider.position.z + 1.5f), "frames 3");
	}

	// How far ahead of z the first car or barrel in the lane is, looking from 4 behind to 40 ahead
	// (99: none there).
	static float TrafficAhead (float lane, float y, float z) {
		Vector3 from = new Vector3 (lane, y, z - 4f);
		RaycastHit hit;
		while (Physics.Raycast (from, Vector3.forward, out hit, z + 40f - from.z)) {
			string name = hit.collider.transform.root.name;
			if (name.Contains ("Car") || name.Contains ("barrel"))
				return from.z + hit.distance - z;
			from.z += hit.distance + 0.01f;
		}
		return 99;
	}

	[Fact]
	public void StartShowsHudAndRacesSixMinusLevelRivals () {
		for (int level = 1; level <= 5; level++) {
			Race (level);
			for (int n = 1; n <= 5; n++)
				Assert.Equal (n <= 6 - level, Driver.FindAny ("opponent" + n).activeSelf);
		}
		Race (1);
		Assert.Equal (3241.802f, LapZ, 2);
		float z0 = Rider.position.z;
		string show = Play.Run ("frames 10", "show");
		Assert.True (Rider.position.z > z0 + 10);
		Assert.Contains ("label \"0\"", show);
		Assert.Contains ("label \"" + (int)PlayerControl.distance + "\"", show);
		Assert.Contains ("texture staminaBar", show);
		Assert.Contains ("button pauseStyle", show);
		Assert.Equal (15f, graphicsStyle.MAX_HEALTH);
		Assert.Equal ("2", Rider.Find ("positionNo").GetComponent<TextMesh> ().text);
	}

	[Fact]
	public void HitsScoreAndTheThirdCrashesTheRivalWhoFallsBack () {
		Race (1);
		attackedScript rival = GameObject.Find ("rival2").GetComponent<attackedScript> ();
		PunchOpponent2 ();
		Assert.Equal (100, PlayerControl.score);
		Assert.Equal (14, PlayerControl.staminaBarCounter);
		Assert.Equal (1, rival.count);
		for (int hit = 2; hit <= 3; hit++) {
			AwayOpponent2 ();
			Play.Run ("wait 1.1");
			PunchOpponent2 ();
		}
		Assert.Equal (3, rival.count);
		Assert.Equal ("0", rival.healthBar.renderer.material.mainTexture.name);
		Assert.True (rival.GetComponent<opponentControls> ().crashed);
		Assert.Equal ("survive", rival.animation.current);
		Play.Run ("wait 1.6");
		Assert.Equal (500, PlayerControl.score);
		Assert.Equal ("waveHand", Rider.animation.current);
		Assert.InRange (GameObject.Find ("opponent2").transform.position.z - Rider.position.z, -32f, -30f);
		Play.Run ("wait 1");
		Assert.False (rival.GetComponent<opponentControls> ().bikeCrashed);
		Assert.InRange (GameObject.Find ("opponent4").transform.position.z - Rider.position.z, -0.1f, 1.3f);
	}

	[Fact]
	public void BarrelThrowsTheRiderAndACarKillsHim () {
		Race (1);
		GameObject barrel = Play.Spawned ("barrel1", "barrel2");
		Assert.NotNull (barrel);
		HitBy (barrel);
		Assert.True (Control.crash);
		Assert.Equal ("survive", Rider.GetComponent<Animation> ().current);
		Assert.True (knockoutMovement.playerCrashed);
		Play.Run ("wait 3");
		Assert.False (Control.crash);
		Assert.False (PlayerControl.isdead);

		GameObject car = Play.Spawned ("Car1", "Car2");
		Assert.NotNull (car);
		HitBy (car);
		Assert.True (PlayerControl.isdead);
		Assert.Equal ("death", Rider.GetComponent<Animation> ().current);
		string show = Play.Run ("wait 2.5", "show");
		Assert.Equal ("GameOver", graphicsStyle.gameMode);
		Assert.Contains ("texture lifeEndtexture", show);
		Assert.DoesNotContain ("youloseTexture", show);
	}

	[Fact]
	public void FinishNotLastCompletesTheLevelAndNextLoadsTheNext () {
		Race (1);
		Stage (LapZ - 1f, -20, -20, -20, -20, -20);
		Play.Run ("frames 3");
		Assert.True (Control.lapCompletebool);
		Assert.True (GameObject.Find ("frontWheel").GetComponent<WheelSkidmarks> ().enabled);
		string show = Play.Run ("wait 2.1", "show");
		Assert.Equal ("LevelComplete", graphicsStyle.gameMode);
		Assert.Contains ("label \"1/6\"", show);
		Play.Run ("tap nextStyle");
		Play.Run ("frames 2");
		Assert.Equal (2, PlayerPrefs.GetInt ("KnockOutLevel"));
		Assert.False (Driver.FindAny ("opponent5").activeSelf);
		Assert.True (Driver.FindAny ("opponent4").activeSelf);
	}

	[Fact]
	public void LevelFiveWonPaysOnceUnlocksEndlessAndGoesOn () {
		Race (5);
		Stage (LapZ - 1f, -20);
		string show = Play.Run ("wait 2.2", "show");
		Assert.Equal ("LevelComplete", graphicsStyle.gameMode);
		Assert.Contains ("label \"1/2\"", show);
		Assert.Contains ("label \"1000\"", show);
		Assert.Equal ("true", PlayerPrefs.GetString ("endlessUnlocked"));
		Play.Run ("tap nextStyle");
		Assert.Equal (0, PlayerPrefs.GetInt ("levels"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("cash"));
		Assert.True (Application.loadedLevelName == "heavybikeGame" || (Driver.Stopped ?? "").Contains ("heavybikeGame"));
	}

	[Fact]
	public void StaminaRefillCostsAThousandAndPauseResumesOrLeaves () {
		Race (1, 1000, 0);
		for (int i = 0; i < 15; i++)
			Play.Run ("touch 1190 90", "frames 1", "release", "wait 1.05");
		Assert.Equal (0, PlayerControl.staminaBarCounter);
		Assert.Contains ("texture staminabr-", Play.Run ("wait 1", "show"));
		Play.Run ("touch 1190 90", "frames 1", "release", "frames 1");
		Assert.False (Control.isAttacking);
		Play.Run ("touch 50 400", "frames 2", "release", "frames 1");
		Assert.Equal (15, PlayerControl.staminaBarCounter);
		Assert.Equal (0, PlayerControl.score);

		Play.Run ("tap pauseStyle", "frames 1");
		Assert.Equal ("Pause", graphicsStyle.gameMode);
		Assert.Equal (0f, Time.timeScale);
		Play.Run ("tap resumeStyle");
		Play.Run ("frames 1");
		Assert.Equal ("Idle", graphicsStyle.gameMode);
		Play.Run ("key Escape", "frames 1");
		Assert.Equal ("Pause", graphicsStyle.gameMode);
		Play.Run ("key Escape", "frames 1");
		Assert.Equal (1f, Time.timeScale);
		PlayerPrefs.SetInt ("KnockOutLevel", 3);
		Play.Run ("key Escape", "frames 1");
		Play.Run ("tap menuStyle");
		Assert.Equal (1, PlayerPrefs.GetInt ("KnockOutLevel"));
	}

	// The last racer over the line loses; the place is frozen at the crossing.
	[Fact]
	public void FinishLastLosesWithYouLose () {
		Race (5);
		Stage (LapZ - 1f, 30);
		Play.Run ("frames 3");
		Assert.True (PlayerControl.lost && PlayerControl.isdead);
		string show = Play.Run ("wait 2.2", "show");
		Assert.Equal ("GameOver", graphicsStyle.gameMode);
		Assert.Contains ("texture youloseTexture", show);
		Assert.DoesNotContain ("lifeEndtexture", show);
	}

	// K9: after the rider gets up the rear rivals finish closing on their targets and the regroup ends.
	[Fact]
	public void RegroupAfterABarrelCrashCompletes () {
		Race (1);
		GameObject barrel = Play.Spawned ("barrel1", "barrel2");
		HitBy (barrel);
		Assert.True (knockoutMovement.enter && knockoutMovement.rightenter);
		Play.Run ("touch 90 90", "frames 1", "release", "frames 1");
		Assert.Equal (15, PlayerControl.staminaBarCounter);
		Play.Run ("wait 4");
		Assert.False (knockoutMovement.playerCrashed);
		Assert.False (knockoutMovement.rightplayerCrashed);
		Assert.False (knockoutMovement.enter);
	}

	// Traffic on, level 1, in both knockout scenes (they share the traffic): the rider steers to the
	// left edge while the nearest traffic is in the right lane (4.6) and to the right edge otherwise,
	// upright once there; he reaches the finish and the race ends by his place.
	[Theory]
	[InlineData ("sceneNewEnv", 1, "Fatguy-on-harley_animated-FBX 1")]
	[InlineData ("heavyBikeEnvoirment", 2, "Player")]
	public void ALevelOneRaceWithTrafficIsRiddenToTheFinish (string scene, int bike, string name) {
		Assert.Equal ("", Play.StartOn (bike, scene, "show=i:1", "KnockOutLevel=i:1"));
		Play.Run ("wait 5");
		Transform rider = GameObject.Find (name).transform;
		float y = GameObject.Find ("TrafficManager").GetComponent<TrafficManager> ().yAxis;
		int side = 1;
		for (int f = 0; f < 4000 && graphicsStyle.gameMode == "Idle"; f++) {
			float z = rider.position.z, right = TrafficAhead (4.6f, y, z);
			float left = System.Math.Min (TrafficAhead (0.8f, y, z), TrafficAhead (2.7f, y, z));
			if (left < 99 || right < 99)
				side = left < right ? 1 : -1;
			bool there = side < 0 ? rider.position.x <= 0.3f : rider.position.x >= 5.5f;
			Play.Run ("tilt " + (there ? 0 : side), "frames 1");
		}
		Assert.True (rider.position.z >= LapZ);
		Assert.Equal ("LevelComplete", graphicsStyle.gameMode);
		string place = rider.Find ("positionNo").GetComponent<TextMesh> ().text;
		Assert.Contains ("label \"" + place + "/6\"", Play.Run ("show"));
	}

	// Three kicks at the right edge crash opponent3, the right side's front rival: opponent5 moves up
	// beside the rider, opponent3 is let go, and a later kick at opponent5 scores.
	[Fact]
	public void RightFrontRivalCrashedIsReplacedAndLetGo () {
		Race (1);
		for (int hit = 1; hit <= 3; hit++)
			Play.Run ("tilt 1", "touch 1190 90", "frames 1", "release", "frames 20", "tilt -1", "frames 8", "tilt 0", "wait 1");
		Assert.Equal (500, PlayerControl.score);
		Play.Run ("wait 2");
		Assert.Equal ("opponent5", Rider.GetComponent<knockoutMovement> ().rightBike [0].name);
		Assert.False (GameObject.Find ("rival3").GetComponent<opponentControls> ().bikeCrashed);
		Assert.InRange (GameObject.Find ("opponent5").transform.position.z - Rider.position.z, -0.1f, 1.3f);
		Play.Run ("tilt 1", "touch 1190 90", "frames 1", "release", "frames 20");
		Assert.Equal (600, PlayerControl.score);
		Assert.Equal (1, GameObject.Find ("rival5").GetComponent<attackedScript> ().count);
	}

	// At level 3 each side has one rival: the lone left and right rivals crash with no second rival
	// to swap in, and the race goes on without a fault.
	[Fact]
	public void LevelThreeLoneSideRivalsCrashWithoutAFault () {
		System.IO.TextWriter stderr = System.Console.Error;
		var errors = new System.IO.StringWriter ();
		System.Console.SetError (errors);
		try {
			Race (3);
			PunchOpponent2 ();
			for (int hit = 2; hit <= 3; hit++) {
				AwayOpponent2 ();
				Play.Run ("wait 1.1");
				PunchOpponent2 ();
			}
			AwayOpponent2 ();
			Play.Run ("wait 1.6");
			Assert.True (GameObject.Find ("rival2").GetComponent<opponentControls> ().bikeCrashed);
			Assert.Equal ("waveHand", Rider.animation.current);
			for (int hit = 1; hit <= 3; hit++)
				Play.Run ("tilt 1", "touch 1190 90", "frames 1", "release", "frames 20", "tilt -1", "frames 8", "tilt 0", "wait 1");
			Play.Run ("wait 1");
			Assert.True (GameObject.Find ("rival3").GetComponent<opponentControls> ().bikeCrashed);
		} finally {
			System.Console.SetError (stderr);
		}
		Assert.DoesNotContain ("exception", errors.ToString ());
	}
}
