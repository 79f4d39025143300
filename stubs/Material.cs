// Stand-in for Unity's Material: colors by property name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();

		/// <summary>
		/// A color that was never set reads as white here; Unity reads the shader's default.
		/// </summary>
		public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : Color.white; }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }

		internal Material Copy() { return new Material { name = name, colors = new Dictionary<string, Color>(colors) }; }
	}
}
