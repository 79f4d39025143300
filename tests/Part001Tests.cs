/*
 * Exercises game scripts in a simulated scene. Each test builds GameObjects with the SceneTest
 * helpers and wires the scripts' public fields. It then advances the host by frames or seconds,
 * injects key presses and trigger or collision calls, and asserts on components, scene objects,
 * played audio and the host log. Time runs at the Time stub's fixed 0.02 s a frame, so a second
 * count maps to a frame count. Timing asserts sit on either side of a threshold, such as 2.9 and
 * 3.1 s or 3.9 and 4.1 s, to pin when an event fires.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Part001Tests : SceneTest
{
	/// <summary>
	/// Drives the guy through binary_animation's up and down calls; the torch must follow them,
	/// lighting on the way down and playing its fire and ignite clips in that order.
	/// </summary>
	[Fact]
	public void TorchGuyLightsGoingDownAndIsDefused()
	{
		GameObject guy = Go("torchguy");
		Clips(guy, 1, "up", "down");
		var binanim = Add<binary_animation>(guy);
		var torch = Add<act3_torchguy_trigger>(guy);
		torch.fireSound = new AudioClip("fire");
		torch.igniteSound = new AudioClip("ignite");
		torch.fireObject = Add<ParticleEmitter>(Go("fire"));
		Host.Frame();
		binanim.up();
		Host.Frames(2);
		Assert.True(torch.isUp);
		Assert.True(guy.animation.IsPlaying("up"));
		binanim.down();
		Host.Frames(3);
		Assert.True(torch.isLit && torch.fireObject.emit && !torch.isUp);
		AudioSource aud = guy.audio;
		Assert.Equal(new[] { "fire", "ignite" }, aud.played.Select(c => c.name));
		Assert.True(aud.isPlaying && guy.animation.IsPlaying("down"));
		// defuse is checked with no frame after it, so the call itself must stop the emitter and
		// the audio.
		torch.defuse();
		Assert.False(torch.isLit || torch.fireObject.emit || aud.isPlaying);
	}

	[Fact]
	public void DistanceIsShownInWordsAndReplacedOnChange()
	{
		LetterController lc = Letters();
		var counter = Add<DistanceCounterController>(Go("distance"));
		counter.topLetterControllerGO = lc.gameObject;
		Host.Frames(2);
		Assert.Equal("one", Text(lc));
		// 2045.9 must read as two thousand forty five, so the fraction is dropped rather than
		// rounded up to 2046; the second argument, 3, must come back as the x velocity of an
		// unparented o(Clone) letter.
		counter.SetDistance(2045.9f, 3);
		Host.Frame();
		Assert.Equal("two thousand forty five", Text(lc));
		Assert.Contains(Host.Scene, go => go.name == "o(Clone)" && go.transform.parent == null && go.rigidbody.velocity.x == 3);
	}

	/// <summary>
	/// The cases cover zero, single digits, teens, round tens, tens joined to units by a space,
	/// hundreds, a skipped zero group (2005 has no hundreds word), the million scale, and
	/// int.MaxValue, 2,147,483,647, for the billion group.
	/// </summary>
	[Theory]
	[InlineData(0, "zero")]
	[InlineData(7, "seven")]
	[InlineData(13, "thirteen")]
	[InlineData(40, "forty")]
	[InlineData(99, "ninety nine")]
	[InlineData(100, "one hundred")]
	[InlineData(123, "one hundred twenty three")]
	[InlineData(2005, "two thousand five")]
	[InlineData(1000000, "one million")]
	[InlineData(int.MaxValue, "two billion one hundred forty seven million four hundred eighty three thousand six hundred forty seven")]
	public void NumberConverterWritesEachRule(int number, string words)
	{
		Assert.Equal(words, new NumberConverter().changeNumericToWords(number));
	}

	private static GoldCounterController GoldCounter(string[] topTexts, string[] botTexts)
	{
		var gold = Add<GoldCounterController>(Go("gold counter"));
		gold.topTexts = topTexts;
		gold.botTexts = botTexts;
		gold.topLetterControllerGO = Letters().gameObject;
		gold.botLetterControllerGO = Letters().gameObject;
		return gold;
	}

	private static LetterController Top(GoldCounterController gold) { return gold.topLetterControllerGO.GetComponent<LetterController>(); }

	[Fact]
	public void CrowdReactsByAct()
	{
		var crowd = Add<CrowdController>(Go("crowd"));
		// The member's animationControl records in forcedAnimations what the crowd forces on it in
		// acts 2 and 3.
		GameObject member = Child(crowd.gameObject, "member", typeof(Animation), typeof(animationControl));
		GoldCounterController gold = GoldCounter(new[] { "no gold", "one bar" }, new[] { "poor", "rich" });
		// Act 1 reaches the gold counter only through the wingbar's act1_wing_trigger, so that
		// link must be set.
		crowd.wingbarGO = Go("wingbar", typeof(act1_wing_trigger));
		crowd.wingbarGO.GetComponent<act1_wing_trigger>().goldCounterGO = gold.gameObject;
		crowd.actNumber = 1;
		crowd.goldBarThreshold = 0.5f;
		crowd.maxNumFistShakeRepitions = 5;
		Host.Frames(2);
		crowd.ActivateMob(0.5f);
		// KeyName maps KeyCode.T to this same t, so a script polling either form sees the press;
		// both captions must then move from entry 0 to entry 1.
		Host.Press("t");
		Host.Frames(2);
		Assert.Equal("one bar", Text(Top(gold)));
		Assert.Equal("rich", Text(gold.botLetterControllerGO.GetComponent<LetterController>()));

		crowd.actNumber = 2;
		crowd.ActivateMob(0.5f);
		// Checked with no frame run: the act 2 call itself must force fistWave twice.
		Assert.Equal(new[] { "fistWave", "fistWave" }, member.GetComponent<animationControl>().forcedAnimations.Cast<string>());

		crowd.actNumber = 3;
		crowd.arrowPrefab = Prefab("crowd_crossbow_bolt", typeof(MeshRenderer), typeof(Rigidbody), typeof(act3_damage_tower));
		crowd.arrowLocation = Go("arrow location").transform;
		crowd.towerGO = Go("tower");
		crowd.shootSound = new AudioClip("shoot");
		crowd.ActivateMob(0.9f);
		// 0.9 fires no bolt in act 3 while 1 fires exactly one, so the shot starts somewhere above
		// 0.9.
		Assert.Equal(0, Count("crowd_crossbow_bolt(Clone)"));
		crowd.ActivateMob(1);
		Assert.Equal(11, member.GetComponent<animationControl>().forcedAnimations.Count);
		GameObject bolt = GameObject.Find("crowd_crossbow_bolt(Clone)");
		Assert.Same(crowd.towerGO, bolt.GetComponent<act3_damage_tower>().tower);
		// The prefab was built without a destroyMeOffScreen, so the one checked here, with its
		// -250 limit, is added by the crowd.
		Assert.Equal(-250, bolt.GetComponent<destroyMeOffScreen>().ifLowerThenThisDestory);
		Assert.True(bolt.renderer.enabled && bolt.rigidbody.velocity.x > 30 && bolt.rigidbody.velocity.y > 30);
		Assert.Equal("shoot", crowd.audio.played.Single().name);
		Host.Seconds(5);
		// An Object's implicit bool is false once it is destroyed, so this checks that the bolt is
		// gone within five seconds.
		Assert.False(bolt);

		crowd.actNumber = 4;
		crowd.ActivateMob(0.25f);
		Assert.Equal("mob act 4 value 0.25", Host.log.Last());
	}

	[Fact]
	public void HitsDamageTheTowerWhichShakesStepsItsTextAndCrumbles()
	{
		GameObject tower = Go("tower", typeof(act3_tower_controller));
		Clips(tower, 0.1f, "towerShake");
		var controller = tower.GetComponent<act3_tower_controller>();
		controller.numStatesBeforeCrumble = 2;
		controller.towerDamageText = new[] { "s0", "s1", "s2" };
		controller.towerLetterControllerGO = Letters().gameObject;
		controller.towerPieces = Enumerable.Range(0, 3).Select(i => Child(tower, "piece", typeof(Rigidbody))).ToArray();
		foreach (GameObject piece in controller.towerPieces) piece.rigidbody.isKinematic = true;
		GameObject wall = Go("wall", typeof(Collider));
		wall.tag = "TOWER";
		// The bolt carries the name the crowd's clones get; stickChance 1 makes it stick on this
		// hit, and the bolt is gone one second after the last hits.
		GameObject bolt = Go("crowd_crossbow_bolt(Clone)", typeof(Rigidbody), typeof(act3_damage_tower));
		Child(bolt, "trail");
		var boltDamage = bolt.GetComponent<act3_damage_tower>();
		boltDamage.tower = tower;
		boltDamage.numberDamage = 5;
		boltDamage.stickChance = 1;
		boltDamage.arrowLifetime = 1;
		var fire = Add<act3_damage_tower>(Go("fireball"));
		fire.tower = tower;
		Host.Frames(2);
		// One hit on the wall tagged TOWER must shake the tower, show s0 and leave the bolt stuck:
		// parented to the wall, kinematic, with its trail child and its damage script removed.
		Host.Hit(bolt, "OnTriggerEnter", wall.GetComponent<Collider>());
		Host.Frame();
		Assert.True(tower.animation.IsPlaying("towerShake"));
		Assert.Equal("s0", Text(controller.towerLetterControllerGO.GetComponent<LetterController>()));
		Assert.Same(wall.transform, bolt.transform.parent);
		// A destroyed script returned by GetComponent still compares equal to null through
		// Object's == rule.
		Assert.True(bolt.rigidbody.isKinematic && bolt.transform.childCount == 0 && bolt.GetComponent<act3_damage_tower>() == null);
		// After SetFireDamage, three fireball hits must reach caption s2 and break off piece 0,
		// unparented and no longer kinematic.
		fire.SetFireDamage();
		for (int i = 0; i < 3; i++) Host.Hit(fire.gameObject, "OnTriggerEnter", wall.GetComponent<Collider>());
		Host.Frames(2);
		Assert.Equal("s2", Text(controller.towerLetterControllerGO.GetComponent<LetterController>()));
		Assert.Null(controller.towerPieces[0].transform.parent);
		Assert.False(controller.towerPieces[0].rigidbody.isKinematic);
		// Two more hits run past the three captions and leave the text empty; piece 2 breaks off
		// while piece 1 stays, so the log names only pieces 0 and 2.
		for (int i = 0; i < 2; i++) Host.Hit(fire.gameObject, "OnTriggerEnter", wall.GetComponent<Collider>());
		Host.Frames(2);
		Assert.Equal("", Text(controller.towerLetterControllerGO.GetComponent<LetterController>()));
		Assert.Same(tower.transform, controller.towerPieces[1].transform.parent);
		Assert.Null(controller.towerPieces[2].transform.parent);
		Assert.Equal(new[] { "break off 0", "break off 2" }, Host.log.Where(l => l.StartsWith("break off")));
		Assert.Contains("tower state 2, tower damage 20", Host.log);
		Host.Seconds(1);
		Assert.False(bolt);
		Assert.False(tower.animation.isPlaying);
	}

	[Fact]
	public void FireShowsOneFlameOfItsLevelAndDiesDown()
	{
		GameObject fireGO = Go("fire", typeof(AudioSource), typeof(animatedFire));
		var fire = fireGO.GetComponent<animatedFire>();
		fire.flames = Enumerable.Range(0, 5).Select(i => Go("flame" + i, typeof(MeshRenderer))).ToArray();
		fire.flameSounds = new[] { new AudioClip("low"), new AudioClip("mid"), new AudioClip("high") };
		fire.flameDownTime = 1;
		fire.setFlameLevel(7);
		Host.Frame();
		int[] Lit() { return Enumerable.Range(0, 5).Where(i => fire.flames[i].renderer.enabled).ToArray(); }
		// Level 7 must light exactly one flame; either 3 or 4 is accepted.
		Assert.Contains(Assert.Single(Lit()), new[] { 3, 4 });
		Host.Seconds(1.1f);
		// Just past one flameDownTime the level reads 2 with flame 1 or 2 lit, and the sounds so
		// far run high, then mid.
		Assert.Equal(2, fire.getFlameLevel());
		Assert.Contains(Assert.Single(Lit()), new[] { 1, 2 });
		Assert.Equal(new[] { "high", "mid" }, fireGO.audio.played.Select(c => c.name));
		Host.Seconds(3);
		Assert.Equal(0, fire.getFlameLevel());
		Assert.Empty(Lit());
		Assert.False(fireGO.audio.isPlaying);
		// With doNotDie set, the fire must still hold level 1, one flame lit and its audio
		// playing, three seconds after the last setFlameLevel.
		fire.doNotDie = true;
		fire.setFlameLevel(-1);
		fire.setFlameLevel(fire.getFlameLevel() + 1);
		Host.Seconds(3);
		Assert.Equal(1, fire.getFlameLevel());
		Assert.Contains(Assert.Single(Lit()), new[] { 0, 1 });
		Assert.True(fireGO.audio.isPlaying);
	}

	/// <summary>
	/// Builds an ArrowAttack whose one arrow prefab has a feather child, so that the layer can be
	/// checked on a child as well.
	/// </summary>
	private static ArrowAttack Attack(string name)
	{
		var attack = Add<ArrowAttack>(Go(name));
		attack.arrows = new[] { Prefab(name + " arrow", typeof(Rigidbody)) };
		Child(attack.arrows[0], "feather");
		return attack;
	}

	/// <summary>
	/// A disabled ScrollManager used as a player, whose totalDistance the test sets by hand to
	/// decide who leads.
	/// </summary>
	private static ScrollManager Player(float distance)
	{
		var scroller = Add<ScrollManager>(Go("player"));
		scroller.enabled = false;
		scroller.totalDistance = distance;
		return scroller;
	}

	[Fact]
	public void ArrowsFlyTiltedAndBackAndFrontAttacksFireOnceForTheLeaderOrTrailer()
	{
		ArrowAttack attack = Attack("attack");
		attack.ActivateArrow();
		GameObject arrow = GameObject.Find("attack arrow(Clone)");
		float tilt = arrow.transform.eulerAngles.z, scale = arrow.transform.localScale.x;
		// The clone must lean between 250 and about 274 degrees about z and be scaled 9 to 12 on
		// x, but exactly 10 on z.
		Assert.InRange(tilt, 250, 274.01f);
		Assert.InRange(scale, 9, 12);
		Assert.Equal(10, arrow.transform.localScale.z);
		Vector3 push = arrow.constantForce.force;
		Assert.InRange(push.magnitude, 80, 110);
		// Assert.Equal goes through Vector3.Equals, so the push direction need only match the
		// arrow's local up to within 1e-5.
		Assert.Equal(push.normalized, arrow.transform.rotation * Vector3.up);
		Assert.True(arrow.GetComponent<destroyMeOffScreen>() && arrow.GetComponent<onCollisionRemoveForce>());
		// The one child is reached through the Transform enumerator; it must be on layer 8, as the
		// arrow is.
		Assert.Equal(new[] { 8, 8 }, new[] { arrow.layer, arrow.transform.Cast<Transform>().Single().gameObject.layer });

		ScrollManager leader = Player(20), trailer = Player(10);
		var back = Add<BackArrowAttack>(Go("back"));
		back.thisPlayerScroller = leader;
		back.otherPlayerScroller = trailer;
		back.otherPlayerBackAttack = Attack("other back");
		var front = Add<FrontArrowAttack>(Go("front"));
		front.thisPlayerScroller = leader;
		front.otherPlayerScroller = trailer;
		front.otherPlayerFrontAttack = Attack("other front");
		// With the leader at 20 and the trailer at 10, the back attack fires once on the other
		// player between 2.9 and 3.1 s and is then destroyed, while the front attack waits.
		Host.Seconds(2.9f);
		Assert.Equal(0, Count("other back arrow(Clone)"));
		Host.Seconds(0.2f);
		Assert.Equal(1, Count("other back arrow(Clone)"));
		Assert.False(back);
		Assert.True(front);
		// At 5 the leader falls behind the trailer; within two frames the front attack fires once
		// and is destroyed, and the back attack does not fire again.
		leader.totalDistance = 5;
		Host.Frames(2);
		Assert.Equal(1, Count("other back arrow(Clone)"));
		Assert.Equal(1, Count("other front arrow(Clone)"));
		Assert.False(front);
	}

	[Fact]
	public void AsteroidsScrollSpeedBoostsFireArrowsAndDistanceIsShown()
	{
		var race = Add<ScrollManager>(Go("race"));
		race.spawnRight = Go("spawn right").transform;
		race.destroyLeft = Go("destroy left").transform;
		// The asteroid moved just past this x of 100 must be removed a frame later.
		race.destroyLeft.position = new Vector3(100, 0, 0);
		GameObject rock = Prefab("asteroid", typeof(Rigidbody));
		// The collider sits on a child; the spawned clones must carry no collider at any depth.
		Child(rock, "hull", typeof(Collider));
		race.asteroidTypes = new[] { rock };
		var counter = Add<DistanceCounterController>(Go("distance"));
		counter.topLetterControllerGO = Letters().gameObject;
		race.distanceWordControllerGO = counter.gameObject;
		race.arrowsSpawnAtSpeeds = new[] { 10f, 50f };
		race.arrowsSpawnFrequency = new[] { 0.5f, 0.5f };
		race.numberArrowSpawns = new[] { 1, 3 };
		race.arrowSpawner = Go("spawner", typeof(KillerArrows));
		race.arrowSpawner.GetComponent<KillerArrows>().arrows = new[] { Prefab("killer arrow", typeof(Rigidbody)) };
		Host.Frames(10);
		GameObject[] asteroids = Host.Scene.Where(go => go.name == "asteroid(Clone)").ToArray();
		Assert.NotEmpty(asteroids);
		Assert.All(asteroids, a => Assert.Empty(a.GetComponentsInChildren(typeof(Collider))));
		Assert.All(asteroids, a => Assert.InRange(a.transform.position.y, -95, 95));
		asteroids[0].transform.position = new Vector3(100.1f, 0, 0);
		race.increaseSpeed(2);
		// The new speed is checked at once, to 0.01, with no frame run.
		Assert.Equal(70.71f, race.currentSpeed, 0.01f);
		Host.Frame();
		Assert.False(asteroids[0]);
		AsteroidBehavior moving = asteroids[1].GetComponent<AsteroidBehavior>();
		Assert.Equal(race.currentSpeed, moving.currentSpeed);
		// A moving asteroid takes the race's speed and moves at its baseSpeed plus that speed.
		Assert.Equal(moving.baseSpeed + moving.currentSpeed, asteroids[1].rigidbody.velocity.x, 0.01f);
		Host.Seconds(0.5f);
		// Half a second at 70.71, above the 50 entry of arrowsSpawnAtSpeeds, must give three
		// arrows, the count at that entry's index in numberArrowSpawns.
		Assert.Equal(3, Count("killer arrow(Clone)"));
		Assert.Contains("fire 3 arrows", Host.log);
		while (Time.time < 1.02f) Host.Frame();
		// The loop above stops when frameCount reaches 51, where Time.time is 51 × 0.02 = 1.02;
		// the counter must then show totalDistance, truncated to an int, in words.
		Assert.Equal(new NumberConverter().changeNumericToWords((int)race.totalDistance), Text(counter.topLetterControllerGO.GetComponent<LetterController>()));
		// A drag of 10000 must stop the speed at exactly 0 within one frame rather than drive it
		// below 0.
		race.scrollDrag = 10000;
		Host.Frame();
		Assert.Equal(0, race.currentSpeed);
	}

	[Fact]
	public void GoldCaptionsSwapOnceAFrameAndEndWithTheirLists()
	{
		GoldCounterController gold = GoldCounter(new[] { "none", "one", "two" }, new string[0]);
		Host.Frames(2);
		Assert.Equal("none", Text(Top(gold)));
		Assert.Equal("", Text(gold.botLetterControllerGO.GetComponent<LetterController>()));
		// Two gains in the same frame must both count, so after two frames the top shows entry 2.
		gold.AddGold(1);
		gold.AddGold(1);
		Host.Frames(2);
		Assert.Equal("two", Text(Top(gold)));
		// A third gain runs past the three-entry list and leaves the top caption empty.
		gold.AddGold(1);
		Host.Frames(2);
		Assert.Equal("", Text(Top(gold)));
		gold.AddGold(-1);
		Host.Frame();
		gold.AddGold(-1);
		Host.Seconds(4);
		Assert.Equal("one", Text(Top(gold)));
		// After four seconds, the scene's (Clone) objects must number exactly the top letter
		// controller's children.
		Assert.Equal(Top(gold).transform.childCount, Host.Scene.Count(go => go.name.EndsWith("(Clone)")));
	}

	[Fact]
	public void LevelFadesInThenZOrXFadesOutAndLoadsANamedLevel()
	{
		var loader = Add<LevelLoader>(Go("loader"));
		loader.nextLevel = "act4";
		loader.fadeTextureGO = Go("fade", typeof(MeshRenderer));
		// The material stub reads an unset color as white, alpha 1, so an alpha between 0.4 and
		// 0.6 after one second must have been set by the loader.
		Material fade = loader.fadeTextureGO.renderer.material;
		Host.Seconds(1);
		Assert.InRange(fade.GetColor("_TintColor").a, 0.4f, 0.6f);
		Host.Press("z");
		Host.Seconds(1.1f);
		Assert.Equal(0, fade.GetColor("_TintColor").a, 0.02f);
		// x must load act4 after 1.9 s but by 2.1 s.
		Host.Press("x");
		Host.Seconds(1.9f);
		Assert.Null(Application.loadedLevelName);
		Host.Seconds(0.2f);
		Assert.Equal("act4", Application.loadedLevelName);
	}

	[Fact]
	public void AWorkableBoulderEveryFourSecondsWhileTheNestIsEmpty()
	{
		MagicSpells spells = Wizard(true);
		var nest = GameObject.Find("boulder nest").GetComponent<object_present_script>();
		// Counts each drop by the falling-fruit clip played on the spells' audio.
		int Drops() { return spells.audio.played.Count(c => c.name == "fallingFruitAudioClip"); }
		GameObject first = GameObject.Find("workable boulder(Clone)");
		Assert.Equal(1, Drops());
		// The second drop must come between 3.9 and 4.1 s, replace the first boulder and leave one
		// clone.
		Host.Seconds(3.9f);
		Assert.Equal(1, Drops());
		Host.Seconds(0.2f);
		Assert.Equal(2, Drops());
		Assert.False(first);
		Assert.Equal(1, Count("workable boulder(Clone)"));
		nest.connectedObject = GameObject.Find("workable boulder(Clone)");
		Host.Seconds(8);
		Assert.Equal(2, Drops());
	}

	[Fact]
	public void APickaxeDestroysWhatCarriesDestroyedAndLowersTheCountOnce()
	{
		MagicSpells spells = Wizard();
		spells.objLimit = 1;
		var pickaxe = Add<pickAxeTrigger>(Go("pickaxe"));
		Assert.Equal(1, spells.Boulders(Go("rock", typeof(Rigidbody))));
		GameObject rock = GameObject.Find("rock(Clone)");
		rock.AddComponent<destroyed>();
		GameObject plain = Go("plain", typeof(Rigidbody));
		Host.Frame();
		// The collider is on a child, and the destroyed marker is on the rock itself; the same
		// part is hit twice, then a plain rigidbody and a wall without one.
		Collider part = Add<Collider>(Child(rock, "part"));
		Host.Hit(pickaxe.gameObject, "OnTriggerEnter", part);
		Host.Hit(pickaxe.gameObject, "OnTriggerEnter", part);
		Host.Hit(pickaxe.gameObject, "OnTriggerEnter", Add<Collider>(plain));
		Host.Hit(pickaxe.gameObject, "OnTriggerEnter", Add<Collider>(Go("wall")));
		Host.Frame();
		Assert.False(rock);
		Assert.True(plain);
		// Only the marked rock is destroyed; at objLimit 1 the next two Boulders calls must return
		// 1 and then 0.
		Assert.Equal(1, spells.Boulders(plain));
		Assert.Equal(0, spells.Boulders(plain));
	}

	[Fact]
	public void BulletsCostASkullLifeAndBreakItIntoPieces()
	{
		GameObject skullGO = Go("skull", typeof(Rigidbody), typeof(Skull));
		skullGO.rigidbody.useGravity = false;
		// This scale and the 90° turn about z are what the jaw's placement is checked against
		// below.
		skullGO.transform.localScale = new Vector3(2, 3, 1);
		skullGO.transform.position = new Vector3(10, 0, 0);
		skullGO.transform.rotation = Quaternion.Euler(0, 0, 90);
		var skull = skullGO.GetComponent<Skull>();
		skull.life = 2;
		skull.particleObject = Prefab("spark");
		GameObject piece = Prefab("jaw", typeof(Rigidbody));
		piece.rigidbody.useGravity = false;
		piece.transform.position = new Vector3(1, 0, 0);
		skull.explosionObjects = new[] { piece.transform };
		Collider bullet = Add<Collider>(Go("bullet")), stone = Add<Collider>(Go("stone"));
		bullet.tag = "bullet";
		var hit = new Collision(bullet, new ContactPoint(new Vector3(1, 2, 0), Vector3.up), new ContactPoint(new Vector3(3, 4, 0), Vector3.up));
		// An untagged stone collision must cost no life; the bullet hit must cost one and put a
		// spark at each of its two contact points.
		Host.Hit(skullGO, "OnCollisionEnter", new Collision(stone, new ContactPoint()));
		Host.Hit(skullGO, "OnCollisionEnter", hit);
		Assert.Equal(1, skull.life);
		Assert.Equal(new[] { new Vector3(1, 2, 0), new Vector3(3, 4, 0) }, Host.Scene.Where(go => go.name == "spark(Clone)").Select(go => go.transform.position));
		skull.KickForce(50);
		skull.KickTorque(1);
		Host.Frame();
		// With mass 1, Rigidbody.Step adds force / mass × 0.02 to the velocity, so a velocity of 1
		// means KickForce(50) acted as a force of 50 along x; an impulse would give 50.
		Assert.Equal(1, skullGO.rigidbody.velocity.x, 0.01f);
		Assert.True(skullGO.rigidbody.angularVelocity.z > 0);
		Vector3 at = skullGO.transform.position;
		Host.Hit(skullGO, "OnCollisionEnter", hit);
		Host.Frame();
		Assert.False(skullGO);
		// The second bullet hit kills the skull and adds two more sparks, four in all.
		Assert.Equal(4, Count("spark(Clone)"));
		GameObject jaw = GameObject.Find("jaw(Clone)");
		// Scaling local (1, 0, 0) by (2, 3, 1) gives (2, 0, 0), and turning it 90° about z gives
		// (0, 2, 0), the 2 checked on y; on x the jaw has moved one 0.02 s step at its own
		// velocity.
		Assert.Equal(new Vector3(2, 3, 1), jaw.transform.localScale);
		Assert.Equal(2, jaw.transform.position.y - at.y, 0.01f);
		Assert.Equal(at.x + jaw.rigidbody.velocity.x * Time.deltaTime, jaw.transform.position.x, 0.01f);
		Assert.InRange(jaw.rigidbody.velocity.x, 0.5f, 0.8f);
	}

	[Fact]
	public void SmallMotions()
	{
		GameObject target = Go("target");
		var follower = Add<LerpToLocation>(Go("follower"));
		follower.targetTrans = target;
		GameObject shot = Go("shot", typeof(Rigidbody), typeof(angledProjectile));
		shot.rigidbody.useGravity = false;
		GameObject moon = Go("moon", typeof(MoonTimer));
		GameObject floater = Go("floater", typeof(FloatToTopOfScreen), typeof(StartPosition));
		floater.GetComponent<FloatToTopOfScreen>().floatMe = true;
		Host.Frame();
		target.transform.position = new Vector3(3, 4, 5);
		Host.Seconds(1);
		Assert.Equal(target.transform.position, follower.transform.position);
		// The bounds are what one 0.02 s step of a 2950 to 3510 force adds to a mass-1 body with
		// gravity off.
		Assert.InRange(shot.rigidbody.velocity.x, 2950 * 0.02f, 3510 * 0.02f);
		// eulerAngles adds 360 to negative angles, so 359.8 is how a turn of -0.2 degrees about z
		// reads.
		Assert.Equal(359.8f, moon.transform.eulerAngles.z, 0.01f);
		Assert.Equal(5.1f, floater.transform.position.y, 0.01f);
		Assert.Equal(Vector3.zero, floater.GetComponent<StartPosition>().startPosition);
	}
}
