// Stand-in for Unity's MonoBehaviour: script components, their serialized fields and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine(this, routine);
			Host.coroutines.Add(co);
			co.Step();
			return co;
		}

		public static void print(object message) { Debug.Log(message); }

		internal override void CopyFields(Component original, Dictionary<Object, Object> map)
		{
			enabled = ((Behaviour)original).enabled;
			// Only public fields are copied here, so a private [SerializeField] field keeps its
			// default in the clone, unlike Unity; lists and other non-array objects are shared
			// rather than copied.
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly) f.SetValue(this, Remap(f.GetValue(original), map));
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}
