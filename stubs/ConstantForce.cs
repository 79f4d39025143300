// Stand-in for Unity's ConstantForce: its force and relative torque act on the Rigidbody every step.
namespace UnityEngine
{
	public class ConstantForce : Behaviour
	{
		public Vector3 force;
		public Vector3 relativeTorque;
	}
}
