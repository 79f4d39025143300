// Stand-in for the Unity editor/player loop: what Unity itself does to run the scripts. The host (the
// example or a test) builds the scene, makes prefabs, steps frames, presses input and delivers hits.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		private static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();

		/// <summary>Every line Debug wrote, errors first marked "Error: ".</summary>
		public static readonly List<string> log = new List<string>();

		/// <summary>Exceptions the scripts threw; Unity logs them and goes on with the frame.</summary>
		public static readonly List<Exception> exceptions = new List<Exception>();

		/// <summary>The scene's live objects.</summary>
		public static GameObject[] Scene { get { return objects.Where(go => go.live).ToArray(); } }

		/// <summary>Empties the scene and starts time, input and the log anew.</summary>
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			destroys.Clear();
			log.Clear();
			exceptions.Clear();
			Time.frameCount = 0;
			Input.Reset();
			Application.loadedLevelName = null;
		}

		/// <summary>A prefab: a GameObject that is not in the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name) { prefab = true }; }

		/// <summary>Loads built objects into the scene, as Unity loads a scene: their fields are set, then Awake runs.</summary>
		public static void Load(params GameObject[] roots)
		{
			foreach (GameObject root in roots) root.prefab = false;
			foreach (GameObject root in roots)
				foreach (MonoBehaviour mb in root.GetComponentsInChildren(typeof(MonoBehaviour))) Invoke(mb, "Awake");
		}

		public static void Press(string name) { Input.Press(name); }
		public static void Hold(string name) { Input.Hold(name); }
		public static void Release(string name) { Input.Release(name); }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void SetMouse(Vector3 position) { Input.mousePosition = position; }

		/// <summary>Delivers a hit: calls method (OnTriggerEnter, OnCollisionEnter, ...) with arg on the object's scripts.</summary>
		public static void Hit(GameObject target, string method, object arg)
		{
			foreach (MonoBehaviour mb in target.components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo m = FindMethod(mb.GetType(), method, new[] { arg.GetType() }) ?? FindMethod(mb.GetType(), method, Type.EmptyTypes);
				if (m != null) Run(mb, () => { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); return true; });
			}
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
		public static void Seconds(float seconds) { Frames((int)Math.Ceiling(seconds / Time.deltaTime - 0.001f)); }

		/// <summary>One frame: Start, FixedUpdate, the physics step, Update, animation, coroutines, then destroys due.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			MonoBehaviour[] scripts = Live<MonoBehaviour>();
			StartAll(scripts);
			foreach (MonoBehaviour mb in scripts) if (Runs(mb) && mb.started) Invoke(mb, "FixedUpdate");
			foreach (Rigidbody rb in Live<Rigidbody>()) rb.Step(Time.fixedDeltaTime);
			foreach (MonoBehaviour mb in scripts) if (Runs(mb) && mb.started) Invoke(mb, "Update");
			foreach (Animation a in Live<Animation>()) a.Step(Time.deltaTime);
			foreach (Coroutine co in coroutines.ToArray()) if (!co.done && co.Due) co.Step();
			coroutines.RemoveAll(co => co.done);
			// Scripts added during the frame, and those their Start adds, start before it ends.
			while (StartAll(Live<MonoBehaviour>())) { }
			foreach (var due in destroys.ToArray())
				if (due.Value <= Time.time + 0.0001f)
				{
					destroys.Remove(due);
					if (Object.Alive(due.Key)) due.Key.DestroyNow();
				}
			Input.EndFrame();
		}

		/// <summary>Runs Start on those of the scripts not yet started; false when there were none.</summary>
		private static bool StartAll(MonoBehaviour[] scripts)
		{
			bool any = false;
			foreach (MonoBehaviour mb in scripts)
				if (Runs(mb) && !mb.started)
				{
					mb.started = any = true;
					Invoke(mb, "Start");
				}
			return any;
		}

		private static bool Runs(MonoBehaviour mb) { return Object.Alive(mb) && mb.enabled && mb.gameObject.live; }

		private static T[] Live<T>() where T : Component
		{
			return objects.Where(go => go.live).SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		internal static void ScheduleDestroy(Object obj, float when) { destroys.Add(new KeyValuePair<Object, float>(obj, when)); }

		/// <summary>Calls a script's parameterless method by name, as Unity calls Start or a message; false when it has none.</summary>
		internal static bool Invoke(MonoBehaviour mb, string method)
		{
			MethodInfo m = FindMethod(mb.GetType(), method, Type.EmptyTypes);
			if (m == null) return false;
			Run(mb, () => { m.Invoke(mb, null); return true; });
			return true;
		}

		private static MethodInfo FindMethod(Type type, string name, Type[] parameters)
		{
			var key = (type, name, parameters.Length > 0 ? parameters[0] : null);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, parameters, null);
			return methods[key] = found;
		}

		/// <summary>Runs script code as Unity does: an exception is logged and the frame goes on.</summary>
		internal static bool Run(MonoBehaviour mb, Func<bool> body)
		{
			try
			{
				return body();
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				exceptions.Add(e);
				Debug.LogError(mb.GetType().Name + " on " + mb.name + ": " + e);
				return false;
			}
		}

		internal static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type found)) return found;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try { all = assembly.GetTypes(); }
				catch (ReflectionTypeLoadException e) { all = e.Types.Where(t => t != null).ToArray(); }
				found = all.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
				if (found != null) break;
			}
			if (found != null) types[name] = found;
			return found;
		}
	}
}
