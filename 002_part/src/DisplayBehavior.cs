/*
 * Holds start and finished flags, both cleared on Start, and the RemoveBehavior linked after it.
 */
using System;

using UnityEngine;

[Serializable]
public class DisplayBehavior : MonoBehaviour
{
	public bool startBehavior;

	public bool hasFinishedDisplaying;

	public RemoveBehavior removeBehavior;

	public virtual void Start()
	{
		startBehavior = false;
		hasFinishedDisplaying = false;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
