// Stand-in for Unity's Debug: a line to standard output, kept in Host.log; drawing does nothing.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Host.log.Add(line);
			Console.WriteLine(line);
		}

		public static void LogError(object message) { Log("Error: " + message); }

		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
