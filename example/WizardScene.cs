/*
 * Scene makes each top-level object as a prefab, so it is not live and AddComponent runs no Awake
 * on it, and records it in roots; Child hangs unregistered objects under a parent, and Props and
 * LetterPrefabs make prefabs that are never loaded. Build wires every field, with Crowd and Actor
 * adding more roots, and only then passes roots to Host.Load, which clears their prefab flag and
 * runs Awake through each root's children. Objects made by Host.Prefab alone stay prefabs, outside
 * Host.Scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the wizard scene from blank placeholder objects (no art, no scene file), as Unity loads a
/// scene: each object is built with its fields set as the inspector would, then all are loaded.
/// Prefabs and the objects the scripts compare carry the names the scripts compare.
/// </summary>
public static class WizardScene
{
	/// <summary>
	/// Prefab i of LetterPrefabs is made for character i here: 26 letters, the space, then the
	/// digits 1 to 9 and 0, 37 in all.
	/// </summary>
	public const string Alphabet = "abcdefghijklmnopqrstuvwxyz 1234567890";

	/// <summary>
	/// Static, so it outlives a Build call; Scene adds to it and Build hands it to Host.Load.
	/// </summary>
	private static readonly List<GameObject> roots = new List<GameObject>();

	/// <summary>Builds and loads the scene; returns the WIZARD.</summary>
	public static GameObject Build()
	{
		// Without this a second Build would pass the first build's roots to Host.Load again.
		roots.Clear();
		// One array is shared by the three LetterControllers made below, so all of them lay out
		// the same prefabs.
		GameObject[] alphabet = LetterPrefabs();

		GameObject camera = Scene("Main Camera", typeof(Camera), typeof(MotionBlur), typeof(BloomAndLensFlares), typeof(Vignetting));
		// Camera.main finds the camera by this tag.
		camera.tag = "MainCamera";
		// Camera.ScreenToWorldPoint adds the screen point to this position: a point (10, 20, 100)
		// maps to (10, 20, 0).
		camera.transform.position = new Vector3(0, 0, -100);
		// Camera is a Behaviour but not a MonoBehaviour, so only the three image effects are
		// switched off, and Host.Frame gives them no Start or Update.
		foreach (Behaviour effect in camera.GetComponentsInChildren(typeof(MonoBehaviour))) effect.enabled = false;

		GameObject wizard = Scene("WIZARD", typeof(AudioSource), typeof(MagicSpells), typeof(KeyboardControl), typeof(CollectHeart), typeof(BoulderManager));
		wizard.tag = "WIZARD";
		var spells = wizard.GetComponent<MagicSpells>();
		spells.myCamera = camera.GetComponent<Camera>();
		spells.spellTextControllerGO = Letters("spell text", alphabet, new Vector3(0, 60, 0)).gameObject;
		spells.objLimit = 30;
		spells.boulders = Props("boulder_a", "boulder_b");
		spells.food = Props("drumstick", "apple");
		spells.hats = Props("hat_a", "hat_b");
		spells.nuggets = Props("nugget");
		spells.arrows = Props("arrow_a", "arrow_b");
		spells.foodTexts = new[] { "food from the sky", "eat up" };
		spells.hatsTexts = new[] { "hats for all" };
		spells.arrowsTexts = new[] { "arrows fall", "take cover" };
		spells.goldSkyTexts = new[] { "a cloud of gold" };
		spells.carrotTexts = new[] { "carrots away" };
		spells.motionBlurTexts = new[] { "my eyes", "all clear" };
		// Each name must be a public field of MagicSpells: otherwise GetField gives null and
		// SetValue throws, stopping Build before Host.Load.
		foreach (string caption in new[] { "bouldersTexts", "nuggetsTexts", "lightningTexts", "everythingTexts", "heartsTexts" })
			typeof(MagicSpells).GetField(caption).SetValue(spells, new string[0]);
		// Every public AudioClip field gets a clip named after that field, so AudioSource.played
		// shows which field a played clip came from.
		foreach (var field in typeof(MagicSpells).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(spells, new AudioClip(field.Name));
		spells.virginScreams = new[] { new AudioClip("scream") };

		GameObject goldSky = Scene("gold sky", typeof(StartPosition), typeof(Rigidbody));
		goldSky.transform.position = new Vector3(-60, 70, 10);
		// Gravity off and kinematic, so physics leaves it where it is placed.
		goldSky.rigidbody.useGravity = false;
		goldSky.rigidbody.isKinematic = true;
		spells.goldSky = goldSky;

		// Never loaded, so the scripts added to it get no Awake; both are disabled.
		GameObject virginPrefab = Host.Prefab("virgin");
		virginPrefab.AddComponent<FloatToTopOfScreen>().enabled = false;
		virginPrefab.AddComponent<destroyMeOffScreen>().enabled = false;
		// Two objects, at x = -10 and 10 (20 * i - 10), each pointing at the same prefab.
		spells.virgins = Enumerable.Range(0, 2).Select(i =>
		{
			GameObject virgin = Scene("village virgin " + i, typeof(FloatToTopOfScreen));
			virgin.GetComponent<FloatToTopOfScreen>().virginPrefab = virginPrefab;
			virgin.transform.position = new Vector3(20 * i - 10, -20, 0);
			return virgin;
		}).ToArray();

		// Actors at x = -15 and 15; actorHeads and hatsOnHeads keep the same order, so index i
		// names one actor's head and hat.
		spells.actors = Enumerable.Range(0, 2).Select(i => Actor("actor " + i, new Vector3(30 * i - 15, -10, 0))).ToArray();
		spells.actorHeads = spells.actors.Select(a => Child(a, "head", new Vector3(0, 5, 0))).ToArray();
		// Child positions are local: a hat sits 2 above its head, which sits 5 above its actor.
		spells.hatsOnHeads = spells.actorHeads.Select(h => Child(h, "hat", new Vector3(0, 2, 0), typeof(Rigidbody))).ToArray();
		foreach (GameObject hat in spells.hatsOnHeads) hat.rigidbody.isKinematic = true;
		spells.headParticleSystem = Host.Prefab("head particles");

		// Three waypoints at x = -40, 0 and 40 (40 * i - 40), all at y = 40, become the carrot's
		// targets in that order.
		Transform[] waypoints = Enumerable.Range(0, 3).Select(i => Scene("waypoint " + i).transform).ToArray();
		for (int i = 0; i < waypoints.Length; i++) waypoints[i].position = new Vector3(40 * i - 40, 40, 0);
		GameObject missile = Host.Prefab("carrot missile");
		// The controller sits on a child of the missile prefab, and cmc.carrot is that child
		// itself, not the prefab.
		GameObject carrot = Child(missile, "CarrotMissle", Vector3.zero, typeof(Rigidbody), typeof(CarrotMissleController));
		carrot.rigidbody.useGravity = false;
		var cmc = carrot.GetComponent<CarrotMissleController>();
		cmc.carrot = carrot;
		cmc.targets = waypoints;
		cmc.impulseForce = 1;
		spells.carrotMisslePrefab = missile;

		// The single prop is kept; it remains a prefab.
		spells.workeableBoulder = Props("workable boulder")[0];
		spells.workeableBoulderSpawnLocation = Scene("workable boulder spawn");
		spells.workeableBoulderSpawnLocation.transform.position = new Vector3(0, 30, 0);
		GameObject nest = Scene("boulder nest", typeof(object_present_script));
		wizard.GetComponent<BoulderManager>().boulderNest = nest.GetComponent<object_present_script>();

		var keyboard = wizard.GetComponent<KeyboardControl>();
		keyboard.myCamera = spells.myCamera;
		keyboard.cursorObjects = Props("prop_boulder01_phys", "prop_drumstick_phys", "prop_hat04_phys", "prop_nugget01_phys", "prop_carrot_phys", "prop_bolt1_phys", "prop_arrow01_phys");
		// Index 1, the drumstick prop, is the cursor at the start.
		keyboard.cursorObject = keyboard.cursorObjects[1];

		var hearts = wizard.GetComponent<CollectHeart>();
		// No position is set, so the point stays at the origin.
		hearts.collectionPoint = Scene("heart collection point").transform;
		hearts.distanceFromCollection = 2;

		var pages = Scene("wizard text", typeof(WizardText)).GetComponent<WizardText>();
		pages.letterControllerGO = Letters("wizard text letters", alphabet, new Vector3(0, -60, 0)).gameObject;
		pages.texts = new[] { "welcome to the siege", "press the arrow keys$to turn the page", "the & end" };

		// Crowd's objects join the same roots list, so they are loaded with the rest below.
		Crowd(alphabet);

		var loader = Scene("level loader", typeof(LevelLoader)).GetComponent<LevelLoader>();
		// Level names only; once any script loads a level, Application.loadedLevelName is set and
		// Program stops.
		loader.previousLevel = "act2";
		loader.nextLevel = "act4";
		loader.fadeTextureGO = Scene("fade texture", typeof(MeshRenderer));

		// Only after every field is set: Load runs Awake through each root's children, so objects
		// made by Child wake with their root.
		Host.Load(roots.ToArray());
		// Program.Main discards this return value.
		return wizard;
	}

	/// <summary>A crowd in act 3 that shoots at its tower.</summary>
	private static void Crowd(GameObject[] alphabet)
	{
		GameObject tower = Scene("tower", typeof(Animation), typeof(act3_tower_controller));
		tower.tag = "TOWER";
		tower.transform.position = new Vector3(80, 0, 0);
		tower.animation.AddClip("towerShake", 0.5f);
		var controller = tower.GetComponent<act3_tower_controller>();
		// Three pieces at local heights 0, 10 and 20, kinematic so physics does not move them.
		controller.towerPieces = Enumerable.Range(0, 3).Select(i => Child(tower, "tower piece " + i, new Vector3(0, 10 * i, 0), typeof(Rigidbody))).ToArray();
		foreach (GameObject piece in controller.towerPieces) piece.rigidbody.isKinematic = true;
		// Eight captions.
		controller.towerDamageText = new[] { "the tower stands", "a scratch", "it cracks", "it shakes", "it sways", "a piece falls", "another", "it crumbles" };
		controller.towerLetterControllerGO = Letters("tower text", alphabet, new Vector3(80, 40, 0)).gameObject;

		// The bolt gets a hidden renderer, a kinematic body and act3_damage_tower, and stays a
		// prefab outside the scene.
		GameObject bolt = Host.Prefab("crowd_crossbow_bolt");
		bolt.AddComponent<MeshRenderer>().enabled = false;
		bolt.AddComponent<Rigidbody>().isKinematic = true;
		bolt.AddComponent<act3_damage_tower>();

		var crowd = Scene("crowd", typeof(CrowdController)).GetComponent<CrowdController>();
		crowd.actNumber = 3;
		crowd.maxNumFistShakeRepitions = 3;
		crowd.arrowPrefab = bolt;
		crowd.arrowLocation = Scene("crowd arrow location").transform;
		crowd.towerGO = tower;
		crowd.shootSound = new AudioClip("shoot");
		// Three actors at x = 0, 5 and 10, y = -30, made by Actor and then parented under the
		// crowd.
		for (int i = 0; i < 3; i++) Actor("crowd member " + i, new Vector3(5 * i, -30, 0)).transform.parent = crowd.transform;
	}

	/// <summary>An actor with random animations; the clips it may be asked to play.</summary>
	private static GameObject Actor(string name, Vector3 position)
	{
		// The up and down clips added below match binary_animation's default clip names.
		GameObject actor = Scene(name, typeof(Animation), typeof(animationControl), typeof(binary_animation));
		actor.transform.position = position;
		foreach (string clip in new[] { "idle", "cheer", "fistWave", "death1", "death01", "death02", "wake up lower", "up", "down" })
			actor.animation.AddClip(clip, 1.5f);
		var control = actor.GetComponent<animationControl>();
		control.useRandomAnimation = true;
		// Picks among idle and cheer, with no clip excluded.
		control.randomAnimationNames = new[] { "idle", "cheer" };
		control.randomExcludedAnimationNames = new string[0];
		return actor;
	}

	/// <summary>One placeholder letter prefab for each character of the alphabet; the space is letter_space.</summary>
	public static GameObject[] LetterPrefabs()
	{
		return Alphabet.Select(c =>
		{
			// Each prefab is named by its character, so 'a' is prefab "a", and the space is
			// letter_space.
			GameObject letter = Host.Prefab(c == ' ' ? "letter_space" : c.ToString());
			var spacing = letter.AddComponent<LetterSpacing>();
			// One unit of margin on each side of every letter.
			spacing.leftMargin = spacing.rightMargin = 1;
			// Gravity off: FallingLettersRemoveBehavior turns it back on, with isKinematic off,
			// when a letter is removed.
			letter.AddComponent<Rigidbody>().useGravity = false;
			// Gives the letter the renderer whose material FadeInAppearBehavior.SetAlpha changes.
			letter.AddComponent<MeshRenderer>();
			return letter;
		}).ToArray();
	}

	/// <summary>A scene LetterController, to be loaded, that lays out the given letters.</summary>
	public static LetterController Letters(string name, GameObject[] alphabet, Vector3 position)
	{
		// Made through Scene, so it is one of the roots Build loads.
		var letters = Scene(name, typeof(LetterController)).GetComponent<LetterController>();
		letters.transform.position = position;
		letters.pictoAlphabet = alphabet;
		// Every controller here gets the same layout: lines of length 80, three lines high, 6
		// apart.
		letters.lineLength = 80;
		letters.numLinesHigh = 3;
		letters.lineHeight = 6;
		return letters;
	}

	private static GameObject Scene(string name, params Type[] components)
	{
		// A prefab until Host.Load clears the flag: not live, so AddComponent below runs no Awake.
		GameObject go = Host.Prefab(name);
		foreach (Type t in components) go.AddComponent(t);
		roots.Add(go);
		return go;
	}

	private static GameObject Child(GameObject parent, string name, Vector3 localPosition, params Type[] components)
	{
		// Not added to roots; whether it is live follows its parent's prefab flag up the transform
		// chain, and Load reaches it through its root.
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	private static GameObject[] Props(params string[] names)
	{
		return names.Select(n =>
		{
			// Never loaded: props stay prefabs, each with a Rigidbody and a MeshRenderer.
			GameObject prop = Host.Prefab(n);
			prop.AddComponent<Rigidbody>();
			prop.AddComponent<MeshRenderer>();
			return prop;
		}).ToArray();
	}
}
