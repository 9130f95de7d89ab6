// The menus: the showroom "bikeSelectLevel 2", its mode list, and "mainMenu3",
// played through the host as a player would.
using System;
using UnityEngine;
using Xunit;

public class MenuTests {
	// A fresh start of the game in the showroom: the statics a phone would start with, then the scene.
	static void Showroom (params string[] prefs) {
		// Static fields keep their values between tests in one process, so each start sets them
		// again: bikeCount 1 puts the showroom on the first bike, and backToMode false opens the
		// bike list rather than the mode list.
		bikeSelection.bikeCount = 1;
		bikeSelection.backToMode = false;
		// The test requires Host.Start to print nothing, and the two frames let the scene's
		// start-up code run before any tap or read.
		Assert.Equal ("", Play.Start ("bikeSelectLevel 2", prefs));
		Play.Run ("frames 2");
	}

	/// <summary>
	/// The closing quote makes a match whole, so Label("$ 5000") does not match a shown "$ 50000".
	/// </summary>
	static string Label (string text) {
		return "label \"" + text + "\"";
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so this reports whether the named panel is
	/// shown, not whether it exists.
	/// </summary>
	static bool Active (string name) {
		return GameObject.Find (name) != null;
	}

	[Fact]
	public void BrowseShowsEachBikesPriceAndTheCash () {
		// Prefs are "name=i:number" or "name=s:text"; show 1 skips the first-run guide that
		// FirstRunGuidesToBike2AndEndless gets with no prefs.
		Showroom ("show=i:1", "cash=i:2500");
		string s = Play.Run ("show");
		Assert.Contains (Label ("Free "), s);
		Assert.Contains (Label ("$ 2500"), s);
		Assert.DoesNotContain ("button backBtn", s);
		// These are bikes 2 to 10 in order, one per nextBtn tap, so the first two bikes are both
		// free.
		string[] prices = { "Free ", "$ 5000", "$ 8000", "$ 13000", "$ 18000", "$ 23000", "$ 28000", "$ 33000", "$ 40000" };
		foreach (string p in prices) {
			s = Play.Run ("tap nextBtn", "frames 1", "show");
			Assert.Contains (Label (p), s);
		}
		// One start plus nine taps gives 1 + 9 = 10, the last bike, which has no next button.
		Assert.Equal (10, bikeSelection.bikeCount);
		Assert.DoesNotContain ("button nextBtn", s);
		// Back steps to bike 9 and its $ 33000 price, while the cash label stays at 2500.
		s = Play.Run ("tap backBtn", "frames 1", "show");
		Assert.Contains (Label ("$ 33000"), s);
		Assert.Contains (Label ("$ 2500"), s);
	}

	[Fact]
	public void BuyUnlocksTheBikeShownAndTakesThePrice () {
		Showroom ("show=i:1", "cash=i:6000");
		// Two taps reach bike 3, priced $ 5000. With 6000 cash it offers buy, and since it is not
		// owned it offers no play.
		string s = Play.Run ("tap nextBtn", "tap nextBtn", "wait 4", "show");
		Assert.Contains ("button buy", s);
		Assert.DoesNotContain ("button play", s);
		s = Play.Run ("tap buy", "frames 1", "show");
		// Buying stores "true" under "bike" plus the shown bike's number and takes 6000 - 5000 =
		// 1000 from cash, which the label shows at once.
		Assert.Equal ("true", PlayerPrefs.GetString ("bike3"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("cash"));
		Assert.Contains ("button play", s);
		Assert.Contains (Label ("$ 1000"), s);
		// Bike 4 costs 8000: no buy button, and it stays locked.
		s = Play.Run ("tap nextBtn", "wait 4", "show");
		Assert.DoesNotContain ("button buy", s);
		Assert.DoesNotContain ("button play", s);
		Assert.Equal ("", PlayerPrefs.GetString ("bike4"));
	}

	[Fact]
	public void PlaySavesTheSkinsAndOpensTheModeList () {
		Showroom ("show=i:1", "cash=i:1000");
		// Play writes the shown bike's skin names into bikerMesh and bikeMesh and swaps the bike
		// panel for the mode list.
		Play.Run ("tap play", "frames 1");
		Assert.Equal ("biker_fat_t01", PlayerPrefs.GetString ("bikerMesh"));
		Assert.Equal ("bike_body_t01", PlayerPrefs.GetString ("bikeMesh"));
		Assert.True (Active ("levelSelection"));
		Assert.False (Active ("bikeSelectionMode"));
	}

	[Fact]
	public void ModeListLoadsUnlockedModesOnly () {
		Showroom ("show=i:1", "cash=i:1000");
		// Item 1 is the time attack: while timeAttackUnlocked is unset, it keeps the texture named
		// here, shows no progress bar and loads nothing.
		string s = Play.Run ("tap play", "frames 1", "tap Item 1", "frames 1", "show");
		Assert.Equal ("Time-Attack2_L", GameObject.Find ("timeAttack").GetComponent<UITexture> ().mainTexture.name);
		Assert.DoesNotContain ("Progress", s);
		Assert.DoesNotContain ("heavybikeGame 1", s);
		// Both the Escape key and the list's back button return to the bike panel.
		Play.Run ("key Escape", "frames 1");
		Assert.True (Active ("bikeSelectionMode"));
		Assert.False (Active ("levelSelection"));
		Play.Run ("tap play", "frames 1", "tap back", "frames 1");
		Assert.True (Active ("bikeSelectionMode"));
		Assert.False (Active ("levelSelection"));

		// Unlocked: the time attack loads, with the loading bar.
		Showroom ("show=i:1", "cash=i:1000", "timeAttackUnlocked=s:true");
		s = Play.Run ("tap play", "frames 1", "tap Item 1", "show");
		Assert.Contains ("texture emptyProgressBar", s);
		Assert.Contains ("texture fullProgressBar", s);
		// The load may appear in the printed output or as the loaded level, so both are searched.
		s += Play.Run ("frames 20");
		Assert.Contains ("heavybikeGame 1", s + Application.loadedLevelName);

		// On a tall bike (2), Item 0 leads to the tall rider's time trial.
		Showroom ("show=i:1", "cash=i:1000");
		// One tap reaches bike 2, whose Item 0 stores levels 1 before loading a heavybikeGame
		// scene.
		s = Play.Run ("tap nextBtn", "frames 1", "tap play", "frames 1", "tap Item 0", "frames 20");
		Assert.Equal (1, PlayerPrefs.GetInt ("levels"));
		Assert.Contains ("heavybikeGame", s + Application.loadedLevelName);
	}

	[Fact]
	public void FirstRunGuidesToBike2AndEndless () {
		// With no prefs this is a first run: cash starts at 1000, a hand points, and Play stays
		// disabled until the player moves to bike 2.
		Showroom ();
		Assert.Equal (1000, PlayerPrefs.GetInt ("cash"));
		string s = Play.Run ("show");
		Assert.Contains ("texture hand", s);
		Assert.Contains ("button play (disabled)", s);
		s = Play.Run ("tap nextBtn", "frames 1", "show");
		Assert.Contains ("button play", s);
		Assert.DoesNotContain ("button play (disabled)", s);
		// Items 1, 0 and 2 load nothing and back is disabled; only Item 3 loads, and it stores
		// levels 0.
		s = Play.Run ("tap play", "frames 1", "tap Item 1", "tap Item 0", "tap Item 2", "frames 1", "show");
		Assert.Contains ("button back (disabled)", s);
		Assert.DoesNotContain ("Progress", s);
		s = Play.Run ("tap Item 3", "frames 20");
		Assert.Equal (0, PlayerPrefs.GetInt ("levels"));
		Assert.Contains ("heavybikeGame", s + Application.loadedLevelName);

		// Back from the tutorial ride (it saves show 2 and sets backToMode): the list, all locked.
		bikeSelection.bikeCount = 2;
		bikeSelection.backToMode = true;
		Assert.Equal ("", Play.Start ("bikeSelectLevel 2", "show=i:2", "cash=i:1000"));
		s = Play.Run ("frames 2", "tap Item 0", "tap Item 1", "tap Item 2", "tap Item 3", "frames 1", "show");
		Assert.True (Active ("levelSelection"));
		Assert.False (Active ("bikeSelectionMode"));
		Assert.Contains ("texture whiteHand", s);
		Assert.DoesNotContain ("Progress", s);
		Play.Run ("tap back", "frames 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("show"));
		Assert.True (Active ("bikeSelectionMode"));
	}

	[Fact]
	public void BundlePurchaseOnlyByTheBillingEvent () {
		// Not bought: the list and the time attack's HUD make their ad calls.
		Showroom ("show=i:1", "cash=i:1000", "timeAttackUnlocked=s:true");
		// Without bundlePurchase, both the mode list and the time attack print their ad events.
		string s = Play.Run ("tap play", "frames 1", "show", "tap Item 1", "frames 10", "show");
		Assert.Equal ("heavybikeGame 1", Application.loadedLevelName);
		Assert.Contains ("event ads HideAdmobInterstitial", s);
		Assert.Contains ("event ads HideBanner", s);

		Showroom ("show=i:1", "cash=i:1000", "timeAttackUnlocked=s:true");
		// Bike 3 costs 5000, more than the 1000 cash, so it offers no play.
		s = Play.Run ("tap nextBtn", "tap nextBtn", "wait 5", "show");
		Assert.DoesNotContain ("button play", s);
		Assert.Equal ("", PlayerPrefs.GetString ("bundlePurchase"));

		// The billing event is raised with no purchase in the showroom, and it alone sets
		// bundlePurchase and every bike from 3 to 10.
		INABSListener.Raise ("d", "s");
		Assert.Equal ("true", PlayerPrefs.GetString ("bundlePurchase"));
		for (int i = 3; i <= 10; i++)
			Assert.Equal ("true", PlayerPrefs.GetString ("bike" + i));
		s = Play.Run ("frames 1", "show");
		Assert.Contains ("button play", s);
		Assert.Contains (Label ("$ 1000"), s);
		s = Play.Run ("tap play", "frames 1", "tap Item 1", "frames 10", "show");
		Assert.Equal ("heavybikeGame 1", Application.loadedLevelName);
		// Once bundlePurchase is set, the same path prints no ad event.
		Assert.DoesNotContain ("event ads", s);
	}

	[Fact]
	public void MainMenuLapsChangeTheRiderSkin () {
		Showroom ("show=i:1", "cash=i:1000");
		Play.Run ("tap back", "frames 1");
		Assert.Equal ("mainMenu3", Application.loadedLevelName);
		Play.Run ("frames 10");
		Assert.Equal ("race1", GameObject.Find ("showcaseBike1").animation.current);
		Assert.Equal ("race1", GameObject.Find ("showcaseBike2").animation.current);
		Transform bike = GameObject.Find ("menuBike").transform;
		Func<string> skin = () => bike.FindChild ("biker-v3").renderer.material.mainTexture.name;
		float scale = 0;
		// Steps one frame at a time, at most 1000 frames, until menuBike2.count leaves 0, keeping
		// the x scale from the frame before so the flip can be checked.
		for (int n = 0; n < 1000 && menuBike2.count == 0; n++) {
			scale = bike.localScale.x;
			Play.Run ("frames 1");
		}
		Assert.Equal (1, menuBike2.count);
		Assert.Equal ("biker_t01", skin ());
		// At that change the bike is mirrored, so its x scale changes sign.
		Assert.Equal (-scale, bike.localScale.x);
		Play.Run ("wait 2.1");
		Assert.Equal ("stunt", bike.animation.current);
		// Each later skin change must follow this order, with up to 2000 frames allowed for each;
		// after the three changes the counter is back at 0.
		foreach (string next in new[] { "biker_t06", "biker_t04", "biker_t09" }) {
			string was = skin ();
			for (int n = 0; n < 2000 && skin () == was; n++)
				Play.Run ("frames 1");
			Assert.Equal (next, skin ());
		}
		Assert.Equal (0, menuBike2.count);
	}
}
