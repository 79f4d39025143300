// Stand-in for Unity's UnityEngine.Object: names, Instantiate, deferred Destroy and Unity's null rule.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static implicit operator bool(Object o) { return Alive(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !Alive(a), bNull = !Alive(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject or Component can be copied here; any other Object, such as a
			// Material, fails this cast, whereas Unity clones it.
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.CopyHierarchy(map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map) if (pair.Value is Component cc) cc.CopyFields((Component)pair.Key, map);
			foreach (var pair in map) if (pair.Value is MonoBehaviour mb) Host.Invoke(mb, "Awake");
			return original is Component ? map[original] : copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is Component c ? c.transform : ((GameObject)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (Alive(obj)) Host.ScheduleDestroy(obj, Time.time + t); }

		internal virtual void DestroyNow() { destroyed = true; }

		internal Object Clone() { return (Object)MemberwiseClone(); }
	}
}
