/*
 * Flickers a fire at levels 0 to 3. Every flameAnimRate seconds Update hides all flames, then
 * shows one random flame for the current level and starts that level's sound. Unless doNotDie is
 * set, the level drops by one every flameDownTime seconds until it reaches 0, and setFlameLevel
 * clamps any level into range.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class animatedFire : MonoBehaviour
{
	public GameObject[] flames;
	public AudioClip[] flameSounds;
	public int flameLevel;
	public float flameAnimRate = 0.5f;
	private float nextFlame;
	public float flameDownTime;
	private float flameTime;
	public bool doNotDie;
	public virtual void Start()
	{
		for (int g = 0; g < flames.Length; g++) flames [g].transform.renderer.enabled = false;
	}
	
	public virtual void playSound(AudioClip sound, float vol)
	{
		audio.clip = sound;
		audio.volume = vol;
		audio.Play();
	}
	
	public virtual void Update()
	{
		if (Time.time > nextFlame)
		{
			nextFlame = Time.time + flameAnimRate;
			for (int i = 0; i < flames.Length; i++) flames [i].renderer.enabled = false;
			if (flameLevel == 0)
			{
				audio.Stop();
				audio.clip = null;
			}
			else if (flameLevel == 1)
			{
				// Integer Range excludes its maximum, so level 1 shows flame 0 or 1, level 2 shows
				// flame 1 or 2, and level 3 shows flame 3 or 4. flames therefore needs five
				// entries and flameSounds three.
				int flame = UnityEngine.Random.Range(0, 2);
				flames [flame].transform.renderer.enabled = true;
				// The clip is only restarted on change (level 0 clears it), so the loop is not restarted
				// every tick.
				if (audio.clip != flameSounds[0]) playSound(flameSounds[0], 0.3f);
			}
			else if (flameLevel == 2)
			{
				int flame = UnityEngine.Random.Range(1, 3);
				flames [flame].transform.renderer.enabled = true;
				if (audio.clip != flameSounds[1]) playSound(flameSounds[1], 0.3f);
			}
			else if (flameLevel == 3)
			{
				int flame = UnityEngine.Random.Range(3, 5);
				flames [flame].transform.renderer.enabled = true;
				if (audio.clip != flameSounds[2]) playSound(flameSounds[2], 0.6f);
			}
		}
		if (!doNotDie)
		{
			flameTime += Time.deltaTime;
			if (flameTime > flameDownTime)
			{
				flameTime = 0;
				setFlameLevel((getFlameLevel() - 1));
			}
		}
	}
	
	public virtual void setFlameLevel(int lvl)
	{
		flameLevel = Mathf.Clamp(lvl, 0, 3);
	}
	
	public virtual int getFlameLevel()
	{
		return flameLevel;
	}
	
	public virtual void Main()
	{
	}
	
}
