// Stand-in for Unity 4's Application, AsyncOperation, Screen and Debug. Level loads happen at the
// end of the frame (Driver.LoadScene builds the scene through the host); LoadLevelAsync's progress
// rises 0 -> 0.9 over four frames, then the load happens at the end of the next frame. Screen size
// and isEditor come from the Driver. Debug draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal int frames;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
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
	}

	public static class Screen
	{
		public static int width { get { return Driver.ScreenWidth; } }
		public static int height { get { return Driver.ScreenHeight; } }
		public static int sleepTimeout = -2;   // Unity's SleepTimeout.SystemSetting
	}

	public static class Debug
	{
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
