// Stand-in for Unity 4's immediate-mode GUI: nothing is drawn; each OnGUI pass records what it
// would draw (Drawn: labels with their text, buttons by style name or text, textures by name, with
// absolute rects) and Driver.Screen shows the last pass. GUI.Button returns true on the pass after
// the host tapped it (Driver.Tap), when GUI.enabled allows it. GUIStyle/GUIContent are plain data.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class Font : Object { }

	public class GUIStyleState
	{
		public Color textColor = Color.black;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public FontStyle fontStyle;
		public Font font;
		public TextAnchor alignment;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public GUIStyleState onNormal = new GUIStyleState(), onHover = new GUIStyleState(), onActive = new GUIStyleState();
		public GUIStyleState focused = new GUIStyleState(), onFocused = new GUIStyleState();

		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			name = other.name; fontSize = other.fontSize; fontStyle = other.fontStyle; font = other.font;
			alignment = other.alignment; wordWrap = other.wordWrap;
			normal = Copy(other.normal); hover = Copy(other.hover); active = Copy(other.active);
			onNormal = Copy(other.onNormal); onHover = Copy(other.onHover); onActive = Copy(other.onActive);
			focused = Copy(other.focused); onFocused = Copy(other.onFocused);
		}
		static GUIStyleState Copy(GUIStyleState s) { return new GUIStyleState { textColor = s.textColor, background = s.background }; }
		internal GUIStyle Copy() { return new GUIStyle(this); }
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;
		public string tooltip = "";
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}

	public static class GUI
	{
		public static bool enabled = true;
		public static int depth;
		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static Color contentColor = Color.white;

		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;
		internal static List<Drawn> record = new List<Drawn>();
		internal static string tapName;   // the button the host tapped last frame, and where (its centre)
		internal static Vector2 tapPoint;

		// Before each script's OnGUI, as Unity does.
		internal static void BeginCall()
		{
			enabled = true;
			color = backgroundColor = contentColor = Color.white;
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
		public static void BeginGroup(Rect position, GUIStyle style) { BeginGroup(position); }
		public static void EndGroup() { offset = groups.Count > 0 ? groups.Pop() : Vector2.zero; }

		public static void Label(Rect position, string text) { Add("label", text, text, position, enabled); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static void Label(Rect position, Texture image) { Add("texture", TexName(image), "", position, enabled); }
		public static void Label(Rect position, Texture image, GUIStyle style) { Label(position, image); }
		public static void Label(Rect position, GUIContent content) { Label(position, content, null); }
		public static void Label(Rect position, GUIContent content, GUIStyle style)
		{
			if (!string.IsNullOrEmpty(content.text) || content.image == null) Label(position, content.text);
			else Label(position, content.image);
		}

		public static void Box(Rect position, string text) { Add("box", text, text, position, enabled); }
		public static void Box(Rect position, string text, GUIStyle style) { Add("box", Pick(style, text, null), text, position, enabled); }
		public static void Box(Rect position, Texture image) { Add("box", TexName(image), "", position, enabled); }
		public static void Box(Rect position, Texture image, GUIStyle style) { Add("box", Pick(style, null, image), "", position, enabled); }

		public static void DrawTexture(Rect position, Texture image) { Add("texture", TexName(image), "", position, enabled); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }

		public static bool Button(Rect position, string text) { return Button(position, text, null, null); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text, null, style); }
		public static bool Button(Rect position, Texture image) { return Button(position, null, image, null); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, null, image, style); }
		public static bool Button(Rect position, GUIContent content) { return Button(position, content.text, content.image, null); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Button(position, content.text, content.image, style); }

		static bool Button(Rect position, string text, Texture image, GUIStyle style)
		{
			string name = Pick(style, text, image);
			Add("button", name, text, position, enabled);
			Rect abs = Abs(position);
			if (!enabled || tapName == null || tapName != name || !abs.Contains(tapPoint)) return false;
			tapName = null;   // one press, one true
			return true;
		}

		static string Pick(GUIStyle style, string text, Texture image)
		{
			if (style != null && !string.IsNullOrEmpty(style.name)) return style.name;
			if (!string.IsNullOrEmpty(text)) return text;
			return TexName(image);
		}
		static string TexName(Texture t) { return ReferenceEquals(t, null) ? "" : t.name; }
	}

	// Turns the GUI about a point (a loading spinner); the record keeps the unrotated rects.
	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}
