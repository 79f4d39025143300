/*
 * Drives a character's legacy Animation component, either cycling randomly chosen looping clips or
 * playing a named clip at a clamped speed. In random mode, Start plays a first clip. Update then
 * changes clip when the current one nears its end or after maxTimeBetweenAnimations seconds. It
 * takes names queued in forcedAnimations first, and otherwise draws a random name that
 * NameExcluded accepts.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class animationControl : MonoBehaviour
{
	public bool useRandomAnimation;

	private AnimationState lastAnimationState;

	/// <summary>
	/// Upper limit for every speed set below; Start fixes it at 6.
	/// </summary>
	private int maxAnimSpeed;
	public float maxTimeBetweenAnimations= 5;

	private float lastAnimationTime;

	public string[] randomExcludedAnimationNames;

	public string[] randomAnimationNames;
	public float baseAnimationSpeed= 0.75f;
	internal ArrayList forcedAnimations;
	internal float fistChance;

	public virtual void Start()
	{
		maxAnimSpeed = 6;
		if (useRandomAnimation) SetRandomAnimation();
		forcedAnimations = new ArrayList();
	}
	
	public virtual string GetCorrectRandomName()
	{
		var s = GetRandomAnimationName();
		while ((NameExcluded(s)))
		{
			s= GetRandomAnimationName();
		}
		return s;
	}
	
	public virtual bool NameExcluded(string name)
	{
		// Repeating the current clip is blocked only when several names exist, so a one-name list
		// can replay; otherwise the excluded list is checked.
		if ((lastAnimationState!=null) && (randomAnimationNames.Length > 1) && (lastAnimationState.name == name))
		{
			return true;
		}
		else
		{
			foreach (string s in randomExcludedAnimationNames)
			{
				if (s == name)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	public virtual string GetRandomAnimationName()
	{
		return randomAnimationNames[UnityEngine.Random.Range(0, randomAnimationNames.Length)];
	}
	
	public virtual void SetRandomAnimation()
	{
		var thisName = GetCorrectRandomName();
		foreach (AnimationState anim in animation)
		{
			if (anim.name == thisName)
			{
				anim.wrapMode= WrapMode.Loop;
				// Fades over half the clip's length, e.g. a 2-second clip blends in over 1 second,
				// stopping all other clips.
				animation.CrossFade(anim.name, anim.length/2, PlayMode.StopAll);
				setAnimateRate(anim.name, baseAnimationSpeed);
				lastAnimationState= anim;
			}
		}
		lastAnimationTime = Time.time;
	}
	
	public virtual void Update()
	{
		if (useRandomAnimation)
		{
			if (this.lastAnimationState==null)
			{
				this.SetRandomAnimation();
			}
			// Above 0.99 the clip has nearly finished its loop; otherwise the timeout below can
			// still force a change.
			if ((lastAnimationState.normalizedTime > 0.99f))
			{
				if (forcedAnimations.Count>0)
				{
					animation.CrossFade((string)forcedAnimations[0], 0.5f);
					lastAnimationTime= Time.time;
					lastAnimationState= animation[(string)forcedAnimations[0]];
					forcedAnimations.RemoveAt(0);
				}
				else
				{
					this.SetRandomAnimation();
				}
			}
			else
			{
				if ((Time.time - maxTimeBetweenAnimations > lastAnimationTime))
				{
					if (forcedAnimations.Count>0)
					{
						animation.CrossFade((string)forcedAnimations[0], 0.5f);
						lastAnimationTime= Time.time;
						lastAnimationState= animation[(string)forcedAnimations[0]];
						forcedAnimations.RemoveAt(0);
					}
					else
					{
						this.SetRandomAnimation();
					}
				}
			}
		}
	}
	
	public virtual void setHeartRate(float hRate)
	{
	}
	
	public virtual void setAnimation(string aniName, float hRate)
	{
		animation.Play(aniName);
		setAnimateRate(aniName, hRate);
	}
	
	public virtual void setAnimateRate(string ani, float hRate)
	{
		animation[ani].speed= hRate;
		// Clamps to 0..maxAnimSpeed, so a rate of 8 becomes 6 and a negative rate becomes 0.
		animation[ani].speed= Mathf.Clamp(animation[ani].speed, 0, maxAnimSpeed);
	}
	
	public virtual void changeAnimateRate(string ani, float hRate)
	{
		// Adds to the current speed, e.g. 5 plus 3 clamps to 6.
		animation[ani].speed+= hRate;
		animation[ani].speed= Mathf.Clamp(animation[ani].speed, 0, maxAnimSpeed);
	}
	
	public virtual void Main()
	{
	}
}
