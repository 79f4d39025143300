/*
 * Tests that drive the wizard scene and its scripts through Host by stepping frames or seconds,
 * pressing keys, setting axes and mouse, and delivering hits, then asserting on scene objects,
 * their names, transforms and the Host log. Each test first builds its world with Wizard, Letters,
 * Actor or Victim, because Host is reset per test and holds all scene state. Spawned objects are
 * found by their "(Clone)" names, and LetterController output is read back through Text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Inherits SceneTest, so each test starts from a reset Host with random seed 7 and fails
/// afterwards on any script exception or logged error.
/// </summary>
public class Part002Tests : SceneTest
{
	/// <summary>
	/// KeyboardControl is looked up on the same GameObject as MagicSpells.
	/// </summary>
	private static KeyboardControl Keyboard(MagicSpells spells) { return spells.GetComponent<KeyboardControl>(); }
	private static LetterController SpellText(MagicSpells spells) { return spells.spellTextControllerGO.GetComponent<LetterController>(); }
	/// <summary>
	/// Appends "(Clone)" to each name and sums the counts, so only instantiated copies are counted;
	/// e.g. Clones("arrow_a", "arrow_b") lets an assertion ignore which arrow variant was spawned.
	/// </summary>
	private static int Clones(params string[] names) { return names.Sum(n => Count(n + "(Clone)")); }

	[Fact]
	public void EachSpellKeyCastsItsSpell()
	{
		MagicSpells spells = Wizard();
		Host.Press("effects");
		Host.Frame();
		Assert.True(((Behaviour)spells.myCamera.GetComponent("MotionBlur")).enabled);
		Host.Press("Fire2");
		Host.Frame();
		// Counts are cumulative over the test: the arrow from Fire2 is still present when the next
		// spell adds a second one.
		Assert.Equal(1, Clones("arrow_a", "arrow_b"));
		Host.Press("spawnWorkabeRock");
		Host.Frame();
		Assert.Equal(1, Clones("workable boulder"));
		Assert.Equal(2, Clones("arrow_a", "arrow_b"));
		Host.Press("Jump");
		Host.Frame();
		Assert.Equal(2, Clones("virgin"));
		Host.Press("BoulderSPawn");
		// Two frames pass after BoulderSPawn before ArrowsSpell is pressed.
		Host.Frames(2);
		Host.Press("ArrowsSpell");
		Host.Frame();
		Assert.Equal(2, Clones("drumstick", "apple"));
	}

	[Fact]
	public void WheelStepsTheCursorBothWaysAndChangesWhatArrowsSpellCasts()
	{
		MagicSpells spells = Wizard();
		KeyboardControl kb = Keyboard(spells);
		// A fresh wizard already shows one drumstick clone as its cursor.
		Assert.Equal(1, Clones("prop_drumstick_phys"));
		Host.SetAxis("Mouse ScrollWheel", -1);
		Host.Frame();
		// Two -1 wheel steps, each with its own frame: drumstick, then boulder, then arrow; the +1
		// step later lands back on boulder.
		Host.SetAxis("Mouse ScrollWheel", -1);
		Host.SetMouse(new Vector3(10, 20, 0));
		Host.Frame();
		Assert.Equal("prop_arrow01_phys", kb.cursorObject.name);
		GameObject cursor = GameObject.Find("prop_arrow01_phys(Clone)");
		Assert.True(cursor.rigidbody.isKinematic);
		// The cursor takes the mouse x and y and is placed at z 5: mouse (10, 20, 0) gives (10,
		// 20, 5).
		Assert.Equal(new Vector3(10, 20, 5), cursor.transform.position);
		// Leaving a cursor destroys its clone, so neither earlier cursor remains in the scene.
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
	public void FallingObjectsByCursorNameCountTowardTheLimit()
	{
		MagicSpells spells = Wizard();
		// With a limit of 5, four Boulders casts plus one Arrows cast fill it exactly.
		spells.objLimit = 5;
		GameObject[] cursors = Keyboard(spells).cursorObjects;
		// Boulders returns 1 for each accepted cast; cursor index 1 is not used here.
		foreach (int i in new[] { 0, 2, 3, 4 }) Assert.Equal(1, spells.Boulders(cursors[i]));
		Host.Frames(2);
		spells.Arrows();
		Host.Frame();
		GameObject boulder = Host.Scene.Single(go => go.name.StartsWith("boulder_"));
		Assert.Equal(boulder.transform.localScale.x, boulder.transform.localScale.y);
		Assert.Equal(5, boulder.transform.localScale.z);
		Assert.Equal(new Vector3(10, 10, 0), Host.Scene.Single(go => go.name.StartsWith("hat_")).transform.localScale);
		// Layer 8 marks the objects that count toward objLimit.
		GameObject[] fallen = Host.Scene.Where(go => go.layer == 8).ToArray();
		Assert.Equal(5, fallen.Length);
		Assert.Contains(fallen, go => go.name == "nugget(Clone)");
		Assert.Contains(fallen, go => go.name == "prop_carrot_phys(Clone)");
		Assert.Contains(fallen, go => go.name.StartsWith("arrow_"));
		// Heights are recorded so the last assertion can check that every counted object is still
		// falling ten frames later.
		float[] heights = fallen.Select(go => go.transform.position.y).ToArray();
		// At the limit, Boulders returns 0 and the following Arrows adds nothing, so the layer-8
		// count stays at 5.
		Assert.Equal(0, spells.Boulders(cursors[0]));
		spells.Arrows();
		Host.Frames(10);
		Assert.Equal(5, Host.Scene.Count(go => go.layer == 8));
		Assert.All(fallen.Zip(heights), f => Assert.True(f.First.transform.position.y < f.Second));
	}

	[Fact]
	public void OtherSpellsMoveTheirTargets()
	{
		MagicSpells spells = Wizard();
		Vector3 skyStart = spells.goldSky.transform.position;
		spells.GoldCloud();
		Host.Seconds(1);
		// The sky moves more than 50 units in +x within one second and is back at its start by 3.5
		// seconds.
		Assert.True(spells.goldSky.transform.position.x > skyStart.x + 50);
		Host.Seconds(2.5f);
		Assert.Equal(skyStart, spells.goldSky.transform.position);

		spells.SpawnCarrotMissles();
		Host.Frame();
		// Each actor gets a carrot missile clone as its last child.
		Assert.All(spells.actors, a => Assert.Equal("carrot missile(Clone)", a.transform.Cast<Transform>().Last().name));
		Host.Seconds(30);
		Assert.Contains("switch to 3", Host.log);

		spells.HeadsOff();
		spells.HatsOff();
		spells.StealVirgins();
		Host.Frame();
		GameObject head = spells.actorHeads[0], hat = spells.hatsOnHeads[0], virgin = GameObject.Find("virgin(Clone)");
		// Heads and hats are unparented; the head keeps exactly one child.
		Assert.True(head.transform.parent == null && hat.transform.parent == null);
		Assert.Equal(1, head.transform.childCount);
		Assert.True(spells.actors[0].animation.IsPlaying("death1"));
		Vector3 headAt = head.transform.position, hatAt = hat.transform.position, virginAt = virgin.transform.position;
		Host.Frames(20);
		Assert.True(head.transform.position.x < headAt.x);
		Assert.True(hat.transform.position.y < hatAt.y);
		Assert.True(virgin.transform.position.y > virginAt.y);

		spells.MotionBlurOn(true);
		// Two calls with true end with MotionBlur off, so the argument alone does not fix
		// MotionBlur's final state.
		spells.MotionBlurOn(true);
		Assert.Equal(new[] { false, true, false }, new[] { "MotionBlur", "BloomAndLensFlares", "Vignetting" }.Select(e => ((Behaviour)spells.myCamera.GetComponent(e)).enabled));
	}

	[Fact]
	public void CaptionsCycleSkipTheLastCaptionedAndEmptyLists()
	{
		MagicSpells spells = Wizard();
		GameObject[] cursors = Keyboard(spells).cursorObjects;
		// Eight casts on cursor indices 1, 1, 2, 3, 2, 1, 2, 1 with two frames each log only five
		// captions: the second cast on index 1 and the last two casts add none.
		foreach (int i in new[] { 1, 1, 2, 3, 2, 1, 2, 1 })
		{
			spells.Boulders(cursors[i]);
			Host.Frames(2);
		}
		Assert.Equal(new[] { "food from the sky", "hats for all", "eat up", "hats for all", "food from the sky" },
			Host.log.Where(l => l.StartsWith("display spell text ")).Select(l => l.Substring(19)));
		// The on-screen text is still the last caption logged.
		Assert.Equal("food from the sky", Text(SpellText(spells)));
	}

	[Fact]
	public void ObjectCountNeverDropsBelowZeroAndKillsLowerIt()
	{
		MagicSpells spells = Wizard();
		spells.objLimit = 2;
		GameObject nugget = Keyboard(spells).cursorObjects[3];
		// Subtracting 5 from an empty count leaves it at 0: only two nuggets are accepted under a
		// limit of 2, where a count of -5 would have allowed seven.
		spells.ObjectCounter(-5);
		Assert.Equal(1, spells.Boulders(nugget));
		Assert.Equal(1, spells.Boulders(nugget));
		Assert.Equal(0, spells.Boulders(nugget));
		Host.Frame();
		GameObject[] nuggets = Host.Scene.Where(go => go.name == "nugget(Clone)").ToArray();
		var kill = nuggets[0].AddComponent<destroyed>();
		Host.Frame();
		kill.Kill();
		// Calling Kill twice frees only one slot, so one cast succeeds and the next fails.
		kill.Kill();
		Assert.Equal(1, spells.Boulders(nugget));
		Assert.Equal(0, spells.Boulders(nugget));
		var actor = nuggets[1].AddComponent<KillActor>();
		Host.Frame();
		actor.StartCoroutine(actor.DelayedKill(1));
		Host.Seconds(0.9f);
		// At 0.9 s the delayed kill has not fired and the limit is still full.
		Assert.Equal(0, spells.Boulders(nugget));
		Host.Seconds(0.2f);
		// Unity's bool conversion is false once nuggets[1] is destroyed; its slot is then free
		// again.
		Assert.False(nuggets[1]);
		Assert.Equal(1, spells.Boulders(nugget));
	}

	[Fact]
	public void LettersFadeInAndFallAwayWhenRemoved()
	{
		LetterController lc = Letters();
		lc.SetText("ab cd", new FadeInFadeOutBehavior());
		Host.Frames(2);
		Assert.Equal("ab cd", Text(lc));
		GameObject a = GameObject.Find("a(Clone)");
		var stages = a.GetComponent<LetterBehaviorController>();
		// Early in the fade-in the letter's alpha is between 0.01 and 0.5; by 0.5 s it is 1.
		Assert.InRange(a.renderer.material.GetColor("_Color").a, 0.01f, 0.5f);
		Host.Seconds(0.5f);
		Assert.Equal(1, a.renderer.material.GetColor("_Color").a);
		Assert.True(stages.appearBehavior.hasAppeared && stages.displayBehavior.startBehavior);
		lc.RemoveLetters();
		Host.Frames(2);
		// Text reads only the controller's children, so an empty result shows the removed letters
		// were unparented.
		Assert.Equal("", Text(lc));
		Assert.True(stages.removeBehavior.hasBeenRemoved && a.rigidbody.velocity.y < 0);
		Host.Seconds(4);
		Assert.Equal(0, Clones("a", "b", "c", "d"));
		// Removing letters one frame after SetText, before their fade-in completes, still destroys
		// them within four seconds.
		lc.SetText("ab", new FadeInFadeOutBehavior());
		Host.Frame();
		lc.RemoveLetters();
		Host.Seconds(4);
		Assert.Equal(0, Clones("a", "b"));
	}

	[Fact]
	public void LayoutWrapsBreaksSpacesEndsWordsAndDropsWhatDoesNotFit()
	{
		LetterController lc = Letters();
		lc.lineLength = 10;
		// With lineLength 10 this input lays out as the three lines "ab", "cde" and "f   g"; '?'
		// is logged as absent and dropped, and h is not shown.
		lc.SetText("a?b cde$f & g\\h", new FadeInFadeOutBehavior());
		Assert.Equal("ab|cde|f   g", Text(lc));
		Assert.Contains("does not contain ?;", Host.log);
		// SetText while text is still displayed leaves the shown letters unchanged.
		lc.SetText("z", new FadeInFadeOutBehavior());
		Host.Frames(2);
		Assert.Equal("ab|cde|f   g", Text(lc));
		float top = GameObject.Find("a(Clone)").transform.localPosition.y;
		lc.RemoveLetters();
		lc.SetText("k", new FadeInFadeOutBehavior());
		Host.Frames(2);
		lc.RemoveLetters(1);
		lc.SetText("m", new FadeInFadeOutBehavior());
		// After RemoveLetters(1), the new text "m" shows without waiting a frame, on the same top
		// line as the first layout.
		Assert.Equal("m", Text(lc));
		Assert.All(lc.transform.Cast<Transform>(), t => Assert.Equal(top, t.localPosition.y));
		// The removed k leaves with x velocity 1.
		Assert.Equal(1, GameObject.Find("k(Clone)").rigidbody.velocity.x);
	}

	[Fact]
	public void ArrowKeysPageThroughTextsAndOnePastTheEndClears()
	{
		Wizard();
		var pages = GameObject.Find("wizard text").GetComponent<WizardText>();
		LetterController lc = pages.letterControllerGO.GetComponent<LetterController>();
		Assert.Equal("welcome to the siege", Text(lc));
		// Pages are "welcome", "press…" and "the end"; the third right press clears the text and a
		// fourth changes nothing, so currentText stops at 3.
		foreach (string page in new[] { "press the arrow keys|to turn the page", "the   end", "", "" })
		{
			Host.Press("right");
			Host.Frames(2);
			Assert.Equal(page, Text(lc));
		}
		Assert.Equal(3, pages.currentText);
		Host.Press("left");
		Host.Frames(2);
		Assert.Equal("the   end", Text(lc));
		Host.Press("left");
		Host.Frame();
		Host.Press("left");
		// Two left presses only one frame apart still end on the first page after four seconds.
		Host.Seconds(4);
		Assert.Equal("welcome to the siege", Text(lc));
		// No letter remains without a parent, so letters removed while paging are destroyed.
		Assert.DoesNotContain(Host.Scene, go => go.GetComponent<LetterBehaviorController>() && !go.transform.parent);
	}

	/// <summary>An actor with clips of the given length, random animation on, loaded as a scene would be.</summary>
	private static GameObject Actor(float clipLength, params System.Type[] scripts)
	{
		// Every clip gets the same length, and "wave" is both a random name and excluded.
		GameObject actor = Prefab("actor", typeof(Animation), typeof(animationControl), typeof(binary_animation));
		Clips(actor, clipLength, "idle", "cheer", "wave", "death01", "death02", "wake up lower", "up", "down");
		var control = actor.GetComponent<animationControl>();
		control.useRandomAnimation = true;
		control.randomAnimationNames = new[] { "idle", "cheer", "wave" };
		control.randomExcludedAnimationNames = new[] { "wave" };
		foreach (System.Type t in scripts) actor.AddComponent(t);
		Host.Load(actor);
		return actor;
	}

	/// <summary>
	/// Exactly one state must be enabled, or Single throws and the test fails.
	/// </summary>
	private static string Playing(GameObject go) { return go.animation.Cast<AnimationState>().Single(s => s.enabled).name; }

	[Fact]
	public void RandomAnimationsSwitchAfterACycleAndPlayQueuedClipsFirst()
	{
		GameObject actor = Actor(1);
		var control = actor.GetComponent<animationControl>();
		Host.Frame();
		string first = Playing(actor);
		// A random clip plays looping at speed 0.75.
		Assert.Equal(0.75f, actor.animation[first].speed);
		Assert.Equal(WrapMode.Loop, actor.animation[first].wrapMode);
		// With 1 s clips, a different clip plays by 1.4 s, and the excluded "wave" is never picked
		// at random.
		Host.Seconds(1.4f);
		Assert.NotEqual(first, Playing(actor));
		Assert.NotEqual("wave", Playing(actor));
		// A forced clip plays even though it is excluded from random choice.
		control.forcedAnimations.Add("wave");
		Host.Seconds(1.4f);
		Assert.Equal("wave", Playing(actor));
		// A rate of 9 gives speed 6, and changing it by -10 lands at 0 rather than a negative
		// speed.
		control.setAnimateRate("idle", 9);
		Assert.Equal(6, actor.animation["idle"].speed);
		control.changeAnimateRate("idle", -10);
		Assert.Equal(0, actor.animation["idle"].speed);
	}

	[Fact]
	public void ALongClipSwitchesAfterMaxTimeAndASingleNameMayRepeat()
	{
		GameObject actor = Actor(100);
		var control = actor.GetComponent<animationControl>();
		Host.Frame();
		string first = Playing(actor);
		// A 100 s clip still plays at 4.9 s and is replaced by 5.1 s.
		Host.Seconds(4.9f);
		Assert.Equal(first, Playing(actor));
		Host.Seconds(0.2f);
		string second = Playing(actor);
		Assert.NotEqual(first, second);
		// With only one name left, the same clip may be chosen again.
		control.randomAnimationNames = new[] { second };
		Host.Seconds(5.2f);
		Assert.Equal(second, Playing(actor));
	}

	/// <summary>A killable actor and the wizard that collects its heart.</summary>
	private static Killable Victim()
	{
		GameObject wizard = Go("WIZARD", typeof(CollectHeart));
		var hearts = wizard.GetComponent<CollectHeart>();
		hearts.collectionPoint = Go("collection point").transform;
		hearts.collectionPoint.position = new Vector3(10, 0, 0);
		hearts.distanceFromCollection = 2;
		GameObject actor = Actor(1.5f);
		var killable = Add<Killable>(actor);
		killable.actorGO = actor;
		// The heart prefab has a "heart glow" child, which a taken heart no longer has.
		killable.heartPrefab = Prefab("heart", typeof(MeshRenderer));
		Child(killable.heartPrefab, "heart glow");
		Host.Frame();
		return killable;
	}

	[Fact]
	public void AKilledActorDiesOnceGivesItsHeartAndWakesAfterSevenSeconds()
	{
		Killable killable = Victim();
		GameObject actor = killable.actorGO;
		// The actor is raised before it is killed.
		actor.GetComponent<binary_animation>().up();
		killable.KillActor();
		string death = Playing(actor);
		Assert.Contains(death, new[] { "death01", "death02" });
		Assert.Equal(WrapMode.Once, actor.animation[death].wrapMode);
		Assert.False(actor.GetComponent<animationControl>().useRandomAnimation || actor.GetComponent<binary_animation>().alive);
		// A second KillActor on a dying actor spawns no second heart.
		killable.KillActor();
		// 1.6 s is past the 1.5 s death clip, when isDead is set and the heart appears.
		Host.Seconds(1.6f);
		Assert.True(killable.isDead);
		Assert.Equal(1, Count("heart(Clone)"));
		Host.Seconds(7);
		Assert.True(actor.animation.IsPlaying("wake up lower"));
		// Waits up to 100 frames for the actor to be alive again after "wake up lower".
		for (int frame = 0; frame < 100 && !actor.GetComponent<binary_animation>().alive; frame++) Host.Frame();
		Assert.True(actor.GetComponent<animationControl>().useRandomAnimation);
		Assert.True(actor.animation.IsPlaying("up"));
	}

	[Fact]
	public void ATakenHeartFliesToTheCollectionPointShrinksAndGoes()
	{
		Killable killable = Victim();
		killable.KillActor();
		Host.Seconds(1.6f);
		GameObject heart = GameObject.Find("heart(Clone)");
		Assert.True(heart.renderer.enabled);
		Assert.Equal(8, heart.layer);
		Assert.Equal(0, heart.transform.childCount);
		Host.Seconds(0.5f);
		// Half a second after appearing, the heart is between x 1 and 9 on its way to the point at
		// x 10, and scaled above 1.
		Assert.InRange(heart.transform.position.x, 1, 9);
		Assert.True(heart.transform.localScale.x > 1);
		Host.Seconds(2);
		Assert.False(heart);
	}

	[Fact]
	public void AnActorSleepsThenWakesAndGoesUpOrDownWhenReversed()
	{
		foreach (bool reversed in new[] { false, true })
		{
			GameObject actor = Actor(1, typeof(WakeUpFromDeath));
			var wake = actor.GetComponent<WakeUpFromDeath>();
			wake.reverseStartAnimation = reversed;
			// A sleeping actor starts not alive, with random animation off and nothing playing.
			Assert.False(actor.GetComponent<animationControl>().useRandomAnimation || actor.GetComponent<binary_animation>().alive);
			Assert.False(actor.animation.isPlaying);
			// "wake up lower" starts by 4.02 s; 1.08 s later the actor plays "up", or "down" when
			// reversed.
			Host.Seconds(4.02f);
			Assert.True(actor.animation.IsPlaying("wake up lower"));
			Assert.True(actor.GetComponent<animationControl>().useRandomAnimation);
			Host.Seconds(1.08f);
			Assert.True(actor.animation.IsPlaying(reversed ? "down" : "up"));
		}
		// Without animationControl the actor still wakes, and binary animation goes up.
		GameObject sleeper = Prefab("sleeper", typeof(Animation), typeof(binary_animation));
		Clips(sleeper, 1, "wake up lower", "up", "down");
		sleeper.AddComponent<WakeUpFromDeath>();
		Host.Load(sleeper);
		Host.Seconds(5.1f);
		Assert.True(sleeper.animation.IsPlaying("up"));
	}

	/// <summary>
	/// Counts calls to binary_animation_trigger_counter_func, which the test uses to see how often
	/// the counter fired.
	/// </summary>
	public class Receiver : MonoBehaviour
	{
		public int calls;
		public void binary_animation_trigger_counter_func() { calls++; }
	}

	[Fact]
	public void EdgesCountUpToTheChosenHitsOnlyWhileSomethingIsPresent()
	{
		GameObject counterGO = Go("counter", typeof(binary_animation_trigger_counter), typeof(Receiver), typeof(object_present_disable_binary_animation_trigger_counter));
		var counter = counterGO.GetComponent<binary_animation_trigger_counter>();
		// Equal minHits and maxHits fix the needed hit count at 2.
		counter.minHits = counter.maxHits = 2;
		counterGO.GetComponent<object_present_disable_binary_animation_trigger_counter>().bintrig = counter;
		var nest = Add<object_present_script>(Go("nest"));
		nest.targetObject = counterGO;
		GameObject lever = Go("lever", typeof(binary_animation_trigger_script), typeof(binary_animation));
		Clips(lever, 1, "up", "down");
		var trigger = lever.GetComponent<binary_animation_trigger_script>();
		trigger.triggerObject = counterGO;
		trigger.triggerSound = new AudioClip("click");
		var binanim = lever.GetComponent<binary_animation>();
		Host.Frame();
		// The ground entering the nest's trigger marks something as present there.
		Host.Hit(nest.gameObject, "OnTriggerEnter", Add<Collider>(Go("ground")));
		// Each round makes two up/down moves with three frames after each move; before the second
		// round the lever becomes the nest's connectedObject.
		for (int round = 0; round < 2; round++)
		{
			for (int hit = 0; hit < 2; hit++)
			{
				binanim.up();
				Host.Frames(3);
				binanim.down();
				Host.Frames(3);
			}
			nest.connectedObject = lever;
		}
		// Across both rounds the counter fires once, and the eight moves play the click four
		// times.
		Assert.Equal(1, counterGO.GetComponent<Receiver>().calls);
		Assert.Equal(4, lever.audio.played.Count);
	}

	[Fact]
	public void OffScreenTimedAndCollidedObjectsAreCleanedUp()
	{
		GameObject high = Go("high", typeof(destroyMeOffScreen)), low = Go("low", typeof(destroyMeOffScreen));
		high.GetComponent<destroyMeOffScreen>().killDuration = 5;
		high.transform.position = new Vector3(0, 40, 0);
		low.transform.position = new Vector3(0, -60, 0);
		GameObject timed = Go("timed", typeof(DestroyOverTimeEffect));
		timed.GetComponent<DestroyOverTimeEffect>().destroytime = 1;
		GameObject pushed = Go("pushed", typeof(Rigidbody), typeof(ConstantForce), typeof(onCollisionRemoveForce));
		Host.Frame();
		// An object at y -60 is destroyed on the first frame; one at y 40 survives four frames and
		// is gone by six.
		Assert.False(low);
		Host.Frames(3);
		Assert.True(high);
		Host.Frames(2);
		Assert.False(high);
		Host.Hit(pushed, "OnCollisionEnter", new Collision(Add<Collider>(Go("wall"))));
		Host.Seconds(0.1f);
		// A collision removes the ConstantForce within 0.1 s.
		Assert.Null(pushed.constantForce);
		Host.Seconds(0.9f);
		Assert.False(timed);
	}

	[Fact]
	public void BinaryAnimationKeepsASwitchWhileNotAliveAndIgnoresNoChange()
	{
		GameObject actor = Go("actor");
		Clips(actor, 1, "up", "down");
		var binanim = Add<binary_animation>(actor);
		binanim.down();
		binanim.setUp();
		Host.Frame();
		// down then setUp before any frame leave no trigger and start no animation.
		Assert.False(binanim.isTriggerDown() || binanim.isTriggerUp() || actor.animation.isPlaying);
		binanim.alive = false;
		binanim.down();
		Host.Frame();
		// While not alive, a switch is recorded and kept but not played.
		Assert.True(binanim.isTriggerDown() && binanim.needToSetAnimation);
		Assert.False(actor.animation.isPlaying);
		binanim.alive = true;
		Host.Frame();
		Assert.False(binanim.isTriggerDown() || binanim.needToSetAnimation);
		// Once alive again, the next frame plays the kept switch and clears both flags.
		Assert.True(actor.animation.IsPlaying("down"));
	}
}
