// Stand-in for Unity's AnimationState: one clip's playback.
namespace UnityEngine
{
	public class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1f;
		public float time;
		public WrapMode wrapMode;
		public bool enabled;
		public float weight;

		public float normalizedTime
		{
			get { return length > 0 ? time / length : 0f; }
			set { time = value * length; }
		}

		/// <summary>
		/// Host-only helper with no Unity counterpart; Animation.AfterClone uses it.
		/// </summary>
		internal object MemberwiseCopy() { return MemberwiseClone(); }
	}
}
