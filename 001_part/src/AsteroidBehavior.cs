/*
 * Every frame overwrites the rigidbody velocity with baseSpeed plus currentSpeed along the world x
 * axis.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AsteroidBehavior : MonoBehaviour
{
	public float baseSpeed;
	public float currentSpeed;
	public virtual void Update()
	{
		rigidbody.velocity = (baseSpeed + currentSpeed) * new Vector3(1, 0, 0);
	}
	
	public virtual void Main()
	{
	}
	
}
