// The host's start: dotnet run --project example -- [--prefs FILE] [--bike N] [--editor] [SCENE [COMMAND ...]]
// Commands come from the arguments, or one a line from standard input when none are given.
using System;
using System.Collections.Generic;

public static class Program {
	public static int Main (string[] args) {
		string prefs = "game.prefs";
		bool editor = false;
		int bike = 0;
		var rest = new List<string> ();
		for (int i = 0; i < args.Length; i++) {
			if (args [i] == "--prefs" && i + 1 < args.Length)
				prefs = args [++i];
			else if (args [i] == "--bike" && i + 1 < args.Length)
				bike = int.Parse (args [++i]);
			else if (args [i] == "--editor")
				editor = true;
			else
				rest.Add (args [i]);
		}
		string scene = rest.Count > 0 ? rest [0] : "bikeSelectLevel 2";
		Host.Setup (prefs, editor);
		if (bike > 0 && !Host.Bike (bike)) {
			Console.WriteLine ("bike " + bike + " is locked");
			return 1;
		}
		string stopped = Host.Start (scene);
		Console.Write (stopped);
		if (stopped != "")
			return 1;
		IEnumerable<string> commands = rest.Count > 1 ? rest.GetRange (1, rest.Count - 1) : Lines ();
		foreach (string c in commands) {
			string output = Host.Run (c);
			Console.Write (output);
			if (UnityEngine.Driver.Stopped != null)
				return 1;
		}
		return 0;
	}

	static IEnumerable<string> Lines () {
		string line;
		while ((line = Console.ReadLine ()) != null)
			yield return line;
	}
}
