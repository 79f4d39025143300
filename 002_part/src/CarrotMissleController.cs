/*
 * Each frame pushes the carrot's rigidbody toward the current target with an impulse after
 * clamping its speed. Once the carrot is within targetMargin of that target, it moves on to the
 * next target and wraps back to the first after the last.
 */
using System;

using UnityEngine;

[Serializable]
public class CarrotMissleController : MonoBehaviour
{
	public Transform[] targets;

	public int nextTargetIndex;

	public float impulseForce;

	public float maxVelocity;

	public float targetMargin;

	public GameObject carrot;

	public GameObject actor;

	public CarrotMissleController()
	{
		maxVelocity = 10f;
		targetMargin = 5f;
	}

	public virtual void Update()
	{
		// targets must hold at least one entry, because nextTargetIndex is used here without a
		// bounds check.
		Transform target = targets[nextTargetIndex];
		Vector3 toTarget = target.position - carrot.transform.position;
		Vector3 impulse = toTarget.normalized * impulseForce;
		float speed = carrot.rigidbody.velocity.magnitude;
		// The clamp runs before the impulse is added, so within a frame the speed can exceed
		// maxVelocity by one impulse.
		if (speed > maxVelocity)
		{
			carrot.rigidbody.velocity = carrot.rigidbody.velocity.normalized * maxVelocity;
		}
		carrot.rigidbody.AddForce(impulse, ForceMode.Impulse);
		float distance = Vector3.Distance(target.position, carrot.transform.position);
		if (distance < targetMargin)
		{
			nextTargetIndex++;
			if (nextTargetIndex >= targets.Length)
			{
				Debug.Log("switch to " + nextTargetIndex);
				nextTargetIndex = 0;
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
	}

	public virtual void Main()
	{
	}
}
