// Stand-in for Unity 4's coroutine yield objects: YieldInstruction, WaitForSeconds (scaled time),
// WaitForEndOfFrame/WaitForFixedUpdate (next frame here) and Coroutine (a started routine, which
// another coroutine can yield on). World.cs runs them.
namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly World.Routine routine;
		internal Coroutine(World.Routine routine) { this.routine = routine; }
	}
}
