// Stand-in for Unity's Component: the owner's shortcuts and component lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public ConstantForce constantForce { get { return gameObject.constantForce; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string className) { return gameObject.GetComponent(className); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }

		internal override void DestroyNow()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}

		/// <summary>Deep-copies what a copy must not share with its original.</summary>
		internal virtual void AfterClone() { }

		/// <summary>Copies the original's serialized fields, pointing references into the copied hierarchy at the copies.</summary>
		internal virtual void CopyFields(Component original, Dictionary<Object, Object> map) { }
	}
}
