// Stand-in for Unity's Collision: the host builds one to deliver a hit.
namespace UnityEngine
{
	public class Collision
	{
		public Collider collider { get; private set; }
		public ContactPoint[] contacts { get; private set; }

		public Collision(Collider collider, params ContactPoint[] contacts)
		{
			this.collider = collider;
			this.contacts = contacts;
		}
	}
}
