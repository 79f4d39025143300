// Stand-in for Unity's Rigidbody: gravity, forces and velocity move it each physics step; no collisions.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;
		public Vector3 inertiaTensor = Vector3.one;
		public Quaternion inertiaTensorRotation = Quaternion.identity;
		private Vector3 force;
		private Vector3 torque;

		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }

		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (mode == ForceMode.Impulse) velocity += f / mass;
			else force += f;
		}

		public void AddRelativeForce(float x, float y, float z) { AddForce(transform.rotation * new Vector3(x, y, z)); }

		public void AddTorque(Vector3 t) { AddTorque(t, ForceMode.Force); }
		public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z)); }

		public void AddTorque(Vector3 t, ForceMode mode)
		{
			if (mode == ForceMode.Impulse) angularVelocity += t / mass;
			else torque += t;
		}

		internal void Step(float dt)
		{
			Vector3 f = force, t = torque;
			force = torque = Vector3.zero;
			if (isKinematic) return;
			ConstantForce cf = constantForce;
			if (cf != null)
			{
				f += cf.force;
				t += transform.rotation * cf.relativeTorque;
			}
			velocity += f / mass * dt;
			// Torque is divided by mass here and inertiaTensor goes unused; Unity scales torque by
			// the inertia tensor.
			angularVelocity += t / mass * dt;
			if (useGravity) velocity += Physics.gravity * dt;
			transform.position += velocity * dt;
			float turn = angularVelocity.magnitude * dt * 57.29578f;
			if (turn > 0) transform.rotation = Quaternion.AngleAxis(turn, angularVelocity) * transform.rotation;
		}
	}
}
