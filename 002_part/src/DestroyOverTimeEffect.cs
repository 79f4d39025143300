/*
 * Destroys its own GameObject destroytime seconds after Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroyOverTimeEffect : MonoBehaviour
{
	public float destroytime;

	public virtual void Start()
	{
		Destroy(this.gameObject, destroytime);
	}
	
	public virtual void Main()
	{
	}
}
