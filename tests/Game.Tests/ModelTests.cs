/*
 * Checks the model-posing components and several small scene scripts. Model builds an inactive
 * model with numbered clips for each body part; Pose reads what plays back as sorted
 * layer-and-part strings, so each timed check is one string. Other tests cover the prototype
 * menu's two buttons, Sorteio's matching front and back cards, Spin's toggle between spin and
 * tilt, MakeTutoWork's paper animation and camera zoom, and OffFog's fog per camera.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ModelTests : SceneTest
{
	static Transform[] Parts(params string[] names)
	{
		return Array.ConvertAll(names, n => new GameObject(n).transform);
	}

	static GameObject[] Objects(int count)
	{
		// Only the array's length is used; each entry becomes a new object named Card.
		return Array.ConvertAll(new int[count], i => new GameObject("Card"));
	}

	// An inactive model with Idle and, for each prefix, clips prefix0..7 and prefixL0..7.
	static GameObject Model(params string[] prefixes)
	{
		var clips = new List<string> { "Idle" };
		foreach (string prefix in prefixes)
			for (int i = 0; i < 8; i++)
				clips.Add(prefix + i);
		foreach (string prefix in prefixes)
			for (int i = 0; i < 8; i++)
				clips.Add(prefix + "L" + i);
		GameObject go = Inactive("Model");
		Anim(go, clips.ToArray());
		return go;
	}

	// What plays: each clip's layer and the part it moves (or its name), in order.
	static string Pose(GameObject go)
	{
		var playing = new List<string>();
		foreach (AnimationState s in go.animation)
			if (s.enabled)
				playing.Add(s.layer + (s.mixingTransforms.Count > 0 ? s.mixingTransforms[0].name : s.name));
		// Ordinal sort puts "0Idle" before "10Hip" before "1Arm", since '0' comes before '1' and
		// before 'A'.
		playing.Sort(string.CompareOrdinal);
		return string.Join(",", playing);
	}

	static GameObject Gandoola<T>() where T : MonoBehaviour, new()
	{
		GameObject go = Model("Base", "Testa", "Tronco");
		dynamic posing = go.AddComponent<T>();
		posing.mixTransform = Parts("Base", "Testa", "Tronco");
		// Speeds follow the part order, so Testa clips are expected at speed 2.
		posing.animSpeed = new float[] { 1, 2, 3 };
		go.SetActive(true);
		return go;
	}

	[Fact]
	public void PosesAreLayeredAndCrossFadeOnTheirTimers()
	{
		GameObject munny = Model("Arm", "Leg", "Waist"), album = Model("Arm", "Leg", "Waist");
		var posing = munny.AddComponent<Posing>();
		posing.column = new GameObject("Column").transform;
		posing.waistPart = Parts("Hip");
		posing.animPart = Parts("Arm", "Leg");
		posing.loopSpeed = 0.1f;
		posing.munnyRend = munny.AddComponent<Renderer>();
		posing.munnySkin = new[] { new Material(), new Material() };
		var changed = album.AddComponent<Posing_Changed>();
		changed.column = posing.column;
		changed.waistPart = posing.waistPart;
		changed.animPart = posing.animPart;
		changed.animNum = 8;
		munny.SetActive(true);
		album.SetActive(true);
		GameObject[] gandoolas = { Gandoola<Posing_Gandoola>(), Gandoola<Album_Posing_Gandoola>(), Gandoola<Posing_Changed_Gandoola>() };

		// At 0.1 s the plain model is idle and the first Gandoola poses nothing yet; the third is
		// already layered.
		Host.Run(0.1f);
		Assert.Equal("0Idle", Pose(munny));
		Assert.Equal("", Pose(gandoolas[0]));
		Assert.Equal("1Base,2Testa,3Tronco", Pose(gandoolas[2]));
		Host.Run(0.2f);
		Assert.Equal("0Hip,1Arm,2Leg", Pose(munny));
		Host.Run(2.8f);
		foreach (GameObject g in gandoolas)
		{
			Assert.Equal("1Base,2Testa,3Tronco", Pose(g));
			Assert.Equal(2, g.animation["Testa5"].speed);
		}

		// The album's model holds Idle until the zoom turns it on.
		Host.Run(2);
		Assert.Equal("0Idle", Pose(album));
		album.SendMessage("AnimationOn");
		Host.Frame();
		// AnimationOn adds the hip pose on layer 10 while Idle stays on.
		Assert.Equal("0Idle,10Hip,1Arm,2Leg", Pose(album));

		// Each click at this spot swaps the model's skin, from skin 0 to 1 and back.
		Host.Click(50, 15);
		Host.Frame();
		Assert.Same(posing.munnySkin[1], posing.munnyRend.material);
		Host.Click(50, 15);
		Host.Frame();
		Assert.Same(posing.munnySkin[0], posing.munnyRend.material);
	}

	[Fact]
	public void PrototypeMenuOpensTheAlbumAndQuits()
	{
		new GameObject("Menu").AddComponent<MainMenuOneScript>();
		// The lower button quits without loading; the upper one loads the album.
		Host.Click(400, 900);
		Host.Frame();
		Assert.True(Application.quitRequested);
		Assert.Null(Application.loadedLevelName);
		Host.Click(400, 300);
		Host.Frame();
		Assert.Equal("Album", Application.loadedLevelName);
	}

	[Fact]
	public void SorteioShowsOneFrontAndItsBack()
	{
		GameObject go = Inactive("Sorteio");
		var draw = go.AddComponent<Sorteio>();
		draw.fcards = Objects(3);
		draw.bcards = Objects(3);
		go.SetActive(true);
		Host.Frame();
		// All cards start hidden; each click shows one front and the back at the same index.
		Assert.DoesNotContain(draw.fcards, c => c.activeSelf);
		Assert.DoesNotContain(draw.bcards, c => c.activeSelf);
		for (int i = 0; i < 5; i++)
		{
			Host.Click(40, 20);
			Host.Frame();
			Assert.Single(draw.fcards, c => c.activeSelf);
			Assert.Single(draw.bcards, c => c.activeSelf);
			Assert.True(draw.bcards[Array.FindIndex(draw.fcards, c => c.activeSelf)].activeSelf);
		}
	}

	[Fact]
	public void TheToggleSpinsTheModelElseItTilts()
	{
		GameObject model = Inactive("Munny");
		model.AddComponent<Spin>().globeSpeed = 10;
		model.SetActive(true);
		Host.Frame();
		// The model starts tilted 25 degrees about x; the first click adds a turn about y, and the
		// second clears it.
		Assert.Equal(new Vector3(25, 0, 0), model.transform.eulerAngles);
		Host.Click(400, 10);
		Host.Frame();
		Host.Run(0.1f);
		Assert.Equal(new Vector3(25, 30, 0), model.transform.eulerAngles);
		Host.Click(400, 10);
		Host.Frame();
		Host.Frame();
		Assert.Equal(new Vector3(25, 0, 0), model.transform.eulerAngles);
	}

	[Fact]
	public void TutorialPaperPlaysThenTheOverviewZooms()
	{
		GameObject go = Inactive("Tutorial");
		var tuto = go.AddComponent<MakeTutoWork>();
		tuto.myCamera = new GameObject("Camera").AddComponent<Camera>();
		tuto.cameraOriginalSize = 10;
		tuto.cameraNewSize = 4;
		tuto.paperAnimation = Anim(go, "PaperOn");
		tuto.animationSpeed = 0.5f;
		tuto.backButtons = Objects(9);
		tuto.nextButtons = Objects(9);
		go.SetActive(true);
		Host.Frame();
		Assert.True(go.animation.IsPlaying("PaperOn"));
		Assert.Equal(0.5f, go.animation["PaperOn"].speed);
		// The buttons appear between 2.9 and 3.1 s; the last back button is checked.
		Host.Run(2.9f);
		Assert.DoesNotContain(tuto.backButtons, b => b.activeSelf);
		Host.Run(0.2f);
		Assert.True(tuto.backButtons[8].activeSelf);

		// ZoomIn sets the camera to the new size and hides the back button; ZoomOut restores both
		// and leaves the camera at (0, 0, -10).
		go.SendMessage("ZoomIn");
		Assert.Equal(4, tuto.myCamera.orthographicSize);
		Assert.False(tuto.backButtons[8].activeSelf);
		go.SendMessage("ZoomOut");
		Assert.Equal(10, tuto.myCamera.orthographicSize);
		Assert.True(tuto.backButtons[8].activeSelf);
		Assert.Equal(new Vector3(0, 0, -10), tuto.myCamera.transform.position);
	}

	// Records the fog that its camera renders with.
	class FogSeen : MonoBehaviour
	{
		public bool fog;
		/// <summary>
		/// OnPreRender runs for its own camera just before that camera renders, so it records the
		/// fog in force for that camera.
		/// </summary>
		void OnPreRender() { fog = RenderSettings.fog; }
	}

	static FogSeen FogCamera(bool fog)
	{
		var go = new GameObject("Camera");
		go.AddComponent<Camera>();
		go.AddComponent<OffFog>().renderFog = fog;
		return go.AddComponent<FogSeen>();
	}

	[Fact]
	public void EachCameraRendersWithItsOwnFog()
	{
		// One camera has OffFog on and one off; a third has none.
		FogSeen world = FogCamera(true), hud = FogCamera(false);
		var plain = new GameObject("Plain");
		plain.AddComponent<Camera>();
		FogSeen scene = plain.AddComponent<FogSeen>();
		Host.Frame();
		Assert.True(world.fog);
		Assert.False(hud.fog);
		// A camera without OffFog keeps the scene's own fog.
		RenderSettings.fog = true;
		Host.Frame();
		Assert.True(scene.fog);
	}
}
