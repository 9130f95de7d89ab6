// Scene "bikeSelectLevel 2": the showroom (bikeSelection) and, in place of it after Play, the mode list
// (levelSelectionBtnClicked on "Item 0".."Item 3", changeTextures).
using UnityEngine;

public static partial class Scenes {
	static void bikeSelectLevel_2 () {
		GameObject cam = Obj ("Main Camera", null, 3.5f, 2.5f, 0);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		GameObject music = Obj ("bgMusic");
		AudioClip song = new AudioClip ();
		song.name = "menuMusic";
		music.AddComponent<AudioSource> ().clip = song;

		// Showroom: bikes 10 apart along z; the camera (myself) stops at bike + (3.5, 2.5, 0) and the
		// buy button's ray runs 10 units toward -x from there, into the bike's box.
		GameObject showroom = Obj ("bikeSelectionMode");
		showroom.AddComponent<AudioSource> ();
		Transform[] bikes = new Transform[10];
		for (int i = 0; i < 10; i++) {
			int n = i + 1;
			GameObject bike = Obj ("bike" + n, null, 0, 0, 10 * i);
			bool tall = n == 2 || n == 4 || n == 9 || n == 10;
			menusSkin (Obj (tall ? "biker-v3" : "biker_fat-01", bike.transform), (tall ? "biker_t" : "biker_fat_t") + n.ToString ("00"));
			menusSkin (Obj (tall ? "bike_crb" : "bike_body", bike.transform), (tall ? "bike_crb_t" : "bike_body_t") + n.ToString ("00"));
			if (n > 1)
				Box (bike, 2, 6, 2);
			bikes [i] = bike.transform;
		}

		// Before the list's items, so one back key press in the list only returns to the showroom.
		bikeSelection s = showroom.AddComponent<bikeSelection> ();
		s.bike1 = bikes [0];
		s.bike2 = bikes [1];
		s.bike3 = bikes [2];
		s.bike4 = bikes [3];
		s.bike5 = bikes [4];
		s.bike6 = bikes [5];
		s.bike7 = bikes [6];
		s.bike8 = bikes [7];
		s.bike9 = bikes [8];
		s.bike10 = bikes [9];
		s.myself = cam.transform;
		s.bgMusic = music.transform;
		s.bikeSelectionMode = showroom.transform;

		// Mode list, shown in place of the showroom; changeTextures sits outside it and sets its pictures.
		GameObject root = Obj ("UI Root");
		GameObject list = Obj ("levelSelection", root.transform);
		GameObject clipped = Obj ("UIPanel (Clipped View)", list.transform);
		clipped.AddComponent<UIDraggablePanel> ();
		GameObject scroll = Obj ("UIPanel (Scroll Bar)", list.transform);
		scroll.AddComponent<UIScrollBar> ();
		string[] pictures = { null, "timeAttack", "knockout", "endless" };
		changeTextures textures = root.AddComponent<changeTextures> ();
		for (int i = 0; i < 4; i++) {
			GameObject item = Obj ("Item " + i, clipped.transform);
			levelSelectionBtnClicked l = item.AddComponent<levelSelectionBtnClicked> ();
			l.bgMusic = music.transform;
			l.bikeSelectionMode = showroom.transform;
			l.levelSelection = list.transform;
			if (pictures [i] == null)
				continue;
			GameObject picture = Obj (pictures [i], item.transform);
			picture.AddComponent<UITexture> ();
			if (i == 1)
				textures.timeAttack = picture.transform;
			else if (i == 2)
				textures.knockout = picture.transform;
			else
				textures.endless = picture.transform;
		}
		textures.bikeSelectionMode = showroom.transform;
		textures.levelSelection = list.transform;

		s.levelSelection = list.transform;
		list.SetActive (false);
	}

	// A mesh whose material shows a texture of that name (the skin names Play saves).
	static void menusSkin (GameObject go, string texture) {
		Texture2D t = new Texture2D (1, 1);
		t.name = texture;
		go.AddComponent<MeshRenderer> ().material.mainTexture = t;
	}
}
