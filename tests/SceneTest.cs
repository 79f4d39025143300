using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its own scene on the engine stand-in, as the Unity inspector would, and plays
/// Unity's part: it steps frames, presses input and delivers hits. A script exception fails the test.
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

	/// <summary>A LetterController with one placeholder letter prefab for each character of its alphabet.</summary>
	protected static LetterController Letters(float lineLength = 40, int lines = 3)
	{
		GameObject go = Host.Prefab("letters");
		var lc = go.AddComponent<LetterController>();
		lc.lineLength = lineLength;
		lc.numLinesHigh = lines;
		lc.lineHeight = 2;
		lc.pictoAlphabet = "abcdefghijklmnopqrstuvwxyz 1234567890".Select(c =>
		{
			GameObject letter = Prefab(c == ' ' ? "letter_space" : c.ToString(), typeof(LetterSpacing), typeof(Rigidbody), typeof(MeshRenderer));
			letter.GetComponent<LetterSpacing>().leftMargin = letter.GetComponent<LetterSpacing>().rightMargin = 0.5f;
			return letter;
		}).ToArray();
		go = (GameObject)UnityEngine.Object.Instantiate(go);
		go.name = "letters";
		return go.GetComponent<LetterController>();
	}

	/// <summary>The letters a LetterController shows, line by line, each line read from right to left.</summary>
	protected static string Text(LetterController lc)
	{
		var letters = lc.transform.Cast<Transform>().OrderByDescending(t => Math.Round(t.localPosition.y)).ThenByDescending(t => t.localPosition.x);
		return string.Join("", letters.Select(t => t.name == "letter_space(Clone)" ? " " : t.name.Replace("(Clone)", ""))).Trim();
	}

	protected static Animation Clips(GameObject go, float length, params string[] names)
	{
		Animation a = go.animation ?? go.AddComponent<Animation>();
		foreach (string n in names) a.AddClip(n, length);
		return a;
	}
}
