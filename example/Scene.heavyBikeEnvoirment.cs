// Scene "heavyBikeEnvoirment": the knockout race with the tall rider. The rider's bike
// and the five tall rivals are built here; the HUD, track and finish, targets, camera, countdown
// and traffic are the knockout pieces shared with "sceneNewEnv" (Scene.sceneNewEnv.cs).
using UnityEngine;

public static partial class Scenes {
	static void heavyBikeEnvoirment () {
		knockoutHud ();
		knockoutCountdown ();
		knockoutTrack ();

		// The bike root: translate moves it along local -x and steers it on local +y; Euler(270, 90, 0)
		// maps these to world +z and -x. Start z as knockoutMovement.cs:133.
		GameObject bike = Obj ("tallguyBike", null, 3f, 1.715639f, -1012.214f);
		bike.transform.eulerAngles = new Vector3 (270, 90, 0);
		GameObject player = Obj ("Player", bike.transform);
		player.tag = "Player";
		player.transform.eulerAngles = new Vector3 (0, 180, 0);
		Box (player, 1, 2, 2);
		player.AddComponent<Rigidbody> ().isKinematic = true;
		player.AddComponent<AudioSource> ();
		Clips (player, "race", "punch", "kick", "death", "survive", "waveHand");
		// Hand and leg boxes reach 1.5 beside and 3.5 ahead of the bike (the rider faces back, so
		// -z is ahead): a front rival (3.4 ahead) in the next lane is hit when the rider steers to
		// the lane's edge, and upright at the right edge he clears a car in the middle lane.
		foreach (float side in new float[] { 1f, -1f }) {
			GameObject limb = Obj (side > 0 ? "hand" : "leg", player.transform, side, 0.5f, -2f);
			limb.tag = "PlayerAttack";
			Box (limb, 1, 1, 3);
		}
		GameObject positionNo = Obj ("positionNo", player.transform, 0, 3, 0);
		positionNo.AddComponent<TextMesh> ();

		translate tr = bike.AddComponent<translate> ();
		tr.player = bike.transform;
		tr.childplayer = player.transform;
		tr.wheelFL = Obj ("wheelFL", bike.transform, -1, 0, 0).transform;
		tr.wheelRL = Obj ("wheelRL", bike.transform, 1, 0, 0).transform;

		player.AddComponent<tallguyControls> ();
		knockoutMovement km = player.AddComponent<knockoutMovement> ();
		player.AddComponent<limitation> ().player = player.transform;
		score sc = player.AddComponent<score> ();
		sc.player = player.transform;
		GameObject popup = Prefab ("scorePopup");
		popup.AddComponent<TextMesh> ();
		sc.scorePopup = popup.transform;

		// The targets ride along with the bike, on an unrotated rail.
		GameObject rail = Obj ("targets", bike.transform);
		rail.transform.rotation = Quaternion.identity;
		Transform[] targets = knockoutTargets (km, player.transform, rail.transform, -1.988218f, 7.498379f, 0f);

		// The rivals: each root holds "opponentN" (its bike, with the Rigidbody knockoutMovement
		// stops) and, as child 1, the rider. opponent1 leads; per side a front just ahead of the player
		// and a rear far enough behind that a crashed front is still ahead of it when its bike goes
		// down 1.5 s later (knockoutMovement.cs:110-111, 134, 244).
		Vector3[] at = {
			new Vector3 (2.530927f, 1.715639f, -997.7325f),
			new Vector3 (-1.988218f, 1.715639f, -1008.774f),
			new Vector3 (7.498379f, 1.715639f, -1008.774f),
			new Vector3 (-1.988218f, 1.715639f, -1029.212f),
			new Vector3 (7.498379f, 1.715639f, -1029.212f)
		};
		Transform[] riders = new Transform[5];
		for (int n = 1; n <= 5; n++) {
			GameObject root = Obj ("opponentBike" + n, null, at [n - 1].x, at [n - 1].y, at [n - 1].z);
			GameObject opponent = Obj ("opponent" + n, root.transform);
			opponent.AddComponent<Rigidbody> ();
			GameObject rider = Obj ("opponentRider" + n, root.transform);
			rider.tag = "Opponent";
			// 2 wide, as a car across the road.
			Box (rider, 2, 2, 2);
			rider.AddComponent<AudioSource> ();
			// survive outlasts the 1.5 s after which the crashed bike is held back (attacked.cs:58).
			Clips (rider, "race", "unstable");
			AnimationClip survive = Clip (rider, "survive", 3f);
			GameObject shadow = Obj ("shadow", rider.transform);
			shadow.SetActive (false);
			GameObject bar = Obj ("healthBar" + n);
			bar.AddComponent<MeshRenderer> ();
			bar.AddComponent<GUITexture> ();
			bar.AddComponent<healthBar> ().target = rider.transform;

			rider.AddComponent<opponentControl> ();
			attacked a = rider.AddComponent<attacked> ();
			a.Player = player.transform;
			a.itself = rider.transform;
			a.shadow = shadow.transform;
			a.healthBar = bar.transform;
			a.survive = survive;
			a.leftTarget = targets [0];
			a.rightTarget = targets [1];
			riders [n - 1] = rider.transform;
		}

		positioningText pt = player.AddComponent<positioningText> ();
		pt.positionNo = positionNo.GetComponent<TextMesh> ();
		pt.itself = player.transform;
		pt.bike1 = riders [0];
		pt.bike2 = riders [1];
		pt.bike3 = riders [2];
		pt.bike4 = riders [3];
		pt.playerBike = riders [4];

		MotorCamera cam = knockoutCamera (player.transform);
		knockoutTraffic (player.transform, cam.GetComponent<Camera> (), new float[] { 0.8f, 2.7f, 4.6f }, 1.715639f);
	}
}
