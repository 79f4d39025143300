// Stand-in for Unity's Collider: no collision detection; the host delivers hits.
namespace UnityEngine
{
	public class Collider : Component
	{
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.gameObject.rigidbody;
					if (rb != null) return rb;
				}
				return null;
			}
		}
	}
}
