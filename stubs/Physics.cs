// Stand-in for Unity's Physics: gravity only; with no collision detection there is nothing to ignore.
namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static void IgnoreCollision(Collider a, Collider b) { }
	}
}
