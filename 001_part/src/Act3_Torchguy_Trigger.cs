/*
 * Lights a torch when the binary_animation component reports trigger-down: it plays the fire and
 * ignite sounds, turns on the fire emitter and sets isLit. A trigger-up report sets isUp, and
 * defuse stops the audio and emission and clears isLit.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class act3_torchguy_trigger : MonoBehaviour
{
	public AudioClip fireSound;
	public AudioClip igniteSound;
	public AudioClip defuseSound;
	private binary_animation binanim;
	private AudioSource aud;
	public ParticleEmitter fireObject;
	public bool isUp;
	public bool isLit;
	public virtual void Start()
	{
		binanim = (binary_animation) GetComponent(typeof(binary_animation));
		// The source is created here in Start, so defuse must not be called before Start has run.
		aud = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		aud.clip = fireSound;
		aud.playOnAwake = false;
	}
	
	public virtual void Update()
	{
		if (binanim.isTriggerUp()) isUp = true;
		if (binanim.isTriggerDown())
		{
			aud.Play();
			aud.PlayOneShot(igniteSound);
			fireObject.emit = true;
			isLit = true;
			isUp = false;
		}
	}
	
	public virtual void defuse()
	{
		aud.Stop();
		if (defuseSound) aud.PlayOneShot(defuseSound);
		fireObject.emit = false;
		isLit = false;
	}
	
	public virtual void Main()
	{
	}
	
}
