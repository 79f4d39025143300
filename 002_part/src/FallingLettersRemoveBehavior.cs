using System;
using UnityEngine;

/// <summary>
/// Once started, the freed letter falls under gravity and destroyMeOffScreen removes it once it is
/// out of sight.
/// </summary>
[Serializable]
public class FallingLettersRemoveBehavior : RemoveBehavior
{
	public override void Update()
	{
		if (startBehavior && !hasBeenRemoved)
		{
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
			gameObject.AddComponent("destroyMeOffScreen");
			hasBeenRemoved = true;
		}
	}
}
