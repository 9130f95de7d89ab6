// Starts a scene through the host with the given saved prefs ("key=i:1", "name=s:text"), in a temp file.
using System.Globalization;
using System.IO;
using UnityEngine;

static class Play {
	public static string Start (string scene, params string[] prefs) {
		Setup (prefs);
		return Host.Start (scene);
	}

	// As Start, riding bike n, as the showroom's Play would (it must be owned in the prefs).
	public static string StartOn (int bike, string scene, params string[] prefs) {
		Setup (prefs);
		Xunit.Assert.True (Host.Bike (bike), "bike " + bike + " is locked");
		return Host.Start (scene);
	}

	static void Setup (string[] prefs) {
		string file = Path.Combine (Path.GetTempPath (), "bikegame-test-" + System.Guid.NewGuid ().ToString ("N") + ".prefs");
		File.WriteAllLines (file, prefs);
		Host.Setup (file);
	}

	// Runs the commands one after another and returns all they printed.
	public static string Run (params string[] commands) {
		string output = "";
		foreach (string c in commands)
			output += Host.Run (c);
		return output;
	}

	// The host's command that puts an object at x y z.
	public static string At (string name, float x, float y, float z) {
		return string.Format (CultureInfo.InvariantCulture, "place {0} {1} {2} {3}", name, x, y, z);
	}

	// How far each named object moves along z in one second of game time.
	public static float[] ZPerSecond (params string[] names) {
		float[] z = new float[names.Length];
		for (int i = 0; i < names.Length; i++)
			z [i] = GameObject.Find (names [i]).transform.position.z;
		Run ("wait 1");
		for (int i = 0; i < names.Length; i++)
			z [i] = GameObject.Find (names [i]).transform.position.z - z [i];
		return z;
	}

	// Pauses with the on-screen button, resumes with the back key, then waits for the endless
	// traffic's first clone.
	public static GameObject TrafficAfterPauseButtonAndBackKey () {
		Run ("tap pauseStyle", "frames 1", "key Escape", "frames 1");
		return Spawned ("Car", "barrel", "walkingStraight", "gangster");
	}

	// The first clone of any of the named templates, waiting up to 40 s of game time for one.
	public static GameObject Spawned (params string[] names) {
		for (int s = 0; s < 40; s++) {
			foreach (string n in names) {
				GameObject go = Driver.FindAny (n + "(Clone)");
				if (go != null)
					return go;
			}
			Run ("wait 1");
		}
		return null;
	}
}
