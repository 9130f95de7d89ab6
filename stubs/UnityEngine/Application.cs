// Stand-in for Unity 4's Application, AsyncOperation, Screen and Debug. Level loads happen at the
// end of the frame (Driver.LoadScene builds the scene through the host); LoadLevelAsync's progress
// rises 0 -> 0.9 over four frames, then the load happens at the end of the next frame. Screen size
// and isEditor come from the Driver. Debug output is dropped.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public class AsyncOperation : YieldInstruction
	{
		internal int frames;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
		public int priority;
	}

	public static class Application
	{
		internal static string level = "";
		internal static readonly List<string> levels = new List<string>();   // names in the order first loaded
		internal static string pendingLoad;
		internal static AsyncOperation pendingAsync;
		internal static string pendingAsyncName;

		public static string loadedLevelName { get { return level; } }
		public static int loadedLevel { get { return levels.IndexOf(level); } }
		public static bool isEditor { get { return Driver.IsEditor; } }
		public static RuntimePlatform platform { get { return Driver.IsEditor ? RuntimePlatform.WindowsEditor : RuntimePlatform.Android; } }
		public static bool isLoadingLevel { get { return pendingLoad != null || pendingAsync != null; } }
		public static int targetFrameRate = -1;
		public static bool runInBackground;

		internal static string LevelName(int index)
		{
			return index >= 0 && index < levels.Count ? levels[index] : "level " + index;
		}

		public static void LoadLevel(string name) { pendingLoad = name; }
		public static void LoadLevel(int index) { LoadLevel(LevelName(index)); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			pendingAsync = new AsyncOperation();
			pendingAsyncName = name;
			return pendingAsync;
		}
		public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(LevelName(index)); }

		public static void Quit() { Driver.Log("quit"); }
		public static void OpenURL(string url) { Driver.Log("url " + url); }

		internal static void Reset()
		{
			level = "";
			levels.Clear();
			pendingLoad = null;
			pendingAsync = null;
			pendingAsyncName = null;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

	public static class Screen
	{
		public static int width { get { return Driver.ScreenWidth; } }
		public static int height { get { return Driver.ScreenHeight; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class Debug
	{
		public static void Log(object message) { }
		public static void Log(object message, Object context) { }
		public static void LogWarning(object message) { }
		public static void LogWarning(object message, Object context) { }
		public static void LogError(object message) { }
		public static void LogError(object message, Object context) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}
}
