// Scene "mainMenu3": the menu rider rides on along the endless menu track (menuMove, menutrack), each
// lap (leaving a "TimeFinishLine" marker) counted by menuBike2, which bike2 turns into a new rider skin;
// two showcase bikes ride beside it (run, runing).
using UnityEngine;

public static partial class Scenes {
	static void mainMenu3 () {
		GameObject finish = Prefab ("TimeFinishLine");
		Box (finish, 40, 40, 1, true);
		GameObject[] track = new GameObject[4];
		for (int i = 0; i < 4; i++)
			track [i] = Prefab ("menuTrack" + (i + 1));

		// Turned to face -z, so menuMove's backward ride runs along +z, toward the markers.
		GameObject rider = Obj ("menuRider", null, 1748.389f, -290.0085f, 590f);
		rider.transform.eulerAngles = new Vector3 (0, 180, 0);
		Clips (rider, "race");
		Box (rider, 1, 1, 1, true);
		rider.AddComponent<Rigidbody> ().isKinematic = true;
		menuMove move = rider.AddComponent<menuMove> ();
		move.wheelFL = Obj ("wheelFL", rider.transform, 0, 0, -1).transform;
		move.wheelRL = Obj ("wheelRL", rider.transform, 0, 0, 1).transform;
		menutrack t = rider.AddComponent<menutrack> ();
		t.Track = track;
		t.TimeFinishLine = finish;
		rider.AddComponent<menuBike2> ();

		GameObject bike = Obj ("menuBike", rider.transform);
		Clips (bike, "race", "stunt", "stunt2", "stunt3", "racing");
		menusSkin (Obj ("biker-v3", bike.transform), "biker_t02");
		bike.AddComponent<bike2> ();

		GameObject rival = Obj ("showcaseBike1", rider.transform, -4, 0, 0);
		Clips (rival, "race1");
		run r = rival.AddComponent<run> ();
		r.player = rider.transform;
		r.wheelFL = Obj ("wheelFL", rival.transform, 0, 0, -1).transform;
		r.wheelRL = Obj ("wheelRL", rival.transform, 0, 0, 1).transform;

		GameObject rival2 = Obj ("showcaseBike2", rider.transform, 4, 0, 0);
		Clips (rival2, "race1");
		runing r2 = rival2.AddComponent<runing> ();
		r2.player = rider.transform;
		r2.xScale = true;
		r2.wheelFL = Obj ("wheelFL", rival2.transform, 0, 0, -1).transform;
		r2.wheelRL = Obj ("wheelRL", rival2.transform, 0, 0, 1).transform;
	}
}
