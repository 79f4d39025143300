/*
 * Refills an empty boulder nest through the MagicSpells wizard. It looks for that component and
 * KeyboardControl on this object first, and otherwise on the object tagged WIZARD.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BoulderManager : MonoBehaviour
{
	public object_present_script boulderNest;
	private MagicSpells wizard;
	private float timeSinceLastBoulder;
	private KeyboardControl kb;
	public BoulderManager()
	{
	timeSinceLastBoulder = 4;
	}
	
	public virtual void Start()
	{
		wizard = (MagicSpells) GetComponent(typeof(MagicSpells));
		if (!wizard) wizard = (MagicSpells) GameObject.FindGameObjectWithTag("WIZARD").GetComponent(typeof(MagicSpells));
		kb = (KeyboardControl) GetComponent(typeof(KeyboardControl));
		if (!kb) kb = (KeyboardControl) GameObject.FindGameObjectWithTag("WIZARD").GetComponent(typeof(KeyboardControl));
	}
	
	public virtual void Update()
	{
		if (timeSinceLastBoulder > 4)
		{
			if (boulderNest.connectedObject == null)
			{
				if (wizard.SpawnWorkableBoulder()) wizard.Boulders(kb.cursorObject);
				// The timer resets even when no boulder spawns, so the next try waits another four
				// seconds; while the nest is occupied, the timer keeps counting.
				timeSinceLastBoulder = 0;
			}
		}
		timeSinceLastBoulder += Time.deltaTime;
	}
	
	public virtual void Main()
	{
	}
}
