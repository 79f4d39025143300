// Stand-in for Unity's AudioSource: makes no sound; records what played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }

		/// <summary>Every clip played, by Play or PlayOneShot, in order.</summary>
		public List<AudioClip> played = new List<AudioClip>();

		public void Play()
		{
			isPlaying = true;
			played.Add(clip);
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip oneShot) { played.Add(oneShot); }
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { played.Add(oneShot); }

		internal override void AfterClone() { played = new List<AudioClip>(); }
	}
}
