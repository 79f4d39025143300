/*
 * Gives the projectile a single random push along its local x axis in Start, with a force between
 * 2950 and 3510; every other method has an empty body.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class angledProjectile : MonoBehaviour
{
	public GameObject targetPos;
	public GameObject Trail;
	public virtual void Update()
	{
	}
	
	public virtual void Start()
	{
		 float randomForce = UnityEngine.Random.Range(2950f, 3510f);
	    
	    this.rigidbody.AddRelativeForce (randomForce, 0, 0);
	}
	
	public virtual void fixedFire(Vector3 trg)
	{
	}
	
	public virtual void Fire(Vector3 trg)
	{
	}
	
	public virtual void FixedUpdate()
	{
	}
	
	public virtual void Main()
	{
	}
	
}
