// Stand-in for Unity's WaitForSeconds: a coroutine waits until Time.time passes it.
namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
