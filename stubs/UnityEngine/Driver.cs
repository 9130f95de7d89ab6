// Stand-in for Unity 4's player loop: the one non-Unity class of the engine stand-in, used by the
// host. It holds the settings (screen, isEditor, prefs file), the scene builder hook, runs frames,
// feeds input (taps, touches, tilt, keys) and keeps what the last frame drew and what played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// One thing an OnGUI pass drew.
	public class Drawn
	{
		public string Kind;    // "label", "button", "texture"
		public string Name;    // button: style name, else text, else texture name; texture: texture name; label: text
		public string Text;
		public Rect Rect;      // absolute, GUI coordinates (top-left origin)
		public bool Enabled;
	}

	public static class Driver
	{
		public static int ScreenWidth = 1280, ScreenHeight = 720;
		public static bool IsEditor;
		public static string PrefsFile;
		public static Func<string, bool> BuildScene;
		public static string Stopped;
		public static List<Drawn> Screen = new List<Drawn>();
		public static List<string> Events = new List<string>();

		// the held touch (Touch/Release) and a tap's one-frame touch
		static bool held, heldBegan, heldEnding;
		static Vector2 heldPos;
		static Vector2? tapPos;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static void Reset()
		{
			World.Drop(null);
			World.ClearSchedules();
			Physics.Reset();
			Time.Reset();
			Application.Reset();
			Resources.Clear();
			Random.Reseed();
			PlayerPrefs.Load();
			held = heldBegan = heldEnding = false;
			tapPos = null;
			keys.Clear();
			Input.tilt = 0;
			Input.keysDown.Clear();
			Input.frameTouches = new Touch[0];
			GUI.tapName = null;
			GUI.record = new List<Drawn>();
			AudioListener.volume = 1f;
			Screen.Clear();
			Events.Clear();
			Stopped = null;
		}

		// Loads now: the host builds the new scene beside the old one; then the old one is destroyed
		// and the new one wakes, component by component (its Awake, then its OnEnable). If the host
		// cannot build it, the old scene stays, frozen, and Stopped says why.
		public static bool LoadScene(string name)
		{
			List<GameObject> old = World.Detach();
			World.building = true;
			bool ok;
			try { ok = BuildScene == null || BuildScene(name); }
			catch (Exception e) { World.Report("Scenes", name, e); ok = false; }
			finally { World.building = false; }
			if (!ok)
			{
				World.Drop(old);
				Stopped = "cannot build scene " + name;
				return false;
			}
			World.DestroyAll(old);
			World.ClearSchedules();
			Physics.Reset();
			Application.pendingLoad = null;
			Application.pendingAsync = null;
			Application.level = name;
			if (!Application.levels.Contains(name)) Application.levels.Add(name);
			Time.levelTimeD = 0;
			Log("load " + name);
			List<GameObject> scene = World.Objects();
			foreach (GameObject go in scene)
				foreach (Component c in go.components.ToArray()) World.Wake(c);
			return true;
		}

		// One frame: FixedUpdate + physics (unless paused), Update, due Invokes and coroutines,
		// LateUpdate, OnGUI (recorded in Screen), due Destroys, then a pending level load.
		public static void Frame()
		{
			if (Stopped != null) return;
			Time.Tick();
			BeginInput();
			World.StartPending();
			if (Time.timeScale > 0)
			{
				World.Pass("FixedUpdate");
				Physics.Step();
			}
			World.Pass("Update");
			World.RunInvokes();
			World.RunCoroutines();
			World.Pass("LateUpdate");
			GUI.record = new List<Drawn>();
			World.Pass("OnGUI");
			Screen = GUI.record;
			World.RunDestroys();
			EndInput();
			Loads();
		}

		static void Loads()
		{
			if (Application.pendingLoad != null)
			{
				LoadScene(Application.pendingLoad);
				return;
			}
			AsyncOperation op = Application.pendingAsync;
			if (op == null) return;
			if (op.frames < 4)
			{
				op.frames++;
				op.progress = Math.Min(0.9f, 0.225f * op.frames);
				return;
			}
			op.isDone = true;
			op.progress = 1f;
			LoadScene(Application.pendingAsyncName);
		}

		static void BeginInput()
		{
			var touches = new List<Touch>();
			if (held)
			{
				TouchPhase phase = heldBegan ? TouchPhase.Began : heldEnding ? TouchPhase.Ended : TouchPhase.Stationary;
				touches.Add(new Touch { position = heldPos, phase = phase });
			}
			if (tapPos.HasValue)
				touches.Add(new Touch { position = tapPos.Value, phase = TouchPhase.Began });
			Input.frameTouches = touches.ToArray();
			Input.keysDown.Clear();
			Input.keysDown.UnionWith(keys);
			keys.Clear();
		}

		static void EndInput()
		{
			if (heldEnding) held = false;
			heldBegan = heldEnding = false;
			tapPos = null;
			GUI.tapName = null;
			Input.keysDown.Clear();
			Input.frameTouches = new Touch[0];
		}

		// Taps a GUI button drawn last frame (by style name or text) or, failing that, sends OnClick to
		// an active object with that name (an NGUI item); then runs one frame.
		public static bool Tap(string name)
		{
			if (Stopped != null) return false;
			Drawn button = Screen.Find(d => d.Kind == "button" && d.Name == name && d.Enabled)
				?? Screen.Find(d => d.Kind == "button" && d.Name == name);
			if (button != null)
			{
				GUI.tapName = name;
				GUI.tapPoint = button.Rect.center;
				tapPos = new Vector2(button.Rect.x + button.Rect.width / 2, ScreenHeight - (button.Rect.y + button.Rect.height / 2));
				Frame();
				return true;
			}
			GameObject go = GameObject.Find(name);
			if (go == null) return false;
			go.SendMessage("OnClick");
			Frame();
			return true;
		}

		// Holds a touch at screen pixels (bottom-left origin): Began the first frame, then Stationary
		// (touched again elsewhere, the held touch moves there).
		public static void Touch(float x, float y)
		{
			if (!held || heldEnding)
			{
				held = true;
				heldBegan = true;
				heldEnding = false;
			}
			heldPos = new Vector2(x, y);
		}

		// The held touch is Ended for one frame, then gone.
		public static void Release() { if (held) heldEnding = true; }

		public static void Tilt(float x) { Input.tilt = x; }
		public static void Key(KeyCode k) { keys.Add(k); }

		public static void Log(string line) { Events.Add(line); }

		// A template: inactive, not in the scene (not found, never updated); Instantiate gives active copies.
		public static GameObject MakePrefab(GameObject go)
		{
			go.isTemplate = true;
			go.activeSelfField = false;
			return go;
		}

		// Any scene object by name, active or not.
		public static GameObject FindAny(string name)
		{
			foreach (GameObject go in World.Objects()) if (go.name == name) return go;
			return null;
		}
	}
}
