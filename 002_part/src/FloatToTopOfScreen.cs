/*
 * While floatMe is set, moves the object up by upwardVelocity on each physics step, so its speed
 * depends on the fixed timestep rather than the frame rate.
 */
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

	public virtual void FixedUpdate()
	{
		if (floatMe)
		{
			gameObject.transform.position += new Vector3(0, upwardVelocity, 0);
		}
	}

	public virtual void Main()
	{
	}
}
