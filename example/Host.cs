// The host: plays what Unity's player would play. It builds each scene in code (Scenes), feeds the
// phone's taps, touches, tilt and back key to the engine stand-in, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Host {
	/// <summary>
	/// Invariant culture makes numbers such as "0.5" parse and print the same way on any system
	/// locale.
	/// </summary>
	static readonly CultureInfo inv = CultureInfo.InvariantCulture;

	// Starts a run: PlayerPrefs from prefsFile (kept there, as on a phone), nothing loaded yet.
	public static void Setup (string prefsFile, bool isEditor = false) {
		Driver.PrefsFile = prefsFile;
		Driver.IsEditor = isEditor;
		Driver.BuildScene = Scenes.Build;
		Driver.Reset ();
	}

	// Rides bike n, as the showroom's Play does, when the saved game owns it (bikes 1 and 2 are free).
	public static bool Bike (int n) {
		if (n > 2 && PlayerPrefs.GetString ("bike" + n) != "true")
			return false;
		bikeSelection.bikeCount = n;
		return true;
	}

	public static string Start (string scene) {
		Driver.LoadScene (scene);
		// Driver.Stopped is non-null when the run has stopped. Its message comes back as is, or ""
		// otherwise, and Program treats any non-empty result as failure.
		return Driver.Stopped ?? "";
	}

	// Runs one command line and returns what it prints.
	public static string Run (string command) {
		string[] w = command.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return "";
		// Everything after the command word, with inner spaces kept, so object names with spaces
		// such as "Item 0" reach tap and find whole.
		string rest = command.Trim ().Substring (w [0].Length).Trim ();
		switch (w [0]) {
		case "frames":
			return Frames (int.Parse (w [1], inv));
		case "wait":
			// Converts seconds to frames at 0.02 s each: "wait 1.5" gives 1.5 / 0.02 = 75 frames.
			return Frames ((int)Math.Round (float.Parse (w [1], inv) / 0.02f));
		case "tap":
			if (!Driver.Tap (rest))
				return "nothing to tap named " + rest + "\n" + Stopped ();
			return Stopped ();
		case "touch":
			Driver.Touch (float.Parse (w [1], inv), float.Parse (w [2], inv));
			return "";
		case "release":
			Driver.Release ();
			return "";
		case "tilt":
			Driver.Tilt (float.Parse (w [1], inv));
			return "";
		case "key":
			KeyCode k;
			// KeyCode names must match the enum member's spelling, for example "Escape".
			if (!Enum.TryParse (w [1], out k))
				return "unknown key: " + w [1] + "\n";
			Driver.Key (k);
			return "";
		case "show":
			return Show ();
		case "find":
			return Find (rest);
		case "place":
			return Place (w);
		case "prefs":
			return Prefs ();
		default:
			return "unknown command: " + command + "\n";
		}
	}

	static string Frames (int n) {
		// Stops early once Driver.Stopped is set, so "frames 100" can run fewer than 100 frames.
		for (int i = 0; i < n && Driver.Stopped == null; i++)
			Driver.Frame ();
		return Stopped ();
	}

	static string Stopped () {
		return Driver.Stopped == null ? "" : Driver.Stopped + "\n";
	}

	static string R (UnityEngine.Rect r) {
		// Rects print rounded to whole units, while V below keeps two decimals for positions.
		return string.Format (inv, "({0:0}, {1:0}, {2:0}, {3:0})", r.x, r.y, r.width, r.height);
	}

	static string V (Vector3 v) {
		return string.Format (inv, "({0:0.00}, {1:0.00}, {2:0.00})", v.x, v.y, v.z);
	}

	static string Show () {
		var sb = new StringBuilder ();
		sb.Append ("scene ").Append (Application.loadedLevelName).Append ('\n');
		foreach (Drawn d in Driver.Screen) {
			sb.Append (d.Kind).Append (' ');
			if (d.Kind == "label")
				sb.Append ('"').Append (d.Text).Append ('"');
			else
				sb.Append (d.Name);
			// A button's caption is printed only when it differs from its name, to avoid printing
			// the same word twice.
			if (d.Kind == "button" && !string.IsNullOrEmpty (d.Text) && d.Text != d.Name)
				sb.Append (" \"").Append (d.Text).Append ('"');
			if (!d.Enabled)
				sb.Append (" (disabled)");
			sb.Append (' ').Append (R (d.Rect)).Append ('\n');
		}
		foreach (string e in Driver.Events)
			sb.Append ("event ").Append (e).Append ('\n');
		// Clearing after printing means each event appears in exactly one show.
		Driver.Events.Clear ();
		return sb.ToString () + Stopped ();
	}

	static string Find (string name) {
		GameObject go = Driver.FindAny (name);
		if (go == null)
			return "no object named " + name + "\n";
		Animation a = go.GetComponent<Animation> ();
		Renderer r = go.GetComponent<Renderer> ();
		UITexture u = go.GetComponent<UITexture> ();
		TextMesh t = go.GetComponent<TextMesh> ();
		// Each part after the position is added only when the object has that component and it
		// holds a value.
		return go.name + " at " + V (go.transform.position) + (go.activeInHierarchy ? " active" : " inactive")
			+ (a != null && a.current != null ? " playing " + a.current : "")
			+ (r != null && r.material.mainTexture != null ? " texture " + r.material.mainTexture.name : "")
			+ (u != null && u.mainTexture != null ? " texture " + u.mainTexture.name : "")
			+ (t != null ? " text \"" + t.text + "\"" : "") + "\n";
	}

	static string Place (string[] w) {
		// The last three words are x, y and z, and the words between the command and them form the
		// name: "place Building 1 0 0 30" moves "Building 1" to (0, 0, 30).
		string name = string.Join (" ", w, 1, w.Length - 4);
		GameObject go = Driver.FindAny (name);
		if (go == null)
			return "no object named " + name + "\n";
		int n = w.Length;
		go.transform.position = new Vector3 (float.Parse (w [n - 3], inv), float.Parse (w [n - 2], inv), float.Parse (w [n - 1], inv));
		return "";
	}

	static string Prefs () {
		// Before any prefs have been saved the file may not exist, and then nothing is printed.
		if (Driver.PrefsFile == null || !File.Exists (Driver.PrefsFile))
			return "";
		return File.ReadAllText (Driver.PrefsFile);
	}
}
