using System;

using UnityEngine;

/// <summary>
/// Fades the letter's material in from transparent to opaque over fadeTime seconds, then starts
/// its display stage.
/// </summary>
[Serializable]
public class FadeInAppearBehavior : AppearBehavior
{
	public float fadeTime = 0.5f;

	private float alpha;

	public override void Start()
	{
		base.Start();
		alpha = 0;
		SetAlpha(alpha);
	}

	public override void Update()
	{
		if (!hasAppeared)
		{
			alpha = Mathf.Clamp(alpha + Time.deltaTime / fadeTime, 0, 1);
			SetAlpha(alpha);
			if (alpha >= 1)
			{
				hasAppeared = true;
				displayBehavior.startBehavior = true;
			}
		}
	}

	private void SetAlpha(float a)
	{
		Color color = renderer.material.GetColor("_Color");
		color.a = a;
		renderer.material.SetColor("_Color", color);
	}
}
