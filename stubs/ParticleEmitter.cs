// Stand-in for Unity's legacy ParticleEmitter: emits nothing; holds emit.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public bool emit;
	}
}
