using System;

using UnityEngine;

[Serializable]
public class FloatToTopOfScreen : MonoBehaviour
{
	public GameObject virginPrefab;

	internal bool floatMe;

	public float upwardVelocity;

	public FloatToTopOfScreen()
	{
		upwardVelocity = 0.1f;
	}

	/// <summary>
	/// In FixedUpdate the rise is per physics step: 0.1 per step at the default 50 steps/s is 5
	/// units/s.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (floatMe)
		{
			float newY = gameObject.transform.position.y + upwardVelocity;
			Vector3 position = gameObject.transform.position;
			position.y = newY;
			gameObject.transform.position = position;
		}
	}

	public virtual void Main()
	{
	}
}
