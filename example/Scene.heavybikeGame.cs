using UnityEngine;

// "heavybikeGame": endless run (levels 0) and time trial (levels 1) with the tall rider, bikes 2, 4, 9,
// 10, and the first-run tutorial ride (show 0). The pieces shared with "endlessMode" are its endless...
// methods; what is this scene's own: translate on the rotated bike root, the rider "Player" with
// endlessTallguyControl, limitation and score, tutorialScript on "graphics", a walker on the road.
public static partial class Scenes {
	static void heavybikeGame () {
		// translate moves the root along local -x and steers on local +y: Euler(270, 90, 0) makes
		// them world +z and -x.
		GameObject bike = Obj ("heavyBike");
		bike.transform.position = new Vector3 (3f, 0f, -1012f);
		bike.transform.rotation = Quaternion.Euler (270f, 90f, 0f);
		GameObject rider = endlessRider (bike.transform, "Player", "biker-v3",
			typeof (endlessTallguyControl), typeof (score));
		rider.AddComponent<limitation> ().player = rider.transform;
		translate move = bike.AddComponent<translate> ();
		move.player = bike.transform;
		move.childplayer = rider.transform;
		move.wheelFL = Obj ("wheelFL", bike.transform).transform;
		move.wheelRL = Obj ("wheelRL", bike.transform).transform;

		endlessGraphics (rider.transform).gameObject.AddComponent<tutorialScript> ();
		MotorCamera cam = endlessCamera (rider.transform);
		endlessCountdown ();
		TrafficManager traffic = endlessTraffic (rider.transform, cam.GetComponent<Camera> ());
		endlessRivals (rider.transform);

		// Traffic spawns only after the tutorial (show 1); a walker already on the road walks
		// while the lesson plays.
		GameObject walker = (GameObject)Object.Instantiate (traffic.bike[2], new Vector3 (1.5f, 0f, -940f), Quaternion.identity);
		walker.name = "walkingStraight";
	}
}
