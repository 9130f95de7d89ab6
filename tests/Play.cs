// Starts a scene through the host with the given saved prefs ("key=i:1", "name=s:text"), in a temp file.
using System.IO;

static class Play {
	public static string Start (string scene, params string[] prefs) {
		string file = Path.Combine (Path.GetTempPath (), "bikegame-test-" + System.Guid.NewGuid ().ToString ("N") + ".prefs");
		File.WriteAllLines (file, prefs);
		Host.Setup (file);
		return Host.Start (scene);
	}

	// Runs the commands one after another and returns all they printed.
	public static string Run (params string[] commands) {
		string output = "";
		foreach (string c in commands)
			output += Host.Run (c);
		return output;
	}
}
