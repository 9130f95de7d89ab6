// Stand-in for Unity 4's immediate-mode GUI: nothing is drawn; each OnGUI pass records what it
// would draw (Drawn: labels with their text, buttons by style name or text, textures by name, with
// absolute rects) and Driver.Screen shows the last pass. GUI.Button returns true on the pass after
// the host tapped it (Driver.Tap), when GUI.enabled allows it. GUIStyle is plain data.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			name = other.name; fontSize = other.fontSize;
			normal = Copy(other.normal);
		}
		static GUIStyleState Copy(GUIStyleState s) { return new GUIStyleState { textColor = s.textColor }; }
		internal GUIStyle Copy() { return new GUIStyle(this); }
	}

	public static class GUI
	{
		public static bool enabled = true;
		public static int depth;

		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;
		internal static List<Drawn> record = new List<Drawn>();
		internal static string tapName;   // the button the host tapped last frame, and where (its centre)
		internal static Vector2 tapPoint;

		// Before each script's OnGUI, as Unity does.
		internal static void BeginCall()
		{
			enabled = true;
			groups.Clear();
			offset = Vector2.zero;
		}

		static Rect Abs(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }

		static void Add(string kind, string name, string text, Rect rect, bool on)
		{
			record.Add(new Drawn { Kind = kind, Name = name ?? "", Text = text ?? "", Rect = Abs(rect), Enabled = on });
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}
		public static void EndGroup() { offset = groups.Count > 0 ? groups.Pop() : Vector2.zero; }

		public static void Label(Rect position, string text) { Add("label", text, text, position, enabled); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }

		public static void DrawTexture(Rect position, Texture image) { Add("texture", TexName(image), "", position, enabled); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			string name = Pick(style, text);
			Add("button", name, text, position, enabled);
			Rect abs = Abs(position);
			if (!enabled || tapName == null || tapName != name || !abs.Contains(tapPoint)) return false;
			tapName = null;   // one press, one true
			return true;
		}

		static string Pick(GUIStyle style, string text)
		{
			if (style != null && !string.IsNullOrEmpty(style.name)) return style.name;
			return text ?? "";
		}
		static string TexName(Texture t) { return ReferenceEquals(t, null) ? "" : t.name; }
	}

	// Turns the GUI about a point (a loading spinner); the record keeps the unrotated rects.
	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}
