using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its own scene on the engine stand-in, as the Unity inspector would, and plays
/// Unity's part: it steps frames, presses input and delivers hits. A script exception or
/// logged error fails the test.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		Host.Reset();
		UnityEngine.Random.seed = 7;
	}

	public void Dispose()
	{
		Assert.Empty(Host.exceptions);
		Assert.DoesNotContain(Host.log, line => line.StartsWith("Error: "));
	}

	protected static GameObject Go(string name, params Type[] components)
	{
		var go = new GameObject(name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	protected static GameObject Prefab(string name, params Type[] components)
	{
		GameObject go = Host.Prefab(name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	protected static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	protected static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject go = Go(name, components);
		go.transform.parent = parent.transform;
		return go;
	}

	protected static int Count(string name) { return Host.Scene.Count(go => go.name == name); }

	/// <summary>A loaded LetterController of the example's scene, with its placeholder letters.</summary>
	protected static LetterController Letters()
	{
		LetterController lc = WizardScene.Letters("letters", WizardScene.LetterPrefabs(), Vector3.zero);
		Host.Load(lc.gameObject);
		return lc;
	}

	/// <summary>The letters a LetterController shows, each line read from right to left, lines joined by |.</summary>
	protected static string Text(LetterController lc)
	{
		var lines = lc.transform.Cast<Transform>().GroupBy(t => Math.Round(t.localPosition.y)).OrderByDescending(line => line.Key);
		return string.Join("|", lines.Select(line => string.Concat(line.OrderByDescending(t => t.localPosition.x)
			.Select(t => t.name == "letter_space(Clone)" ? " " : t.name.Replace("(Clone)", ""))).TrimEnd()));
	}

	/// <summary>The example's wizard scene, started; its boulder supply is off unless asked for.</summary>
	protected static MagicSpells Wizard(bool boulderSupply = false)
	{
		GameObject wizard = WizardScene.Build();
		wizard.GetComponent<BoulderManager>().enabled = boulderSupply;
		Host.Frames(2);
		return wizard.GetComponent<MagicSpells>();
	}

	protected static Animation Clips(GameObject go, float length, params string[] names)
	{
		Animation a = go.animation ?? go.AddComponent<Animation>();
		foreach (string n in names) a.AddClip(n, length);
		return a;
	}
}
