/*
 * Builds a playable Match scene by hand and returns its main parts so a caller can drive and
 * inspect it. Obj creates every object inactive and records it in the static made list. Build then
 * creates the camera, the GameManager with its arrays, the ball, the bricks, the three screens and
 * the tutorial book, filling each component's fields. Only at the end does it activate everything,
 * in creation order, so no component wakes before its fields are set. The helpers (Many, Tex,
 * Clip, Anim, Prefab, Particles) only shorten that wiring.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Match scene built from the real scripts as the scene joins them, in Unity's place as the
/// host that loads it. Textures are blank placeholders and clips are silent, with lengths.
/// The field runs along z: the player's end at z = -10, the NPC's at z = 10, sides at x = +/-4.
/// </summary>
public class MatchScene
{
	public GameManager Manager;
	public Ball Ball;
	public TextMesh Multiplier;
	public DifficultyScreen Difficulty;
	public PauseScreen Pause;
	public EndGameScreen End;
	public List<GameObject> Bricks = new List<GameObject>();

	/// <summary>
	/// Static and cleared only by Build, so it holds the objects of the latest Build; a second
	/// Build abandons the first one's list.
	/// </summary>
	static readonly List<GameObject> made = new List<GameObject>();

	// Objects are made inactive and their fields set, then all wake together as on a level load.
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		// Inactive at creation so that Awake and Start wait until Build has filled in every field.
		go.SetActive(false);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		made.Add(go);
		return go;
	}

	static T[] Many<T>(int count, Func<int, T> make)
	{
		var list = new T[count];
		for (int i = 0; i < count; i++)
			list[i] = make(i);
		return list;
	}

	/// <summary>
	/// The index is ignored; the parameter only lets Tex be passed to Many, as in Many(10, Tex).
	/// </summary>
	static Texture2D Tex(int i) { return new Texture2D(1, 1); }
	static AudioClip Clip(float length) { return new AudioClip { length = length }; }
	static TextMesh Text(string name) { return Obj(name).AddComponent<TextMesh>(); }
	static AudioSource Sound(GameObject go) { return go.AddComponent<AudioSource>(); }

	static Renderer Board(string name)
	{
		Renderer r = Obj(name).AddComponent<Renderer>();
		r.enabled = false;
		return r;
	}

	static Animation Anim(GameObject go, params string[] clips)
	{
		var anim = go.AddComponent<Animation>();
		foreach (string clip in clips)
			anim.AddClip(new AnimationClip { length = 1 }, clip);
		return anim;
	}

	static GameObject Prefab(string name)
	{
		GameObject go = Obj(name);
		Host.Prefab(go);
		Anim(go, "EnterField");
		return go;
	}

	// A minion prefab carries both minions; the team message leaves one.
	public static GameObject MinionPrefab(string name)
	{
		GameObject minion = Prefab(name);
		minion.layer = 9;
		minion.AddComponent<BoxCollider>();
		Sound(minion).clip = Clip(0.5f);
		PlayerMinion player = minion.AddComponent<PlayerMinion>();
		player.positionLimits = new Vector2(-4, 4);
		// Program's finger divides its world offset by this same 0.01, so a 0.5-unit gap becomes a
		// 50-pixel touch move.
		player.touchSpeed = 0.01f;
		NPCMinion npc = minion.AddComponent<NPCMinion>();
		npc.positionLimits = new Vector2(-4, 4);
		// NPCMinion lerps between these by difficultyLevel: at 0.5 the minion follows at 0.5 * (3
		// - 1) + 1 = 2 units a second.
		npc.followSpeed = new Vector2(1, 3);
		return minion;
	}

	static ParticleFX Particles(string name)
	{
		GameObject go = Obj(name);
		Sound(go);
		var fx = go.AddComponent<ParticleFX>();
		fx.emitter = new[] { go.AddComponent<ParticleEmitter>() };
		// Parallel one-entry arrays: emitter, particle count, sound and volume share index 0.
		fx.numParticles = new[] { 20 };
		fx.soundFX = new[] { Clip(0.5f) };
		fx.soundVolume = new[] { 1f };
		return fx;
	}

	public static MatchScene Build()
	{
		// Clearing the list keeps the final activation loop from touching objects left over from
		// an earlier Build.
		made.Clear();
		var s = new MatchScene();
		GameObject camera = Obj("Main Camera", null, 0, 5, -20);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		// The ball finds the manager by this name when it wakes, so the manager wakes first.
		GameObject manager = Obj("GameManager");
		Sound(manager);
		GameManager m = s.Manager = manager.AddComponent<GameManager>();
		// Only slots 0, 3, 6 and 9 are filled; the rest stay null.
		m.scenePositions = new Transform[12];
		m.scenePositions[0] = Obj("PlayerSpot", null, 0, 0, -11).transform;
		m.scenePositions[3] = Obj("NPCSpot", null, 0, 0, 11).transform;
		m.scenePositions[6] = Obj("PlayerMinionSpot", null, 0, 0, -6).transform;
		m.scenePositions[9] = Obj("NPCMinionSpot", null, 0, 0, 6).transform;
		// Filled here at 0 (ball), 7 (pause), 8 (difficulty), 9 (end) and 10 (book); NPCMinion
		// reads slot 0 as the ball's position.
		m.gameTransforms = new Transform[11];
		m.display = Many(3, i => Text("Display" + i));
		// One agent and one minion for each of the album's five slots.
		m.playerPrefabs = m.npcPrefabs = Many(5, i => Prefab("Agent" + i).AddComponent<Agent>().transform);
		m.minionPrefabs = Many(5, i => MinionPrefab("Minion" + i).transform);
		m.agentPortrait = Many(10, Tex);
		// i % 3 cycles the three lines, so entries 0, 3, 6 and so on are all "Too slow!". Program
		// spots a taunt by finding display[1]'s text in this array.
		m.taunts = Many(15, i => new[] { "Too slow!", "Is that all?", "My turn now!" }[i % 3]);
		m.referee = Obj("Referee", null, 5, 0, 0).AddComponent<Agent>().transform;
		Anim(m.referee.gameObject, "EnterField");
		// Row i becomes the clip names of gameAnimations[i], so the seven rows match Many(7, ...).
		string[][] clips = { new[] { "GameFadeOut", "FadeOut" }, new[] { "PortraitFadeIn", "PortraitFadeOut" },
			new[] { "Flash", "MessageDown" }, new[] { "TVTubeFX" }, new[] { "MultiplierUp" },
			new[] { "Background_Fade" }, new[] { "LoadBox_Fade" } };
		m.gameAnimations = Many(7, i => Anim(Obj("Animation" + i), clips[i]));
		m.animSpeed = Many(7, i => 1f);
		m.groundTexture = Many(3, Tex);
		m.gameObjectRenderer = Many(3, i => Obj(new[] { "Ground", "TV", "Wall" }[i]).AddComponent<Renderer>());
		// The first seven tracks last 90 seconds and the other twelve last 1 second.
		m.gameMusic = Many(19, i => Clip(i < 7 ? 90 : 1));
		m.audioVolume = Many(19, i => 0.5f);
		m.audioSource = Many(2, i => Sound(Obj("GameSound" + i)));
		m.scoreSpeed = new Vector2(0.02f, 0.04f);

		GameObject ballObject = Obj("Ball");
		ballObject.AddComponent<Rigidbody>();
		ballObject.AddComponent<BoxCollider>().size = Vector3.one * 0.5f;
		Sound(ballObject);
		Ball ball = s.Ball = ballObject.AddComponent<Ball>();
		ball.soundFX = Many(2, i => Clip(1));
		ball.soundVolume = new[] { 1f, 1f };
		ball.defaultVelocity = new Vector2(4, 8);
		ball.brickPoints = new Vector2(10, 20);
		// x limits first, then z limits, matching the field's sides and its two ends.
		ball.positionLimits = new Vector4(-4, 4, -10, 10);
		ball.ballMesh = Obj("BallMesh", ballObject.transform).transform;
		ParticleFX wall = Particles("WallParticles"), brick = Particles("BrickParticles");
		// Slots 0 to 11 share the wall effect and slot 12 holds the brick effect; no new objects
		// are made per slot.
		ball.particleFX = Many(13, i => i == 12 ? brick : wall);
		GameObject multiplier = Obj("Multiplier", Obj("MultiplierHolder").transform);
		s.Multiplier = multiplier.AddComponent<TextMesh>();
		Anim(multiplier, "MultiplierUp");
		// The multiplier text is set on the scene object itself, not on a copy marked through
		// Host.Prefab.
		ball.multiplierPrefab = multiplier.AddComponent<Multiplier>();
		ball.multiplierPrefab.multColor = new Color[5];
		m.gameTransforms[0] = ballObject.transform;

		// The bricks: three rows on each side behind its minion, the player's at low z.
		foreach (int z in new[] { -9, -8, -7, 7, 8, 9 })
			for (int x = -4; x <= 4; x++)
			{
				GameObject b = Obj(z < 0 ? "GraniumPC" : "GraniumNPC", null, x, 0, z);
				b.layer = 10;
				// A 0.9 width on one-unit spacing leaves a 0.1 gap, so neighbouring bricks do not
				// overlap one another.
				b.AddComponent<BoxCollider>().size = new Vector3(0.9f, 1, 0.9f);
				b.AddComponent<Renderer>();
				s.Bricks.Add(b);
			}

		GameObject pause = Obj("PauseScreen");
		Sound(pause);
		PauseScreen p = s.Pause = pause.AddComponent<PauseScreen>();
		p.renderer = Board("PauseBoard");
		p.musicOff = Board("MusicOff");
		p.soundOff = Board("SoundOff");
		p.guiAudio = new[] { Clip(0.2f) };
		m.gameTransforms[7] = pause.transform;

		DifficultyScreen d = s.Difficulty = Obj("DifficultyScreen").AddComponent<DifficultyScreen>();
		d.renderer = Board("DifficultyBoard");
		d.difficultyRange = new Vector2(1, 10);
		d.difSliderRect = new Rect(200, 600, 400, 60);
		m.gameTransforms[8] = d.transform;

		GameObject end = Obj("EndGameScreen");
		Sound(end);
		EndGameScreen e = s.End = end.AddComponent<EndGameScreen>();
		e.renderer = Board("EndBoard");
		e.display = Many(4, i => Text("Money" + i));
		e.displayFX = Many(4, i => Text("MoneyFX" + i));
		e.displayAnim = Many(4, i => Anim(Obj("MoneyAnimation" + i), "MultiplierUp"));
		e.displayAudio = Many(2, i => Clip(1));
		e.audioVolume = new[] { 1f, 1f };
		m.gameTransforms[9] = end.transform;

		// The tutorial flip book; its close button lies in front of the camera's centre.
		GameObject book = Obj("Tutorial");
		Host.Prefab(book);
		// With the book at the origin, this point is 10 units along +z from the camera at (0, 5,
		// -20), so a centre-screen ray reaches it.
		GameObject button = Obj("The_Button", book.transform, 0, 5, -10);
		button.AddComponent<BoxCollider>();
		GameObject pages = Obj("Pages", book.transform);
		Sound(pages);
		Flipbook_Changed flip = pages.AddComponent<Flipbook_Changed>();
		flip.pageAnim = Many(3, i => Anim(Obj("Page" + i, book.transform), "Flip"));
		flip.animSpeed = 1;
		flip.button = button.AddComponent<Renderer>();
		flip.buttonOn = Tex(0);
		flip.buttonOff = Tex(1);
		flip.newClip = new[] { Clip(0.5f) };
		flip.sensibilityAndroid = 20;
		flip.text = string.Empty;
		m.gameTransforms[10] = book.transform;

		// Activation follows creation order, so the manager becomes active before the ball that
		// looks it up.
		foreach (GameObject go in made)
			go.SetActive(true);
		return s;
	}
}
