/*
 * Holds an appeared flag, cleared on Start, and the DisplayBehavior linked after it.
 */
using System;

using UnityEngine;

[Serializable]
public class AppearBehavior : MonoBehaviour
{
	public bool hasAppeared;

	public DisplayBehavior displayBehavior;

	public virtual void Start()
	{
		hasAppeared = false;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
