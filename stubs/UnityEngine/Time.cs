// Stand-in for Unity 4's UnityEngine.Time: one frame is 0.02 s; deltaTime = 0.02 x timeScale,
// timeSinceLevelLoad adds it up, realtimeSinceStartup adds 0.02 unscaled. Driver.Frame ticks it.
namespace UnityEngine
{
	public static class Time
	{
		internal const float Step = 0.02f;
		internal static double timeD, levelTimeD, realtimeD;
		static float frameDelta;
		static float fixedDelta = Step;

		public static float timeScale = 1f;
		public static float deltaTime { get { return frameDelta; } }
		public static float smoothDeltaTime { get { return frameDelta; } }
		public static float fixedDeltaTime { get { return fixedDelta; } set { fixedDelta = value; } }
		public static float timeSinceLevelLoad { get { return (float)levelTimeD; } }
		public static float realtimeSinceStartup { get { return (float)realtimeD; } }
		public static int frameCount { get; private set; }

		internal static void Tick()
		{
			frameCount++;
			frameDelta = Step * timeScale;
			timeD += frameDelta;
			levelTimeD += frameDelta;
			realtimeD += Step;
		}

		internal static void Reset()
		{
			timeD = levelTimeD = realtimeD = 0;
			frameDelta = 0;
			fixedDelta = Step;
			timeScale = 1f;
			frameCount = 0;
		}
	}
}
