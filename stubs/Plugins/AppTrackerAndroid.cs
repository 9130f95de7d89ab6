// Stand-in for the AppTracker (Leadbolt) Android plugin: no-ops. It never reports a watched video.
public static class AppTrackerAndroid
{
	public static void startSession(string apiKey) { }
	public static void loadModule(string placement) { }
}
