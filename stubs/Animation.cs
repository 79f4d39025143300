// Stand-in for Unity's Animation: named clips with lengths whose states advance each frame; no poses.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		private List<AnimationState> states = new List<AnimationState>();

		/// <summary>Host call: gives the Animation a clip of that length (Unity loads clips from assets).</summary>
		public AnimationState AddClip(string name, float length)
		{
			var state = new AnimationState { name = name, length = length };
			states.Add(state);
			return state;
		}

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public bool isPlaying { get { return states.Exists(s => s.enabled); } }

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.enabled;
		}

		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }

		public bool Play(string name, PlayMode mode)
		{
			AnimationState state = this[name];
			if (state == null)
			{
				Debug.LogError("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState other in states) if (other != state) other.enabled = false;
			if (!state.enabled) state.time = 0f;
			state.enabled = true;
			state.weight = 1f;
			return true;
		}

		/// <summary>
		/// Switches at once, as Play does, with no blend; Unity's CrossFade fades over fadeLength,
		/// 0.3 s by default.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name, mode); }

		/// <summary>
		/// Does nothing; in Unity, Sample applies the current states' poses.
		/// </summary>
		public void Sample() { }

		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		internal void Step(float dt)
		{
			foreach (AnimationState state in states)
			{
				if (!state.enabled) continue;
				state.time += dt * state.speed;
				if (state.time < state.length) continue;
				if (state.wrapMode == WrapMode.ClampForever) state.time = state.length;
				else if (state.wrapMode != WrapMode.Loop)
				{
					state.enabled = false;
					state.time = 0f;
				}
			}
		}

		internal override void AfterClone()
		{
			states = states.ConvertAll(s => (AnimationState)s.MemberwiseCopy());
		}
	}
}
