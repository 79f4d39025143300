// Stand-in for Unity's Input: keys and buttons by name, axes and the mouse, set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		private static readonly HashSet<string> down = new HashSet<string>();
		private static readonly HashSet<string> held = new HashSet<string>();
		private static readonly HashSet<string> heldThisFrame = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; internal set; }

		public static bool anyKey { get { return held.Count + heldThisFrame.Count > 0; } }

		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(KeyName(key)); }
		/// <summary>
		/// Buttons and axes are read here by plain name, and an unknown name gives false or 0;
		/// Unity resolves them through its Input Manager and throws for a name not defined there.
		/// </summary>
		public static bool GetButtonDown(string name) { return down.Contains(name); }
		public static bool GetButton(string name) { return held.Contains(name) || heldThisFrame.Contains(name); }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }

		/// <summary>Unity's name for a key: "a" for KeyCode.A, "right" for KeyCode.RightArrow.</summary>
		private static string KeyName(KeyCode key)
		{
			string name = key.ToString();
			return (name.EndsWith("Arrow") ? name.Substring(0, name.Length - 5) : name).ToLowerInvariant();
		}

		internal static void Press(string name) { down.Add(name); heldThisFrame.Add(name); }
		internal static void Hold(string name) { down.Add(name); held.Add(name); }
		internal static void Release(string name) { held.Remove(name); }

		internal static void EndFrame()
		{
			down.Clear();
			heldThisFrame.Clear();
			axes.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			held.Clear();
			mousePosition = Vector3.zero;
		}
	}
}
