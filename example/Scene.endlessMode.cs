using System;
using UnityEngine;

// "endlessMode": endless run (levels 0) and time trial (levels 1) with the fat rider, bikes 1, 3, 5-8.
// The endless... methods build the pieces "heavybikeGame" shares (rider rig, HUD, camera, countdown,
// track, traffic and gangsters, rivals, ragdoll); what differs comes in as parameters.
public static partial class Scenes {
	static void endlessMode () {
		GameObject bike = Obj ("fatBike");
		bike.transform.position = new Vector3 (3f, 0f, -1012f);
		GameObject rider = endlessRider (bike.transform, "Fatguy-on-harley_animated-FBX 1", "biker_fat-01",
			typeof (endlessmodeControl), typeof (scoreOnAttack));
		rider.AddComponent<turn> ().player = rider.transform;
		playerTranslate move = bike.AddComponent<playerTranslate> ();
		move.player = bike.transform;
		move.childplayer = rider.transform;

		endlessGraphics (rider.transform);
		MotorCamera cam = endlessCamera (rider.transform);
		endlessCountdown ();
		endlessTraffic (rider.transform, cam.GetComponent<Camera> ());
		endlessRivals (rider.transform);
	}

	// Sets a field the rider classes of both scenes share by name (race, punch, player...).
	static void endlessSet (Component c, string field, object value) {
		c.GetType ().GetField (field).SetValue (c, value);
	}

	// A floating "+100" / "CheckPoint n Cleared!" text template.
	static Transform endlessPopup () {
		GameObject popup = Prefab ("scorePopup");
		popup.AddComponent<TextMesh> ();
		return popup.transform;
	}

	// The rider as child 0 of root: tag "Player", layer 9, world yaw 180, box, rigidbody, clips,
	// mesh child, "PlayerAttack" hand and leg boxes, the controller and scorer classes given (fields
	// wired by name), trackEndless with its track pieces, opponentMovement.
	static GameObject endlessRider (Transform root, string name, string mesh, Type control, Type scorer) {
		GameObject rider = Obj (name, root);
		rider.transform.localPosition = Vector3.zero;
		rider.transform.rotation = Quaternion.Euler (0f, 180f, 0f);
		rider.tag = "Player";
		rider.layer = 9;
		BoxCollider body = Box (rider, 1f, 2f, 2f);
		body.center = new Vector3 (0f, 1f, 0f);
		rider.AddComponent<Rigidbody> ();
		rider.AddComponent<AudioSource> ();

		AnimationClip race = Clip (rider, "race");
		AnimationClip punch = Clip (rider, "punch");
		AnimationClip kick = Clip (rider, "kick");
		AnimationClip survive = Clip (rider, "survive", 2f);
		AnimationClip death = Clip (rider, "death", 2f);
		AnimationClip brake = Clip (rider, "brake");
		AnimationClip stunt = Clip (rider, "stunt", 2f);

		Mesh (mesh, rider.transform);
		// The hand and leg boxes span the body's box, so a contact reaches all three at once.
		foreach (string limb in new[] { "hand", "leg" }) {
			GameObject box = Obj (limb, rider.transform);
			box.tag = "PlayerAttack";
			Box (box, 1f, 2f, 2f).center = new Vector3 (0f, 1f, 0f);
		}

		Component ctl = rider.AddComponent (control);
		endlessSet (ctl, "race", race);
		endlessSet (ctl, "punch", punch);
		endlessSet (ctl, "kick", kick);
		endlessSet (ctl, "survive", survive);
		endlessSet (ctl, "death", death);
		endlessSet (ctl, "ragdollprefab", endlessRagdoll ("ragdoll", mesh));

		trackEndless track = rider.AddComponent<trackEndless> ();
		track.player = rider.transform;
		track.brake = brake;
		track.stunt = stunt;
		endlessTrack (track);

		Component sc = rider.AddComponent (scorer);
		endlessSet (sc, "player", rider.transform);
		endlessSet (sc, "punch", punch);
		endlessSet (sc, "kick", kick);
		endlessSet (sc, "scorePopup", endlessPopup ());

		rider.AddComponent<opponentMovement> ();
		return rider;
	}

	// A ragdoll template: "Bip01" with a rigidbody (the camera's target after a death) and the meshes.
	static Transform endlessRagdoll (string name, params string[] meshes) {
		GameObject doll = Prefab (name);
		GameObject bip = Obj ("Bip01", doll.transform);
		bip.transform.localPosition = Vector3.zero;
		bip.AddComponent<Rigidbody> ();
		foreach (string mesh in meshes) Mesh (mesh, doll.transform);
		return doll.transform;
	}

	// Road segments trackEndless moves ahead (Track[0..2], FirstTrack; Track[4] is cloned), the
	// marker template and the checkpoint popup.
	static void endlessTrack (trackEndless track) {
		for (int i = 0; i < 5; i++) {
			GameObject piece = i == 4 ? Prefab ("Track4") : Obj ("Track" + i);
			piece.AddComponent<MeshRenderer> ();
			track.Track[i] = piece;
		}
		track.Track[0].transform.position = new Vector3 (2.46643f, 0f, 35.25512f);
		track.FirstTrack = Obj ("FirstTrack");
		track.FirstTrack.transform.position = new Vector3 (2.46643f, 0f, -1025.5f);
		track.FirstTrack.AddComponent<MeshRenderer> ();

		GameObject line = Prefab ("TimeFinishLine");
		line.AddComponent<MeshRenderer> ();
		Box (line, 2f, 20f, 20f, true);
		track.TimeFinishLine = line;
		track.scorePopup = endlessPopup ();
	}

	// "graphics": the endless HUD (endlessmodeGraphics) with its AudioSource.
	static endlessmodeGraphics endlessGraphics (Transform rider) {
		GameObject hud = Obj ("graphics");
		hud.AddComponent<AudioSource> ();
		endlessmodeGraphics g = hud.AddComponent<endlessmodeGraphics> ();
		g.player = rider;
		return g;
	}

	// "Main Camera" following the rider from behind.
	static MotorCamera endlessCamera (Transform rider) {
		GameObject camObj = Obj ("Main Camera");
		camObj.tag = "MainCamera";
		camObj.transform.position = rider.position + new Vector3 (0f, 3f, -5f);
		Camera cam = camObj.AddComponent<Camera> ();
		cam.farClipPlane = 1000f;
		MotorCamera mc = camObj.AddComponent<MotorCamera> ();
		mc.target = rider;
		mc.player = rider;
		return mc;
	}

	// The countdown (handleArrow) with its four textures and sound.
	static handleArrow endlessCountdown () {
		GameObject go = Obj ("countdown");
		go.AddComponent<AudioSource> ();
		handleArrow arrow = go.AddComponent<handleArrow> ();
		string[] names = { "three", "two", "one", "go" };
		for (int i = 0; i < 4; i++) arrow.goTextures[i] = new Texture2D (64, 64) { name = names[i] };
		return arrow;
	}

	// TrafficManager with its 13 templates by checkpoint: 0-3 (start), 5-8 (checkpoint 1, cars drive
	// on), 10-11 walkers, 12 a bike gangster; 4 and 9 are never picked.
	static TrafficManager endlessTraffic (Transform rider, Camera cam) {
		GameObject go = Obj ("TrafficManager");
		TrafficManager tm = go.AddComponent<TrafficManager> ();
		tm.Player = rider;
		tm.mainCamera = cam;
		tm.xAxisLanes = new float[] { 0.8f, 2.2f, 3.6f, 5f };
		tm.yAxis = 1.2f;
		tm.gangster = new Texture[4];
		tm.gangsterBike = new Texture[4];
		for (int i = 0; i < 4; i++) {
			tm.gangster[i] = new Texture2D (64, 64) { name = "gangster" + i };
			tm.gangsterBike[i] = new Texture2D (64, 64) { name = "gangsterBike" + i };
		}
		Transform popup = endlessPopup ();
		Transform doll = endlessRagdoll ("gangsterRagdoll", "biker_fat-01", "biker_fat-022");
		tm.bike = new GameObject[] {
			endlessCar ("Car"), endlessBarrel ("barrel"), endlessWalker ("walkingStraight", doll, popup),
			endlessGangsterBike ("gangster", doll, popup), endlessCar ("Car"),
			endlessCar ("CarBlue"), endlessCar ("CarRed"), endlessBarrel ("barrels"), endlessCar ("CarTaxi"),
			endlessBarrel ("barrel"),
			endlessWalker ("walkingStraight", doll, popup), endlessWalker ("walkingStraight1", doll, popup),
			endlessGangsterBike ("gangster", doll, popup),
		};
		return tm;
	}

	static GameObject endlessCar (string name) {
		GameObject car = Prefab (name);
		Box (car, 4f, 1.5f, 2f);
		car.AddComponent<MeshRenderer> ();
		car.AddComponent<carmove> ();
		return car;
	}

	static GameObject endlessBarrel (string name) {
		GameObject barrel = Prefab (name);
		Box (barrel, 1f, 1.5f, 1f);
		barrel.AddComponent<MeshRenderer> ();
		return barrel;
	}

	// A gangster on foot ("walkingStraight", "walkingStraight1" with mesh "biker_fat-022").
	static GameObject endlessWalker (string name, Transform doll, Transform popup) {
		GameObject walker = Prefab (name);
		walker.AddComponent<CapsuleCollider> ();
		walker.AddComponent<Rigidbody> ();
		Mesh (name.EndsWith ("1") ? "biker_fat-022" : "biker_fat-01", walker.transform);
		endlessGangster (walker, doll, popup);
		return walker;
	}

	// A gangster riding a bike: "walkingStraight/biker_fat-01" and "bike_body".
	static GameObject endlessGangsterBike (string name, Transform doll, Transform popup) {
		GameObject gang = Prefab (name);
		Box (gang, 3f, 2f, 0.8f);
		gang.AddComponent<Rigidbody> ();
		GameObject rider = Obj ("walkingStraight", gang.transform);
		rider.transform.localPosition = Vector3.zero;
		Mesh ("biker_fat-01", rider.transform);
		Mesh ("bike_body", gang.transform);
		endlessGangster (gang, doll, popup);
		return gang;
	}

	static void endlessGangster (GameObject go, Transform doll, Transform popup) {
		gangsterControl gc = go.AddComponent<gangsterControl> ();
		gc.itself = go.transform;
		gc.ragdollprefab = doll;
		gc.scorePopup = popup;
		gc.walk = Clip (go, "walk");
		gc.axeAttack = Clip (go, "axeAttack");
		gc.punch = Clip (go, "punch");
		gc.kick = Clip (go, "kick");
		gc.idle = Clip (go, "idle");
		GameObject axe = Obj ("axe", go.transform);
		axe.AddComponent<Rigidbody> ();
		axe.SetActive (false);
		gc.axe = axe.transform;
		GameObject back = Obj ("shadowBack", go.transform);
		back.SetActive (false);
		gc.shadowBack = back.transform;
		GameObject front = Obj ("shadowFront", go.transform);
		front.SetActive (false);
		gc.shadowFront = front.transform;
	}

	// The two rivals beside the rider: the fat one (rider "opponent", hit box "opponentFatguy" with
	// attackedByOthers) on the left, the tall one ("opponentTallguys" with endlessAttack) on the
	// right; fatguytranslate moves each root, controls holds each crash state.
	static void endlessRivals (Transform rider) {
		Transform left = Obj ("leftTarget").transform;
		left.position = new Vector3 (0.3f, 0f, rider.position.z);
		Transform right = Obj ("rightTarget").transform;
		right.position = new Vector3 (5.5f, 0f, rider.position.z);

		GameObject fat = endlessRival ("fatRival", "opponent", 1.2f, rider);
		GameObject fatBox = Obj ("opponentFatguy", fat.transform.GetChild (1));
		fatBox.transform.localPosition = Vector3.zero;
		attackedByOthers abo = fatBox.AddComponent<attackedByOthers> ();
		endlessRivalHits (abo, fat, fatBox, left, right);

		GameObject tall = endlessRival ("tallRival", "opponentTallguys", 4.8f, rider);
		GameObject tallBox = tall.transform.GetChild (1).gameObject;
		endlessAttack ea = tallBox.AddComponent<endlessAttack> ();
		endlessRivalHits (ea, tall, tallBox, left, right);
	}

	// Root with fatguytranslate; child 0 "shadow" (off), child 1 the rider with controls, child 2
	// the bar over its head.
	static GameObject endlessRival (string name, string riderName, float x, Transform player) {
		GameObject root = Obj (name);
		root.transform.position = new Vector3 (x, 0f, player.position.z);
		GameObject shadow = Obj ("shadow", root.transform);
		shadow.SetActive (false);
		GameObject rival = Obj (riderName, root.transform);
		rival.transform.localPosition = Vector3.zero;
		rival.AddComponent<Animation> ();
		rival.AddComponent<controls> ();
		GameObject bar = Obj ("healthbar", root.transform);
		bar.transform.localPosition = new Vector3 (0f, 4f, 0f);
		bar.AddComponent<MeshRenderer> ();
		fatguytranslate ft = root.AddComponent<fatguytranslate> ();
		ft.itself = root.transform;
		ft.childplayer = rival.transform;
		ft.player = player;
		return root;
	}

	// The rival's clips (race, unstable, survive), attackedByOthers or endlessAttack (same field
	// names) on its hit box, and the screen bar (healthBar) that follows it.
	static void endlessRivalHits (Component hits, GameObject root, GameObject hitBox, Transform left, Transform right) {
		Transform rival = root.transform.GetChild (1);
		controls c = rival.GetComponent<controls> ();
		AnimationClip race = Clip (rival.gameObject, "race"), unstable = Clip (rival.gameObject, "unstable"),
			survive = Clip (rival.gameObject, "survive", 3f);
		c.race = race;
		endlessSet (hits, "race", race);
		endlessSet (hits, "unstable", unstable);
		endlessSet (hits, "survive", survive);
		endlessSet (hits, "itself", rival);
		endlessSet (hits, "shadow", root.transform.GetChild (0));
		endlessSet (hits, "healthBar", root.transform.GetChild (2));
		endlessSet (hits, "leftTarget", left);
		endlessSet (hits, "rightTarget", right);
		if (hitBox.GetComponent<AudioSource> () == null) hitBox.AddComponent<AudioSource> ();
		BoxCollider box = Box (hitBox, 1f, 2f, 2f);
		box.center = new Vector3 (0f, 1f, 0f);

		GameObject screenBar = Obj (root.name + "Bar");
		screenBar.AddComponent<GUITexture> ();
		healthBar hb = screenBar.AddComponent<healthBar> ();
		hb.target = hitBox.transform;
		for (int i = 0; i < 4; i++) hb.healthbar[i] = new Texture2D (64, 16) { name = "healthbar" + i };
	}
}
