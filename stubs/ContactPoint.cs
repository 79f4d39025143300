// Stand-in for Unity's ContactPoint.
namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's, it has a public constructor.
	/// </summary>
	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;

		public ContactPoint(Vector3 point, Vector3 normal) { this.point = point; this.normal = normal; }
	}
}
