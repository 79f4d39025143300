// Stand-in for Unity's ForceMode, PlayMode and WrapMode.
namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }
}
