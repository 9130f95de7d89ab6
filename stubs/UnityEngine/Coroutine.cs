// Stand-in for Unity 4's coroutine yield objects: YieldInstruction, WaitForSeconds (scaled time)
// and Coroutine (the handle StartCoroutine returns). World.cs runs them.
namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal Coroutine() { }
	}
}
