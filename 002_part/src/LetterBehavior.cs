/*
 * Names, as strings, the three component types a letter is given.
 */
using System;

[Serializable]
public class LetterBehavior
{
	public string appearBehavior;

	public string displayBehavior;

	public string removeBehavior;
}
