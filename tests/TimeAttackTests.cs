// Time attack, both riders ("heavybikeGame 1"): run through the host as a player would.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test starts "heavybikeGame 1" on a chosen bike and reads the statics of the rider
/// controller in use: heavyBikeTurnControls for bike 2 and turnLevelcontrols for any other bike,
/// which is how each helper below picks.
/// </summary>
public class TimeAttackTests {
	// bike 1 = fat rider (turnLevelcontrols), bike 2 = tall rider (heavyBikeTurnControls)
	static string Begin (int bike, int cash = 1000) {
		// Ownership of the bike is written into the prefs for StartOn's check. The cash becomes
		// the starting score, so cash 1000 shows "1000", and one 50-point hit makes 1050.
		Assert.Equal ("", Play.StartOn (bike, "heavybikeGame 1", "cash=i:" + cash, "bike" + bike + "=s:true",
			"bikerMesh=s:biker_skin", "bikeMesh=s:bike_skin"));
		// 140 frames take the game past the countdown: at frame 5 the "three" texture shows
		// without a pause button, and by frame 140 the HUD is up.
		return Play.Run ("frames 140", "show");
	}

	static int Score (int bike) {
		return bike == 2 ? heavyBikeTurnControls.score : turnLevelcontrols.score;
	}

	static bool Attacking (int bike) {
		return bike == 2 ? GameObject.Find ("Player").GetComponent<heavyBikeTurnControls> ().isAttacking
			: GameObject.Find ("playerFatguy").GetComponent<turnLevelcontrols> ().isAttacking;
	}

	static bool Dead (int bike) {
		return bike == 2 ? heavyBikeTurnControls.isdead : turnLevelcontrols.isdead;
	}

	static string Rider (int bike) {
		return bike == 2 ? "Player" : "playerFatguy";
	}

	[Theory]
	[InlineData (1, "playerFatguy", "Player", 15)]
	[InlineData (2, "Player", "playerFatguy", 18)]
	public void Start_CountdownThenHudOfTheChosenRider (int bike, string rider, string other, int stamina) {
		Play.StartOn (bike, "heavybikeGame 1", "cash=i:1000", "bikerMesh=s:biker_skin", "bikeMesh=s:bike_skin");
		string count = Play.Run ("frames 5", "show");
		Assert.Contains ("texture three", count);
		Assert.DoesNotContain ("pauseStyle", count);
		string hud = Play.Run ("frames 135", "show");
		// The host's find prints whether the object is active, so of the two riders only the
		// chosen one is live.
		Assert.Contains ("active", Play.Run ("find " + rider));
		Assert.Contains ("inactive", Play.Run ("find " + other));
		Assert.Contains ("label \"1000\"", hud);
		// This counts hits out of 15, and fifteen hits complete the level.
		Assert.Contains ("label \"0 /15\"", hud);
		Assert.Contains ("label \"02 : 59\"", hud);
		Assert.Contains ("texture staminaBar", hud);
		Assert.Contains ("texture clockFG", hud);
		Assert.Contains ("button pauseStyle", hud);
		Assert.Contains ("button punchstyle", hud);
		Assert.Contains ("button kickstyle", hud);
		// MAX_HEALTH holds the stamina left, not only a cap: each attack lowers it by one, and a
		// refill sets it back to full.
		Assert.Equal (stamina, timeAttackGraphics.MAX_HEALTH);
		Assert.Equal (stamina, timeAttackGraphics.INITIAL_HEALTH);
		Assert.Contains ("label \"02 : 58\"", Play.Run ("wait 1", "show"));
		if (bike == 1) {
			Transform fat = GameObject.Find ("playerFatguy").transform;
			// The skin prefs from the showroom are put on the fat rider's meshes.
			Assert.Equal ("biker_skin", fat.FindChild ("biker_fat-01").renderer.material.mainTexture.name);
			Assert.Equal ("bike_skin", fat.FindChild ("bike_body").renderer.material.mainTexture.name);
		}
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void PunchAndKick_CostStaminaAndKnockDownAStruckGangster (int bike) {
		Begin (bike);
		float full = timeAttackGraphics.MAX_HEALTH;
		// An attack costs one stamina. A tap while the attack still runs costs nothing, and a
		// second later the attack has ended.
		Play.Run ("tap punchstyle");
		Assert.Equal (full - 1, timeAttackGraphics.MAX_HEALTH);
		Assert.True (Attacking (bike));
		Assert.Contains ("playing punch", Play.Run ("find " + Rider (bike)));
		Play.Run ("frames 5", "tap punchstyle");
		Assert.Equal (full - 1, timeAttackGraphics.MAX_HEALTH);
		Play.Run ("wait 1");
		Assert.False (Attacking (bike));
		Play.Run ("tap kickstyle");
		Assert.Equal (full - 2, timeAttackGraphics.MAX_HEALTH);
		Assert.Contains ("playing kick", Play.Run ("find " + Rider (bike)));
		// a walker meets the rider's leg while he kicks
		Play.Run ("place walkingStraight 1 2 0 0", "frames 2");
		Assert.Contains ("no object", Play.Run ("find walkingStraight 1"));
		Assert.Contains ("gangsterRagdoll(Clone)", Play.Run ("find gangsterRagdoll(Clone)"));
		Assert.Equal (1050, Score (bike));
		Assert.Contains ("label \"1 /15\"", Play.Run ("show"));
		Assert.Equal ("+50", GameObject.Find ("scorePopup(Clone)").GetComponent<TextMesh> ().text);
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void PunchOnTheBikeGangster_KnocksHimDownAndTheRiderRidesOn (int bike) {
		// the rider's hand meets his body, above his bike's box
		Begin (bike);
		// The rider's punch reaches the gangster's body, so the gangster falls and the rider
		// lives. In BikeGangsterSwing the gangster swings first and the same spot kills the rider.
		Play.Run ("tap punchstyle", "place gangster 1 -1.2 0 0", "frames 2");
		Assert.False (Dead (bike));
		Assert.Contains ("no object", Play.Run ("find gangster 1"));
		Assert.Contains ("gangsterRagdoll(Clone)", Play.Run ("find gangsterRagdoll(Clone)"));
		Assert.Equal (1050, Score (bike));
		Assert.Contains ("label \"1 /15\"", Play.Run ("show"));
	}

	static int Stamina (int bike) {
		return bike == 2 ? heavyBikeTurnControls.staminaBarCounter : turnLevelcontrols.staminaBarCounter;
	}

	[Theory]
	[InlineData (1, 15)]
	[InlineData (2, 18)]
	public void EmptyStamina_PromptsThenTheBarRefillsForThousand (int bike, int full) {
		Begin (bike);
		// One tap per second lets each attack end before the next, so full taps take the bar from
		// full to 0, one step each.
		for (int i = 0; i < full; i++)
			Play.Run ("tap punchstyle", "wait 1");
		Assert.Equal (0, Stamina (bike));
		// At 0 a tap only brings up the purchase prompt and spends nothing.
		string prompt = Play.Run ("tap punchstyle", "show");
		Assert.Contains ("texture purchase", prompt);
		Assert.Contains ("texture buyIt", prompt);
		Assert.Equal (0, Stamina (bike));
		Assert.Contains ("texture staminabr-", Play.Run ("wait 1", "show"));
		// The touch at 50, 400 hits the buy area: 1000 is taken from the score (1000 - 1000 = 0),
		// and the bar is full again.
		Play.Run ("touch 50 400", "frames 3", "release", "frames 2");
		Assert.Equal (full, Stamina (bike));
		Assert.Equal (full, timeAttackGraphics.MAX_HEALTH);
		Assert.Equal (0, Score (bike));
		Assert.Contains ("texture staminabr-Green_BG", Play.Run ("show"));
	}

	[Fact]
	public void EmptyStamina_BelowThousandShowsNotEnoughCashAndKeepsTheBarEmpty () {
		Begin (1, 999);
		for (int i = 0; i < 15; i++)
			Play.Run ("tap kickstyle", "wait 1");
		// 999 is below the 1000 price, so buying shows notEnoughCash and leaves the bar and the
		// score as they were.
		string shown = Play.Run ("touch 50 400", "frames 3", "show");
		Assert.Contains ("texture notEnoughCash", shown);
		Assert.Equal (0, turnLevelcontrols.staminaBarCounter);
		Assert.Equal (999, turnLevelcontrols.score);
	}

	[Theory]
	[InlineData (1, "sceneNewEnv")]
	[InlineData (2, "heavyBikeEnvoirment")]
	public void FifteenHits_LevelCompleteUnlocksKnockoutAndNextLoadsIt (int bike, string knockout) {
		Begin (bike);
		// Each walker placed at 0 0 0 counts one hit without any attack. After 15 hits the score
		// is 1000 + 15 × 50 = 1750, which Next saves as cash while loading the knockout scene
		// given for that bike.
		for (int i = 1; i <= 15; i++)
			Play.Run ("place walkingStraight " + i + " 0 0 0", "frames 2");
		Assert.Equal (15, Turngangster.hitCount);
		string done = Play.Run ("wait 0.5", "show");
		Assert.Contains ("texture youwin", done);
		Assert.Contains ("label \"1750\"", done);
		Assert.Equal ("true", PlayerPrefs.GetString ("KnockOutUnlocked"));
		string next = Play.Run ("tap nextStyle", "frames 2");
		Assert.Contains (knockout, next + Application.loadedLevelName);
		Assert.Equal (1750, PlayerPrefs.GetInt ("cash"));
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void TimeOver_BrakeThenGameOverAndMenuSavesScore (int bike) {
		Begin (bike);
		// One hit brings the score to 1050. 179.8 s later the rider brakes and timeover is set,
		// but the dialog comes only within the following second.
		Play.Run ("place walkingStraight 3 0 0 0", "frames 2");
		Play.Run ("wait 179.8");
		Assert.Contains ("playing brake", Play.Run ("find " + Rider (bike)));
		Assert.True (bike == 2 ? heavyBikeTurnControls.timeover : turnLevelcontrols.timeover);
		Assert.DoesNotContain ("overDialogue", Play.Run ("frames 1", "show"));
		string over = Play.Run ("wait 1", "show");
		Assert.Contains ("texture overDialogue", over);
		Assert.Contains ("texture timeovertexture", over);
		Assert.DoesNotContain ("texture gameovertexture", over);
		Play.Run ("tap menuStyle");
		// The menu button saves the score of 1050 as cash.
		Assert.Equal (1050, PlayerPrefs.GetInt ("cash"));
	}

	[Theory]
	[InlineData (1, "Building 1", "biker_fat-01", "fatguyRagdoll(Clone)")]
	[InlineData (2, "CrashBarrier 1", "biker-v3", "tallguyRagdoll(Clone)")]
	public void RidingIntoABuilding_KillsTheRiderAndTheCameraFollowsTheRagdoll (int bike, string wall, string mesh, string ragdoll) {
		Begin (bike);
		// Placing the wall on the rider kills him: his mesh is hidden, and the camera follows the
		// ragdoll clone's Bip01 at half time scale.
		Play.Run ("place " + wall + " 0 0 0", "frames 2");
		Assert.True (Dead (bike));
		Assert.Contains ("playing death", Play.Run ("find " + Rider (bike)));
		Assert.False (GameObject.Find (Rider (bike)).transform.FindChild (mesh).gameObject.activeSelf);
		Transform target = GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().target;
		Assert.Equal ("Bip01", target.name);
		Assert.Equal (ragdoll, target.parent.name);
		Assert.Equal (0.5f, Time.timeScale);
		string hidden = Play.Run ("show");
		Assert.DoesNotContain ("pauseStyle", hidden);
		// The game-over dialog appears between 5 and 6.5 s of waiting. Retry restarts the
		// countdown, so 141 frames bring back the HUD and the rider's mesh.
		Assert.DoesNotContain ("overDialogue", Play.Run ("wait 5", "show"));
		string over = Play.Run ("wait 1.5", "show");
		Assert.Contains ("texture gameovertexture", over);
		Assert.Contains ("button menuStyle", over);
		Assert.Contains ("button retryStyle", over);
		string retried = Play.Run ("tap retryStyle", "frames 141", "show");
		Assert.False (Dead (bike));
		Assert.Contains ("button pauseStyle", retried);
		Assert.True (GameObject.Find (Rider (bike)).transform.FindChild (mesh).gameObject.activeSelf);
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void GangsterAttack_KillsTheRider (int bike) {
		// a walker in front swings his axe (its front trigger on the bike), then meets the bike
		Begin (bike);
		// At z 6 the walker starts his axe swing without harm; moved to z 1.2 he meets the bike
		// and the rider dies, with the camera moved to Bip01.
		Play.Run ("place walkingStraight 4 0 0 6", "frames 3");
		Assert.Contains ("playing axe_attack", Play.Run ("find walkingStraight 4"));
		Assert.False (Dead (bike));
		Play.Run ("place walkingStraight 4 0 0 1.2", "frames 2");
		Assert.True (Dead (bike));
		Assert.Equal ("Bip01", GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().target.name);
		// a gangster's bike kills on contact
		Begin (bike);
		Play.Run ("place gangster 1 0 0 1.5", "frames 2");
		Assert.True (Dead (bike));
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void BikeGangsterSwing_KillsTheRiderItReaches (int bike) {
		// in front of the bike he punches, then his body meets the rider's hand
		Begin (bike);
		Play.Run ("place gangster 1 0 0 6", "frames 3");
		Assert.Contains ("playing attack_hand", Play.Run ("find gangster 1"));
		Play.Run ("place gangster 1 -1.2 0 0", "frames 2");
		Assert.True (Dead (bike));
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void Pause_ButtonOrBackKey_ResumeNewGameMenu (int bike) {
		Begin (bike);
		string paused = Play.Run ("tap pauseStyle", "frames 1", "show");
		Assert.Equal ("Pause", timeAttackGraphics.gameMode);
		Assert.Equal (0f, Time.timeScale);
		Assert.Contains ("texture pauseDialogue", paused);
		Assert.Contains ("button resumeStyle", paused);
		Assert.Contains ("button newGameStyle", paused);
		Assert.Contains ("button menuStyle", paused);
		Play.Run ("tap resumeStyle", "frames 1");
		Assert.Equal ("Idle", timeAttackGraphics.gameMode);
		Assert.Equal (1f, Time.timeScale);
		Play.Run ("key Escape", "frames 1");
		Assert.Equal ("Pause", timeAttackGraphics.gameMode);
		Play.Run ("key Escape", "frames 1");
		Assert.Equal ("Idle", timeAttackGraphics.gameMode);
		// One hit makes 1050, and new game saves it as cash and reloads the scene, whose score
		// starts from that cash. A further hit gives 1100, which is saved when the menu button
		// goes back to the showroom.
		Play.Run ("place walkingStraight 5 0 0 0", "frames 2", "key Escape", "frames 1", "tap newGameStyle", "frames 1");
		Assert.Equal (1050, PlayerPrefs.GetInt ("cash"));
		string again = Play.Run ("frames 3", "show");
		Assert.Equal ("heavybikeGame 1", Application.loadedLevelName);
		Assert.Contains ("texture three", again);
		Assert.Contains ("label \"1050\"", Play.Run ("frames 140", "show"));
		Play.Run ("place walkingStraight 6 0 0 0", "frames 2", "tap pauseStyle", "frames 1", "tap menuStyle");
		Assert.Equal (1100, PlayerPrefs.GetInt ("cash"));
		Assert.Equal ("bikeSelectLevel 2", Application.loadedLevelName);
	}

	// The fat bikes' stamina
	[Theory]
	[InlineData (3, 21)]
	[InlineData (5, 20)]
	[InlineData (6, 18)]
	[InlineData (7, 18)]
	[InlineData (8, 27)]
	public void FatBikes_FullBarPerBike (int bike, int stamina) {
		// Bikes other than 2 ride the fat rider, so the full bar is read from turnLevelcontrols,
		// and its size depends on the bike.
		Begin (bike);
		Assert.Equal (stamina, turnLevelcontrols.staminaBarCounter);
		Assert.Equal (stamina, timeAttackGraphics.MAX_HEALTH);
	}

	// The leg counts only during the attack second
	[Fact]
	public void GangsterOnTheLeg_WithoutAnAttack_IsNotKnockedDown () {
		Begin (1);
		Play.Run ("place walkingStraight 2 2 0 0", "frames 2");
		// After the attack second is over, the walker is taken away and put back, so a fresh
		// contact with the leg starts outside the attack; he stays, with no hit and no score.
		Play.Run ("tap kickstyle", "wait 1.2", "place walkingStraight 2 40 0 20", "frames 2", "place walkingStraight 2 2 0 0", "frames 2");
		Assert.Contains ("walkingStraight 2 at", Play.Run ("find walkingStraight 2"));
		Assert.Equal (0, Turngangster.hitCount);
		Assert.Equal (1000, turnLevelcontrols.score);
	}

	// The brake zone reverses while held, also while another finger taps an attack
	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void BrakeZone_ReversesWhileHeld (int bike) {
		Begin (bike);
		// A touch held at the middle of the screen keeps the bike reversing with the backlight on.
		// A punch tapped meanwhile leaves the reverse on, and only the release ends it.
		Play.Run ("touch 640 360", "frames 15");
		heavyBikeTurns turns = GameObject.Find ("bikeParent").GetComponent<heavyBikeTurns> ();
		Assert.True (turns.reverse);
		Assert.Contains ("playing reverse", Play.Run ("find " + Rider (bike)));
		Assert.Contains (" active", Play.Run ("find backlight"));
		Play.Run ("tap punchstyle");
		Assert.True (turns.reverse);
		Assert.True (Attacking (bike));
		Play.Run ("wait 1.1", "release", "frames 3");
		Assert.False (turns.reverse);
		Assert.Contains ("inactive", Play.Run ("find backlight"));
	}

	// A fence ahead brakes the rider once (one brake sound); once the ray has lost it, the next
	// fence ahead brakes him again
	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void FenceAhead_BrakesOnceAndAgainAtTheNextFence (int bike) {
		Begin (bike);
		// A fence 50 ahead sets frontFence and gives exactly one brake sound. Moving it aside to x
		// 200 clears the flag, and the fence put back ahead brakes again, once.
		Play.Run ("place ChainLinkFence 1 0 0 50", "frames 1");
		Assert.True (heavyBikeTurns.frontFence);
		Assert.Single (Regex.Matches (Play.Run ("wait 0.5", "show"), "sound brakeSound"));
		Play.Run ("wait 1", "place ChainLinkFence 1 200 0 50", "frames 1");
		Assert.False (heavyBikeTurns.frontFence);
		Play.Run ("place ChainLinkFence 1 0 0 50", "frames 1", "show");
		Assert.Single (Regex.Matches (Play.Run ("wait 0.5", "show"), "sound brakeSound"));
	}

	// A second obstacle after death spawns no second ragdoll
	[Fact]
	public void SecondContactAfterDeath_DiesOnlyOnce () {
		Begin (1);
		// The first crash fixes the camera's target on the first ragdoll; a second obstacle leaves
		// that target unchanged and prints no death.
		Play.Run ("place Building 1 0 0 0", "frames 2", "show");
		Transform first = GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().target;
		string again = Play.Run ("place CrashBarrier 1 0 0 0", "frames 2", "show");
		Assert.Same (first, GameObject.Find ("Main Camera").GetComponent<MotorCamera> ().target);
		Assert.DoesNotContain ("death", again);
	}
}
