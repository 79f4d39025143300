// Stand-in for Unity's Coroutine: a script's IEnumerator, resumed by the frame loop.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		private readonly MonoBehaviour owner;
		private readonly IEnumerator routine;
		private int resumeFrame;
		private float resumeTime;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Due { get { return Time.frameCount >= resumeFrame && Time.time >= resumeTime - 0.0001f; } }

		internal void Step()
		{
			if (!Object.Alive(owner) || !owner.gameObject.live || !Host.Run(owner, () => routine.MoveNext()))
			{
				done = true;
				return;
			}
			resumeFrame = Time.frameCount + 1;
			// Any yield but WaitForSeconds resumes on the next frame, a yielded Coroutine too,
			// which Unity waits out.
			resumeTime = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
		}
	}
}
