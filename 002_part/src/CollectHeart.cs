/*
 * Animates hearts handed over by TakeHeart toward collectionPoint. Each frame a heart moves part
 * of the way there and grows up to maxScale while it is far. Once it is within
 * distanceFromCollection it shrinks, and it is destroyed when its x scale drops below 0.1. Start
 * must run before TakeHeart or Update, because Start creates both lists.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class CollectHeart : MonoBehaviour
{
	public Transform collectionPoint;
	public float distanceFromCollection;
	public float maxScale;
	public float scaleRateChange;
	public float shrinkRate;
	private ArrayList collectedHearts;
	private ArrayList destroyHearts;

	public CollectHeart()
	{
		maxScale = 25f;
		scaleRateChange = 0.45f;
		shrinkRate = 15.75f;
	}

	public virtual void Start()
	{
		collectedHearts = new ArrayList();
		destroyHearts = new ArrayList();
	}

	public virtual void Update()
	{
		// Removals are gathered in destroyHearts and applied after the loop, because removing from
		// collectedHearts while iterating over it would break the enumerator.
		destroyHearts.Clear();
		foreach (GameObject heart in collectedHearts)
		{
			Vector3 vector = Vector3.Lerp(heart.transform.position, collectionPoint.position, Time.deltaTime);
			heart.transform.position = vector;
			if (Vector3.Distance(collectionPoint.position, vector) < distanceFromCollection)
			{
				// With shrinkRate 15.75, a heart at scale 25 drops below 0.1 in two frames: 25,
				// then 9.25, then -6.5.
				heart.transform.localScale -= new Vector3(shrinkRate, shrinkRate, shrinkRate);
				if (heart.transform.localScale.x < 0.1f)
				{
					destroyHearts.Add(heart);
				}
			}
			else if (heart.transform.localScale.x < maxScale)
			{
				heart.transform.localScale += new Vector3(scaleRateChange, scaleRateChange, scaleRateChange);
			}
		}
		foreach (GameObject heart in destroyHearts)
		{
			collectedHearts.Remove(heart);
			Destroy(heart);
		}
	}

	public virtual void TakeHeart(Transform posRotScale, GameObject prefab)
	{
		var heart = (GameObject)Instantiate(prefab, posRotScale.position, posRotScale.rotation);
		var renderer = (MeshRenderer)heart.GetComponent("MeshRenderer");
		renderer.enabled = true;
		heart.layer = 8;
		foreach (Transform child in heart.transform)
		{
			Destroy(child.gameObject);
		}
		if (!heart)
		{
			Debug.Log("no heart");
		}
		heart.transform.localScale = posRotScale.localScale;
		collectedHearts.Add(heart);
	}

	public virtual void Main()
	{
	}
}
