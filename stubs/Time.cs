// Stand-in for Unity's Time: a fixed 0.02 s a frame, one fixed step a frame.
namespace UnityEngine
{
	public static class Time
	{
		public static int frameCount { get; internal set; }
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float time { get { return (float)(frameCount * 0.02); } }
	}
}
