// Stand-in for Unity's GameObject: components by type or class name, SendMessage, Find and prefabs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }

		/// <summary>In the scene: not destroyed and not part of a prefab.</summary>
		internal bool live
		{
			get
			{
				if (destroyed) return false;
				for (Transform t = transform; t != null; t = t.parent) if (t.gameObject.prefab) return false;
				return true;
			}
		}

		public Component AddComponent(Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract) return null;
			if ((type == typeof(Rigidbody) || type == typeof(ConstantForce)) && GetComponent(type) != null) return null;
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (live && c is MonoBehaviour mb) Host.Invoke(mb, "Awake");
			return c;
		}

		public Component AddComponent(string className)
		{
			Type type = Host.FindType(className);
			if (type == null) Debug.LogError("AddComponent: no class named " + className);
			return AddComponent(type);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			if (type == null) return null;
			foreach (Component c in components) if (Alive(c) && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string className) { return GetComponent(Host.FindType(className)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component[] GetComponentsInChildren(Type type)
		{
			var found = new List<Component>();
			foreach (Component c in components) if (Alive(c) && type.IsInstanceOfType(c)) found.Add(c);
			foreach (Transform child in transform) found.AddRange(child.gameObject.GetComponentsInChildren(type));
			return found.ToArray();
		}

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && Alive(mb) && Host.Invoke(mb, methodName)) received = true;
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// A path such as "parent/child" matches nothing here, while Unity's Find follows it.
			foreach (GameObject go in Host.objects) if (go.live && go.name == name) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag gives null here, while Unity throws for a tag not defined in the
			// project.
			foreach (GameObject go in Host.objects) if (go.live && go.tag == tag) return go;
			return null;
		}

		internal GameObject CopyHierarchy(Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { tag = tag, layer = layer };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform || !Alive(c)) continue;
				Component cc = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType(), true) : (Component)c.Clone();
				cc.gameObject = copy;
				cc.AfterClone();
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform)
			{
				GameObject childCopy = child.gameObject.CopyHierarchy(map);
				childCopy.transform.SetParentLocal(copy.transform);
			}
			return copy;
		}

		internal override void DestroyNow()
		{
			// Calls no OnDisable or OnDestroy, which Unity calls on each script of a destroyed
			// object.
			foreach (Transform child in transform) child.gameObject.DestroyNow();
			foreach (Component c in components) c.destroyed = true;
			transform.SetParentLocal(null);
			Host.objects.Remove(this);
			destroyed = true;
		}
	}
}
