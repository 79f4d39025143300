// Stand-in for Unity's Renderer: draws nothing; holds enabled and its own material.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		private Material ownMaterial;

		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material()); }
			set { ownMaterial = value; }
		}

		internal override void AfterClone() { if (ownMaterial != null) ownMaterial = ownMaterial.Copy(); }
	}
}
