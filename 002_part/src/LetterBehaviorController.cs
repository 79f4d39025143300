/*
 * On Start, adds the three components named by letterBehavior to this object by type name. It then
 * chains them, so the appear component links to the display component and the display component
 * links to the remove component.
 */
using System;

using UnityEngine;

[Serializable]
public class LetterBehaviorController : MonoBehaviour
{
	public LetterBehavior letterBehavior;

	public AppearBehavior appearBehavior;

	public DisplayBehavior displayBehavior;

	public RemoveBehavior removeBehavior;

	public virtual void Update()
	{
	}

	public virtual void Start()
	{
		// letterBehavior must be set before Start, because all three type names are read from it.
		appearBehavior = gameObject.AddComponent(letterBehavior.appearBehavior) as AppearBehavior;
		displayBehavior = gameObject.AddComponent(letterBehavior.displayBehavior) as DisplayBehavior;
		removeBehavior = gameObject.AddComponent(letterBehavior.removeBehavior) as RemoveBehavior;
		if (appearBehavior == null)
		{
			Debug.Log("null appear behavior");
		}
		appearBehavior.displayBehavior = displayBehavior;
		displayBehavior.removeBehavior = removeBehavior;
	}

	public virtual void Main()
	{
	}
}
