/*
 * A LetterBehavior preset naming the fade-in, display and falling-letters remove component types.
 */
using System;

[Serializable]
public class FadeInFadeOutBehavior : LetterBehavior
{
	public FadeInFadeOutBehavior()
	{
		appearBehavior = "FadeInAppearBehavior";
		displayBehavior = "DisplayBehavior";
		removeBehavior = "FallingLettersRemoveBehavior";
	}
}
