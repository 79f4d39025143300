/*
 * Exposes two public flags that Start resets to false, overriding any inspector values.
 */
using System;
using UnityEngine;

[Serializable]
public class RemoveBehavior : MonoBehaviour
{
	public bool startBehavior;

	public bool hasBeenRemoved;
	
	public virtual void Start()
	{
		startBehavior = false;
		hasBeenRemoved = false;
	}

	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
