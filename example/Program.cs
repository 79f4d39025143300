using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does Unity's part for the wizard scene: builds it, then for each line of standard input presses
/// the named input for one frame, runs one second of frames and prints the live objects. It ends
/// with the input or when a level is loaded.
/// </summary>
public static class Program
{
	private const string Wheel = "Mouse ScrollWheel";

	public static void Main()
	{
		WizardScene.Build();
		Host.Seconds(1);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0) continue;
			if (line.StartsWith(Wheel)) Host.SetAxis(Wheel, float.Parse(line.Substring(Wheel.Length), CultureInfo.InvariantCulture));
			else Host.Press(line);
			// Unity would replace the scene on LoadLevel, so the example ends there.
			for (int frame = 0; frame < 50 && Application.loadedLevelName == null; frame++) Host.Frame();
			Console.WriteLine("> " + line + ": " + string.Join(", ", Host.Scene.GroupBy(go => go.name).OrderBy(g => g.Key, StringComparer.Ordinal).Select(g => g.Count() == 1 ? g.Key : g.Key + " x" + g.Count())));
			if (Application.loadedLevelName != null) return;
		}
	}
}
