using UnityEngine;

// Knockout race, fat rider: "sceneNewEnv".
// The knockout...() builders are shared with "heavyBikeEnvoirment" (its rider is "Player"):
//   knockoutHud()            "graphics" (graphicsStyle + AudioSource)
//   knockoutCountdown()      "handleArrow" (handleArrow + AudioSource, four go textures)
//   knockoutTrack()          "tracks" and the finish "lapComplete" (tracks moves it per level)
//   knockoutTargets(km, rider, parent, leftX, rightX, y)  leftTarget, rightTarget, firstleftTarget,
//                            firstrightTarget under parent, wired into knockoutMovement km with
//                            km.player = rider; returns them in that order (attacked scripts need [0], [1])
//   knockoutCamera(target)   "Main Camera" (tag MainCamera, Camera, MotorCamera target/player)
//   knockoutTraffic(rider, cam, lanes, y)  "TrafficManager" with prefabs Car1..5 (carmove) and barrel1..4
public static partial class Scenes {
	static void sceneNewEnv () {
		knockoutHud ();
		knockoutCountdown ();
		knockoutTrack ();

		// Rider rig: the root steers and moves (playerTranslate); the rider faces back (yaw 180)
		// so that MotorCamera sits behind it looking along +z.
		GameObject bike = Obj ("fatBike", null, 2.5f, 0f, -1012.214f);
		GameObject rider = Obj ("Fatguy-on-harley_animated-FBX 1", bike.transform);
		rider.tag = "Player";
		rider.transform.localEulerAngles = new Vector3 (0, 180, 0);
		Box (rider, 1, 2, 2);
		rider.AddComponent<Rigidbody> ().isKinematic = true;
		rider.AddComponent<AudioSource> ();
		Clips (rider, "race", "punch", "kick", "death", "waveHand");
		AnimationClip survive = Clip (rider, "survive", 2f);

		PlayerControl control = rider.AddComponent<PlayerControl> ();
		control.survive = survive;
		knockoutMovement km = rider.AddComponent<knockoutMovement> ();
		positionss place = rider.AddComponent<positionss> ();
		controlsofPlayer wheels = rider.AddComponent<controlsofPlayer> ();
		turn steer = rider.AddComponent<turn> ();
		scoreOnAttack scorer = rider.AddComponent<scoreOnAttack> ();
		playerTranslate mover = bike.AddComponent<playerTranslate> ();
		mover.player = bike.transform;
		mover.childplayer = rider.transform;
		steer.player = rider.transform;

		// Hand and leg boxes reach 1.5 beside the bike: a rival in the next lane is hit when the rider
		// steers to the lane's edge, and upright at the right edge he clears a car in the middle lane.
		foreach (float side in new float[] { 1f, -1f }) {
			GameObject limb = Obj (side > 0 ? "hand" : "leg", rider.transform, side, 1f, 0f);
			limb.tag = "PlayerAttack";
			Box (limb, 1, 1, 1.5f);
		}

		GameObject wheel = Obj ("frontWheel", rider.transform, 0, 0.4f, -1.2f);
		wheels.frontWheel1 = wheel.AddComponent<WheelCollider> ();
		wheel.AddComponent<WheelSkidmarks> ().enabled = false;

		scorer.player = rider.transform;
		GameObject popup = Prefab ("scorePopup");
		popup.AddComponent<TextMesh> ();
		scorer.scorePopup = popup.transform;

		place.itself = rider.transform;
		place.positionNo = Obj ("positionNo", rider.transform, 0, 3f, 0).AddComponent<TextMesh> ();

		Transform[] targets = knockoutTargets (km, rider.transform, bike.transform, -1.988218f, 6.880826f, 0.5341105f);

		// Rivals: opponent1 leads in the middle lane, 2 and 4 ride the left lane, 3 and 5 the right.
		Vector3[] starts = {
			new Vector3 (2.530927f, 0.5341105f, -997.7325f),
			new Vector3 (-1.988218f, 0.5341105f, -1012.214f),
			new Vector3 (6.880826f, 0.5341105f, -1012.214f),
			new Vector3 (-1.988218f, 0.5341105f, -1029.212f),
			new Vector3 (6.880826f, 0.7047037f, -1029.212f),
		};
		Transform[] rivals = new Transform[5];
		for (int n = 1; n <= 5; n++)
			rivals[n - 1] = sceneNewEnvRival (n, starts[n - 1], rider.transform, targets);
		place.bike1 = rivals[0];
		place.bike2 = rivals[1];
		place.bike3 = rivals[2];
		place.bike4 = rivals[3];
		place.playerBike = rivals[4];

		MotorCamera cam = knockoutCamera (rider.transform);
		knockoutTraffic (rider.transform, cam.GetComponent<Camera> (), new float[] { 0.8f, 2.7f, 4.6f }, 1.2f);
	}

	// A fat rival: root "opponentN" (knockoutopponentTranslate, Rigidbody), child 0 the bike,
	// child 1 the rider (opponentControls, attackedScript).
	static Transform sceneNewEnvRival (int n, Vector3 at, Transform player, Transform[] targets) {
		GameObject root = Obj ("opponent" + n, null, at.x, at.y, at.z);
		root.AddComponent<Rigidbody> ();
		Obj ("rivalBike" + n, root.transform);
		GameObject rider = Obj ("rival" + n, root.transform);
		rider.tag = "Opponent";
		// 2 wide, as a car across the road.
		Box (rider, 2, 2, 2);
		rider.AddComponent<AudioSource> ();
		Clips (rider, "race", "unstable");
		AnimationClip survive = Clip (rider, "survive", 3f);

		rider.AddComponent<opponentControls> ();
		attackedScript hits = rider.AddComponent<attackedScript> ();
		hits.survive = survive;
		hits.Player = player;
		hits.itself = rider.transform;
		hits.leftTarget = targets[0];
		hits.rightTarget = targets[1];
		GameObject bar = Obj ("healthBar" + n, root.transform, 0, 4f, 0);
		bar.AddComponent<MeshRenderer> ();
		hits.healthBar = bar.transform;
		GameObject shadow = Obj ("shadow" + n, root.transform);
		shadow.SetActive (false);
		hits.shadow = shadow.transform;

		knockoutopponentTranslate mover = root.AddComponent<knockoutopponentTranslate> ();
		mover.childplayer = rider.transform;
		mover.player = player;
		return root.transform;
	}

	static graphicsStyle knockoutHud () {
		GameObject go = Obj ("graphics");
		go.AddComponent<AudioSource> ();
		return go.AddComponent<graphicsStyle> ();
	}

	static handleArrow knockoutCountdown () {
		GameObject go = Obj ("handleArrow");
		go.AddComponent<AudioSource> ();
		handleArrow arrow = go.AddComponent<handleArrow> ();
		string[] names = { "three", "two", "one", "go" };
		for (int i = 0; i < 4; i++)
			arrow.goTextures[i] = new Texture2D (64, 64) { name = names[i] };
		return arrow;
	}

	// The finish "lapComplete" and the track pieces: tracks lays the segments and puts the finish at
	// the level's length.
	static void knockoutTrack () {
		tracks track = Obj ("tracks").AddComponent<tracks> ();
		track.lapComplete = Obj ("lapComplete", null, 2.258852f, -0.872813f, 3241.802f).transform;
		track.finalLap = Obj ("finalLap").transform;
		track.snowEnterance = Obj ("snowEnterance").transform;
		for (int i = 0; i < track.Track.Length; i++)
			track.Track [i] = Prefab ("Track" + i);
	}

	static Transform[] knockoutTargets (knockoutMovement km, Transform rider, Transform parent, float leftX, float rightX, float y) {
		// The targets ride along with parent: the rear rival closes on them at its skip speed
		// while both move on at the race speed.
		float baseX = parent == null ? 0 : parent.position.x;
		Transform[] t = {
			Obj ("leftTarget", parent, leftX - baseX, y, -2f).transform,
			Obj ("rightTarget", parent, rightX - baseX, y, -2f).transform,
			Obj ("firstleftTarget", parent, leftX - baseX, y, 6f).transform,
			Obj ("firstrightTarget", parent, rightX - baseX, y, 6f).transform,
		};
		km.player = rider;
		km.leftTarget = t[0];
		km.rightTarget = t[1];
		km.firstleftTarget = t[2];
		km.firstrightTarget = t[3];
		return t;
	}

	static MotorCamera knockoutCamera (Transform target) {
		GameObject go = Obj ("Main Camera", null, target.position.x, target.position.y + 3f, target.position.z - 5f);
		go.tag = "MainCamera";
		go.AddComponent<Camera> ();
		MotorCamera cam = go.AddComponent<MotorCamera> ();
		cam.target = target;
		cam.player = target;
		return cam;
	}

	static TrafficManager knockoutTraffic (Transform rider, Camera cam, float[] lanes, float y) {
		GameObject go = Obj ("TrafficManager");
		TrafficManager traffic = go.AddComponent<TrafficManager> ();
		traffic.Player = rider;
		traffic.mainCamera = cam;
		traffic.xAxisLanes = lanes;
		traffic.yAxis = y;
		// Level 1 picks 0-3, later levels 5-8; 4 is never picked.
		string[] names = { "Car1", "barrel1", "Car2", "barrel2", "Car3", "Car4", "barrel3", "Car5", "barrel4" };
		traffic.bike = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) {
			GameObject p = Prefab (names[i]);
			if (names[i].StartsWith ("Car")) {
				// TrafficManager turns a car by 270 degrees: 4 long along the road, 2 wide across it.
				Box (p, 4, 1.5f, 2);
				p.AddComponent<carmove> ();
			}
			else
				Box (p, 1, 1.2f, 1);
			traffic.bike[i] = p;
		}
		return traffic;
	}
}
