// Scene "heavybikeGame 1" (time attack, both riders): the objects the scripts find or are wired to.
// The bike stands at the origin facing +z; gangsters, buildings and barriers wait aside until the
// host's place command brings them to it (the stand-in has no wheel physics).
using UnityEngine;

public static partial class Scenes {
	static void heavybikeGame_1 () {
		// bikeParent: the bike, held still until the countdown frees it (handleArrow.cs:85)
		GameObject bike = Obj ("bikeParent");
		Rigidbody body = bike.AddComponent<Rigidbody> ();
		body.constraints = RigidbodyConstraints.FreezeAll;
		bike.AddComponent<AudioSource> ();
		Box (bike, 1, 1, 2);
		GameObject backlight = Obj ("backlight", bike.transform, 0, 0.5f, -1);
		GameObject shadow = Obj ("shadow", bike.transform);
		GameObject raceSound = TaSound ("raceSound", bike.transform);
		GameObject reverseSound = TaSound ("reverseSound", bike.transform);
		GameObject desertSound = TaSound ("desertSound", bike.transform);

		// riders' ragdolls: "Bip01" becomes the camera's target (turnLevelcontrols, heavyBikeTurnControls)
		GameObject fatRagdoll = Prefab ("fatguyRagdoll");
		Obj ("Bip01", fatRagdoll.transform).AddComponent<Rigidbody> ();
		Mesh ("biker_fat-01", fatRagdoll.transform);
		GameObject tallRagdoll = Prefab ("tallguyRagdoll");
		Obj ("Bip01", tallRagdoll.transform).AddComponent<Rigidbody> ();
		Mesh ("biker-v3", tallRagdoll.transform);

		// the fat rider (bikes 1, 3, 5, 6, 7, 8)
		GameObject fat = Obj ("playerFatguy", bike.transform);
		fat.tag = "Player";
		fat.AddComponent<AudioSource> ().clip = new AudioClip { name = "bikeEngine" };
		turnLevelcontrols fc = fat.AddComponent<turnLevelcontrols> ();
		fc.player = fat.transform;
		fc.race = Clip (fat, "race");
		fc.idle = Clip (fat, "idle");
		fc.reverse = Clip (fat, "reverse");
		fc.brake = Clip (fat, "brake");
		fc.kick = Clip (fat, "kick");
		fc.punch = Clip (fat, "punch");
		fc.death = Clip (fat, "death");
		Mesh ("biker_fat-01", fat.transform);
		Mesh ("bike_body", fat.transform);
		fc.hand = TaAttackBox ("hand", fat.transform, -1.2f, 1);
		fc.leg = TaAttackBox ("leg", fat.transform, 1.2f, 0.5f);
		fc.ragdollprefab = fatRagdoll.transform;
		fc.backlight = backlight;
		fc.shadow = shadow.transform;
		fc.raceSound = raceSound;
		fc.reverseSound = reverseSound;
		fc.desertSound = desertSound;

		// the tall rider (bikes 2, 4, 9, 10)
		GameObject tall = Obj ("Player", bike.transform);
		tall.tag = "Player";
		tall.AddComponent<AudioSource> ().clip = new AudioClip { name = "bikeEngine" };
		Clip (tall, "race");
		heavyBikeTurnControls tc = tall.AddComponent<heavyBikeTurnControls> ();
		tc.player = tall.transform;
		tc.race = Clip (tall, "time attack race");
		tc.idle = Clip (tall, "idle");
		tc.reverse = Clip (tall, "reverse");
		tc.brake = Clip (tall, "brake");
		tc.kick = Clip (tall, "kick");
		tc.punch = Clip (tall, "punch");
		tc.death = Clip (tall, "death");
		Mesh ("biker-v3", tall.transform);
		Mesh ("bike_crb", tall.transform);
		tc.hand = TaAttackBox ("hand", tall.transform, -1.2f, 1);
		tc.leg = TaAttackBox ("leg", tall.transform, 1.2f, 0.5f);
		tc.ragdollprefab = tallRagdoll.transform;
		tc.backlight = backlight;
		tc.shadow = shadow.transform;
		tc.raceSound = raceSound;
		tc.reverseSound = reverseSound;
		tc.desertSound = desertSound;
		tc.timefinish = Obj ("timefinish", null, 0, 0, 1000).transform;

		heavyBikeTurns turns = bike.AddComponent<heavyBikeTurns> ();
		turns.wheel_F = Obj ("wheel_F", bike.transform, 0, 0, 0.7f).AddComponent<WheelCollider> ();
		turns.wheel_r = Obj ("wheel_r", bike.transform, 0, 0, -0.7f).AddComponent<WheelCollider> ();
		turns.COM = Obj ("COM", bike.transform, 0, 0.3f, 0).transform;
		turns.fatguy = fat;
		turns.tallguy = tall;
		turns.player = fat;
		global_var gv = bike.AddComponent<global_var> ();
		gv.eventPoint = Obj ("eventPoint", bike.transform, 0, 0.5f, 1.5f).transform;
		gv.dustPosition = Obj ("dustPosition", bike.transform, 0, 0.2f, -1.5f).transform;
		gv.dustParticle = Obj ("dustParticle", bike.transform, -0.5f, 0, -1.5f).transform;
		gv.dustParticleRight = Obj ("dustParticleRight", bike.transform, 0.5f, 0, -1.5f).transform;
		handleArrow arrow = bike.AddComponent<handleArrow> ();
		arrow.goTextures = new Texture[] { TaArt ("three"), TaArt ("two"), TaArt ("one"), TaArt ("go") };

		// HUD and camera
		GameObject graphics = Obj ("graphics");
		graphics.AddComponent<AudioSource> ();
		timeAttackGraphics hud = graphics.AddComponent<timeAttackGraphics> ();
		hud.clockFG = new Texture2D (128, 16) { name = "clockFG" };
		hud.fatguy = fat.transform;
		hud.tallguy = tall.transform;
		hud.player = fat.transform;
		GameObject cam = Obj ("Main Camera", null, 0, 3, -5);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		MotorCamera motor = cam.AddComponent<MotorCamera> ();
		motor.target = bike.transform;
		motor.player = bike.transform;

		// gangsters: knocked down into a ragdoll (gangster_hide removes it after 2 s) with a "+50" popup
		GameObject popup = Prefab ("scorePopup");
		popup.AddComponent<TextMesh> ();
		GameObject gangRagdoll = Prefab ("gangsterRagdoll");
		Obj ("Bip01", gangRagdoll.transform).AddComponent<Rigidbody> ();
		Mesh ("biker_fat-01", gangRagdoll.transform);
		Mesh ("biker_fat-022", gangRagdoll.transform);
		gangRagdoll.AddComponent<gangster_hide> ();

		// walkers, turned to face the bike's way in: an axe swing (axe_attack) that meets the bike kills
		for (int i = 1; i <= 15; i++) {
			GameObject g = Obj ("walkingStraight " + i, null, 40, 0, 10 * i);
			g.transform.eulerAngles = new Vector3 (0, 180, 0);
			g.AddComponent<CapsuleCollider> ();
			g.AddComponent<Rigidbody> ();
			Turngangster t = g.AddComponent<Turngangster> ();
			t.itself = g.transform;
			t.ragdollprefab = gangRagdoll.transform;
			t.scorePopup = popup.transform;
			t.walk = Clip (g, "walk");
			t.axeAttack = Clip (g, "axe_attack");
			t.axe_start = Clip (g, "axe_start");
			t.punch = Clip (g, "punch");
			t.kick = Clip (g, "kick");
			t.idle = Clip (g, "idle");
			g.AddComponent<triggerColliders> ();
			Mesh ("biker_fat-01", g.transform);
			Box (Obj ("frontTrigger", g.transform, 0, 0, 3), 2, 2, 6, true).gameObject.AddComponent<triggerColliders> ();
			Box (Obj ("backTrigger", g.transform, 0, 0, -2), 2, 2, 2, true).gameObject.AddComponent<triggerColliders> ();
		}

		// a gangster on a bike: its "gangsterBike" kills on contact and sits low enough that only the
		// bike's own box, not the rider's hand or leg, reaches it; his body, above it, kills while he
		// punches or kicks (attack_hand, attack_kick)
		GameObject gb = Obj ("gangster 1", null, -40, 0, 50);
		gb.transform.eulerAngles = new Vector3 (0, 180, 0);
		gb.AddComponent<CapsuleCollider> ().center = new Vector3 (0, 1, 0);
		gb.AddComponent<Rigidbody> ();
		Animation gba = gb.AddComponent<Animation> ();
		gangsterBikeTurns gt = gb.AddComponent<gangsterBikeTurns> ();
		gt.itself = gb.transform;
		gt.ragdollprefab = gangRagdoll.transform;
		gt.scorePopup = popup.transform;
		gt.punch = Clip (gba.gameObject, "attack_hand");
		gt.kick = Clip (gba.gameObject, "attack_kick");
		gt.idle = Clip (gba.gameObject, "idle");
		gb.AddComponent<triggerColliders> ();
		Mesh ("biker_fat-01", gb.transform);
		Box (Obj ("gangsterBike", gb.transform, 0, -0.6f, 0.5f), 1, 1, 2).gameObject.AddComponent<triggerColliders> ();

		// what the bike must not ride into (heavyBiketurns.cs:306-309)
		Box (Obj ("Building 1", null, -60, 0, 100), 4, 4, 4);
		Box (Obj ("CrashBarrier 1", null, 60, 0, 100), 4, 1, 1);
		// a fence, aside: brought ahead of the bike it makes the rider brake (global_var)
		Box (Obj ("ChainLinkFence 1", null, -100, 0, 50), 10, 4, 1);
	}

	static Texture TaArt (string name) {
		return new Texture2D (64, 64) { name = name };
	}

	static GameObject TaSound (string name, Transform parent) {
		GameObject go = Obj (name, parent);
		go.AddComponent<AudioSource> ();
		return go;
	}

	// a rider's hand or leg: the "PlayerAttack" box gangsters test while the rider attacks
	static Transform TaAttackBox (string name, Transform rider, float x, float y) {
		GameObject go = Obj (name, rider, x, y, 0);
		go.tag = "PlayerAttack";
		go.AddComponent<Rigidbody> ();
		Box (go);
		return go.transform;
	}
}
