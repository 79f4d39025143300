/*
 * Records the object's position at Start; MagicSpells uses it to put the gold cloud back.
 */
using System;
using UnityEngine;

[Serializable]
public class StartPosition : MonoBehaviour
{
	public Vector3 startPosition;

	public virtual void Start()
	{
		startPosition = this.transform.position;
	}

	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
