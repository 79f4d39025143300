// Stand-in for Unity's Texture: a named object with no pixels.
namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}
}
