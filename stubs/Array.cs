// Stand-in for UnityScript.Lang.Array, the dynamic array of the scripts' original language.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		private readonly ArrayList items = new ArrayList();

		public void Add(object value) { items.Add(value); }
		public void Remove(object value) { items.Remove(value); }
		public IEnumerator GetEnumerator() { return items.ToArray().GetEnumerator(); }
	}
}
