using System.Linq;
using UnityEngine;
using Xunit;

public class Part002Tests : SceneTest
{
	private static KeyboardControl Keyboard(MagicSpells spells) { return spells.GetComponent<KeyboardControl>(); }
	private static LetterController SpellText(MagicSpells spells) { return spells.spellTextControllerGO.GetComponent<LetterController>(); }
	private static int Clones(params string[] names) { return names.Sum(n => Count(n + "(Clone)")); }

	[Fact]
	public void Job14_EachSpellKeyCastsItsSpell()
	{
		MagicSpells spells = Wizard();
		Host.Press("effects");
		Host.Frame();
		Assert.True(((Behaviour)spells.myCamera.GetComponent("MotionBlur")).enabled);
		Host.Press("Fire2");
		Host.Frame();
		Assert.Equal(1, Clones("arrow_a", "arrow_b"));
		Host.Press("spawnWorkabeRock");
		Host.Frame();
		Assert.Equal(1, Clones("workable boulder"));
		Assert.Equal(2, Clones("arrow_a", "arrow_b"));
		Host.Press("Jump");
		Host.Frame();
		Assert.Equal(2, Clones("virgin"));
		Host.Press("BoulderSPawn");
		Host.Frames(2);
		Host.Press("ArrowsSpell");
		Host.Frame();
		Assert.Equal(2, Clones("drumstick", "apple"));
	}

	[Fact]
	public void Job15_WheelStepsTheCursorBothWaysAndChangesWhatArrowsSpellCasts()
	{
		MagicSpells spells = Wizard();
		KeyboardControl kb = Keyboard(spells);
		Assert.Equal(1, Clones("prop_drumstick_phys"));
		Host.SetAxis("Mouse ScrollWheel", -1);
		Host.Frame();
		Host.SetAxis("Mouse ScrollWheel", -1);
		Host.SetMouse(new Vector3(10, 20, 0));
		Host.Frame();
		Assert.Equal("prop_arrow01_phys", kb.cursorObject.name);
		GameObject cursor = GameObject.Find("prop_arrow01_phys(Clone)");
		Assert.True(cursor.rigidbody.isKinematic);
		Assert.Equal(new Vector3(10, 20, 5), cursor.transform.position);
		Assert.Equal(0, Clones("prop_drumstick_phys", "prop_boulder01_phys"));
		Host.SetMouse(new Vector3(-5, 0, 0));
		Host.Press("ArrowsSpell");
		Host.Frame();
		Assert.Equal(new Vector3(-5, 0, 5), cursor.transform.position);
		Assert.Equal(1, Clones("arrow_a", "arrow_b"));
		Host.SetAxis("Mouse ScrollWheel", 1);
		Host.Frame();
		Assert.Equal("prop_boulder01_phys", kb.cursorObject.name);
	}

	[Fact]
	public void Job16_FallingObjectsByCursorNameCountTowardTheLimit()
	{
		MagicSpells spells = Wizard();
		spells.objLimit = 5;
		GameObject[] cursors = Keyboard(spells).cursorObjects;
		foreach (int i in new[] { 0, 2, 3, 4 }) Assert.Equal(1, spells.Boulders(cursors[i]));
		Host.Frames(2);
		spells.Arrows();
		Host.Frame();
		GameObject boulder = Host.Scene.Single(go => go.name.StartsWith("boulder_"));
		Assert.Equal(boulder.transform.localScale.x, boulder.transform.localScale.y);
		Assert.Equal(5, boulder.transform.localScale.z);
		Assert.Equal(new Vector3(10, 10, 0), Host.Scene.Single(go => go.name.StartsWith("hat_")).transform.localScale);
		GameObject[] fallen = Host.Scene.Where(go => go.layer == 8).ToArray();
		Assert.Equal(5, fallen.Length);
		Assert.Contains(fallen, go => go.name == "nugget(Clone)");
		Assert.Contains(fallen, go => go.name == "prop_carrot_phys(Clone)");
		Assert.Contains(fallen, go => go.name.StartsWith("arrow_"));
		float[] heights = fallen.Select(go => go.transform.position.y).ToArray();
		Assert.Equal(0, spells.Boulders(cursors[0]));
		spells.Arrows();
		Host.Frames(10);
		Assert.Equal(5, Host.Scene.Count(go => go.layer == 8));
		Assert.All(fallen.Zip(heights), f => Assert.True(f.First.transform.position.y < f.Second));
	}

	[Fact]
	public void Job17_OtherSpellsMoveTheirTargets()
	{
		MagicSpells spells = Wizard();
		Vector3 skyStart = spells.goldSky.transform.position;
		spells.GoldCloud();
		Host.Seconds(1);
		Assert.True(spells.goldSky.transform.position.x > skyStart.x + 50);
		Host.Seconds(2.5f);
		Assert.Equal(skyStart, spells.goldSky.transform.position);

		spells.SpawnCarrotMissles();
		Host.Frame();
		Assert.All(spells.actors, a => Assert.Equal("carrot missile(Clone)", a.transform.Cast<Transform>().Last().name));
		Host.Seconds(30);
		Assert.Contains("switch to 3", Host.log);

		spells.HeadsOff();
		spells.HatsOff();
		spells.StealVirgins();
		Host.Frame();
		GameObject head = spells.actorHeads[0], hat = spells.hatsOnHeads[0], virgin = GameObject.Find("virgin(Clone)");
		Assert.True(head.transform.parent == null && hat.transform.parent == null);
		Assert.Equal(1, head.transform.childCount);
		Assert.True(spells.actors[0].animation.IsPlaying("death1"));
		Vector3 headAt = head.transform.position, hatAt = hat.transform.position, virginAt = virgin.transform.position;
		Host.Frames(20);
		Assert.True(head.transform.position.x < headAt.x);
		Assert.True(hat.transform.position.y < hatAt.y);
		Assert.True(virgin.transform.position.y > virginAt.y);

		spells.MotionBlurOn(true);
		spells.MotionBlurOn(true);
		Assert.Equal(new[] { false, true, false }, new[] { "MotionBlur", "BloomAndLensFlares", "Vignetting" }.Select(e => ((Behaviour)spells.myCamera.GetComponent(e)).enabled));
	}

	[Fact]
	public void Job18_CaptionsCycleSkipTheLastCaptionedAndEmptyLists()
	{
		MagicSpells spells = Wizard();
		GameObject[] cursors = Keyboard(spells).cursorObjects;
		foreach (int i in new[] { 1, 1, 2, 3, 2, 1, 2, 1 })
		{
			spells.Boulders(cursors[i]);
			Host.Frames(2);
		}
		Assert.Equal(new[] { "food from the sky", "hats for all", "eat up", "hats for all", "food from the sky" },
			Host.log.Where(l => l.StartsWith("display spell text ")).Select(l => l.Substring(19)));
		Assert.Equal("food from the sky", Text(SpellText(spells)));
	}

	[Fact]
	public void Job19_ObjectCountNeverDropsBelowZeroAndKillsLowerIt()
	{
		MagicSpells spells = Wizard();
		spells.objLimit = 2;
		GameObject nugget = Keyboard(spells).cursorObjects[3];
		spells.ObjectCounter(-5);
		Assert.Equal(1, spells.Boulders(nugget));
		Assert.Equal(1, spells.Boulders(nugget));
		Assert.Equal(0, spells.Boulders(nugget));
		Host.Frame();
		GameObject[] nuggets = Host.Scene.Where(go => go.name == "nugget(Clone)").ToArray();
		var kill = nuggets[0].AddComponent<destroyed>();
		Host.Frame();
		kill.Kill();
		kill.Kill();
		Assert.Equal(1, spells.Boulders(nugget));
		Assert.Equal(0, spells.Boulders(nugget));
		var actor = nuggets[1].AddComponent<KillActor>();
		Host.Frame();
		actor.StartCoroutine(actor.DelayedKill(1));
		Host.Seconds(0.9f);
		Assert.Equal(0, spells.Boulders(nugget));
		Host.Seconds(0.2f);
		Assert.False(nuggets[1]);
		Assert.Equal(1, spells.Boulders(nugget));
	}

	[Fact]
	public void Job20_LettersFadeInAndFallAwayWhenRemoved()
	{
		LetterController lc = Letters();
		lc.SetText("ab cd", new FadeInFadeOutBehavior());
		Host.Frames(2);
		Assert.Equal("ab cd", Text(lc));
		GameObject a = GameObject.Find("a(Clone)");
		var stages = a.GetComponent<LetterBehaviorController>();
		Assert.InRange(a.renderer.material.GetColor("_Color").a, 0.01f, 0.5f);
		Host.Seconds(0.5f);
		Assert.Equal(1, a.renderer.material.GetColor("_Color").a);
		Assert.True(stages.appearBehavior.hasAppeared && stages.displayBehavior.startBehavior);
		lc.RemoveLetters();
		Host.Frames(2);
		Assert.Equal("", Text(lc));
		Assert.True(stages.removeBehavior.hasBeenRemoved && a.rigidbody.velocity.y < 0);
		Host.Seconds(4);
		Assert.Equal(0, Clones("a", "b", "c", "d"));
	}

	[Fact]
	public void Job20_LayoutWrapsBreaksSpacesEndsWordsAndDropsWhatDoesNotFit()
	{
		LetterController lc = Letters();
		lc.lineLength = 10;
		lc.SetText("a?b cde$f & g\\h", new FadeInFadeOutBehavior());
		Assert.Equal("ab|cde|f   g", Text(lc));
		Assert.Contains("does not contain ?;", Host.log);
		lc.SetText("z", new FadeInFadeOutBehavior());
		Host.Frames(2);
		Assert.Equal("ab|cde|f   g", Text(lc));
		float top = GameObject.Find("a(Clone)").transform.localPosition.y;
		lc.RemoveLetters();
		lc.SetText("k", new FadeInFadeOutBehavior());
		Host.Frames(2);
		lc.RemoveLetters(1);
		lc.SetText("m", new FadeInFadeOutBehavior());
		Assert.Equal("m", Text(lc));
		Assert.All(lc.transform.Cast<Transform>(), t => Assert.Equal(top, t.localPosition.y));
		Assert.Equal(1, GameObject.Find("k(Clone)").rigidbody.velocity.x);
	}
}
