// Stand-in for Unity 4's UnityEngine.Input, fed by the Driver: touches (Unity's bottom-left pixel
// origin), acceleration and the Horizontal axis (Driver.Tilt), and keys pressed for one frame
// (Driver.Key, e.g. the phone's back key as KeyCode.Escape). No mouse.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Stationary, Ended, Canceled }

	public enum KeyCode
	{
		None = 0, Escape = 27
	}

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		internal static Touch[] frameTouches = new Touch[0];
		internal static float tilt;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Touch[] touches { get { return (Touch[])frameTouches.Clone(); } }
		public static int touchCount { get { return frameTouches.Length; } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }

		public static Vector3 acceleration { get { return new Vector3(tilt, 0f, 0f); } }
		public static float GetAxis(string axisName) { return axisName == "Horizontal" ? tilt : 0f; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}
}
