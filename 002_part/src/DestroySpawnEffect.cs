/*
 * Holds inspector references for a spawned object, its spawn and destroy effects, spawn point and
 * effect durations.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroySpawnEffect : MonoBehaviour
{
	public GameObject mSpawnObject;
	public GameObject mSpawnEffect;
	public GameObject mDestroyEffect;
	public Transform  mSpawnPoint;
	public float spawnEffectTime;
	public float destroyEffectTime;
	
	
	public virtual void Main()
	{
	}
}
