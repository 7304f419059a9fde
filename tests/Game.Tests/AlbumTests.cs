/*
 * Builds the album scene by hand in Album, setting the game scripts' public fields, then drives it
 * with the SceneTest helpers (Tap, Swipe, Touch) and Host's frame loop. It checks what the scripts
 * leave behind: camera positions, card textures and materials, enabled flags, Global's picked IDs,
 * PlayerPrefs and the loaded level. Every test calls Album first, because Album fills the fields
 * the assertions read and resets Global.playerID and Global.playerGandoolaID to -1. In these
 * tests, taps at y 1000 reach the top carousel and taps at y 400 reach the companion band.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The album scene: the player carousel (top half) and the companion carousel (lower band), five
/// cards each, the zoom, the flips, the dossiers, the locks and the three buttons at the bottom.
/// </summary>
public class AlbumTests : SceneTest
{
	AlbumBTs bts;
	Up_Rotation up;
	Down_Rotation down;
	Up_Cards_Flip upFlip;
	Down_Cards_Flip downFlip;
	Camera cam;
	Zoom zoom;
	Lock_Unlock locks;
	NewFlipCard face;
	GameObject[] upCards, downCards, players, gandoolas;
	Renderer[] dossiers;

	/// <summary>
	/// Calls make with 0 to 4 in order, one entry per card of a carousel.
	/// </summary>
	static T[] Five<T>(System.Func<int, T> make)
	{
		var list = new T[5];
		for (int i = 0; i < 5; i++)
			list[i] = make(i);
		return list;
	}

	/// <summary>
	/// The card is named after its carousel plus the index, such as Up0, and is parented through
	/// Transform.parent, which also wakes it. The Renderer goes on before T, so when AddComponent
	/// runs T's Awake on this live object, the renderer is already there.
	/// </summary>
	static GameObject Card<T>(Component carousel, int i) where T : Component, new()
	{
		var card = new GameObject(carousel.name + i);
		card.transform.parent = carousel.transform;
		card.AddComponent<Renderer>();
		card.AddComponent<T>();
		return card;
	}

	// Help, Menu and Play sit side by side in the bottom tenth.
	static void Button(int i) { Tap(200 + 200 * i, 50); }

	void Album()
	{
		// -1 means nothing has been picked yet; the first test relies on it to see that Play was
		// ignored.
		Global.playerID = -1;
		Global.playerGandoolaID = -1;
		// The holder starts inactive so both scripts are added and the textures are set before
		// either Awake runs. Wake skips objects that are not live, and SetActive(true) then runs
		// both.
		GameObject holder = Inactive("TexturesToChange");
		holder.AddComponent<Inicial>().english = holder.AddComponent<ObjGlobal>();
		holder.GetComponent<ObjGlobal>().textures = new[] { Tex(), Tex(), Tex() };
		holder.SetActive(true);

		// The tag is set in the initializer, before the Camera is added, so the object is already
		// MainCamera when it is woken.
		cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		up = new GameObject("Up").AddComponent<Up_Rotation>();
		down = new GameObject("Down").AddComponent<Down_Rotation>();
		upCards = Five(i => Card<Up_Flip_Face_Position>(up, i));
		downCards = Five(i => Card<Down_Flip_Face_Position>(down, i));
		var turn = up.gameObject.AddComponent<Up_TurnCard>();
		turn.rotationPivot = up.gameObject;
		turn.listOfCards = upCards;
		turn.usedUpCards = new GameObject[3];
		upFlip = new GameObject("UpFlip").AddComponent<Up_Cards_Flip>();
		upFlip.upCardsToFlip = upCards;
		upFlip.upObjectRotation = up.gameObject;
		upFlip.scriptsToTurnOnAndOff = new[] { up.gameObject };
		downFlip = new GameObject("DownFlip").AddComponent<Down_Cards_Flip>();
		downFlip.downCardsToFlip = downCards;
		downFlip.downObjectRotation = down.gameObject;
		downFlip.scriptsToTurnOnAndOff = new[] { down.gameObject };
		face = new GameObject("Face").AddComponent<NewFlipCard>();
		face.distanceLimits = new Vector2(100, 300);

		// Each body starts inactive; zooming in on a card shows it, as the zoom test checks
		// through munnyObj.activeSelf.
		players = Five(i =>
		{
			GameObject player = new GameObject("Munny" + i), body = Inactive("Body" + i);
			player.AddComponent<PlayerRotation>().munnyObj = body;
			var pose = player.AddComponent<Posing_Changed>();
			pose.column = player.transform;
			pose.animPart = new[] { body.transform };
			pose.waistPart = new Transform[0];
			pose.animNum = 1;
			Anim(player, body.name + "0", "Idle");
			return player;
		});
		gandoolas = Five(i =>
		{
			var gandoola = new GameObject("Gandoola" + i);
			gandoola.AddComponent<GandoolasRotation>().gandoolaObj = Inactive("Pet" + i);
			return gandoola;
		});

		// The cards' own materials are what an unlock restores and what the zoom textures.
		locks = new GameObject("Lock_Unlock").AddComponent<Lock_Unlock>();
		locks.lockedMaterial = new Material();
		locks.frontMunnyCardState = new int[5];
		locks.frontMascotCardState = new int[5];
		locks.playersStates = new int[5];
		locks.gandoolasStates = new int[5];
		locks.frontMunnyCardsRenderer = Renderers(5);
		locks.frontMascotCardsRenderer = Renderers(5);
		locks.frontMunnyCardsMaterial = Five(i => new Material());
		locks.frontMascotCardsMaterial = Five(i => new Material());
		locks.playersRenderer = Five(i => upCards[i].renderer);
		locks.gandoolasRenderer = Five(i => downCards[i].renderer);
		locks.playersMaterial = Five(i => upCards[i].renderer.material);
		locks.gandoolasMaterials = Five(i => downCards[i].renderer.material);

		var zoomGo = new GameObject("Zoom");
		zoomGo.AddComponent<AudioSource>();
		zoom = zoomGo.AddComponent<Zoom>();
		zoom.cameraToMove = cam;
		zoom.sensibilityAndroid = 20;
		zoom.myNewClip = new[] { Clip(1), Clip(1) };
		zoom.abledAndDisabled = new[] { up.gameObject, down.gameObject, upFlip.gameObject, downFlip.gameObject,
			new GameObject("Title"), new GameObject("Frame"), new GameObject("Shelf") };
		zoom.players = players;
		zoom.gandoolas = gandoolas;
		zoom.matPlayers = locks.playersMaterial;
		zoom.matGandoolas = locks.gandoolasMaterials;
		zoom.texturePlayerZoomIn = Five(i => (Texture)Tex());
		zoom.texturePlayerZoomOut = Five(i => (Texture)Tex());
		zoom.textureGandoolaZoomIn = Five(i => (Texture)Tex());
		zoom.textureGandoolaZoomOut = Five(i => (Texture)Tex());

		dossiers = Renderers(6);
		var munny = new GameObject("MunnyDossie").AddComponent<MunnyDossie>();
		// Indices 0 to 2 go to the player dossier and 3 to 5 to the companion dossier; the ranges
		// copy the array but hold the same renderers.
		munny.munnyDossieRenderer = dossiers[..3];
		munny.scriptsToTurnOnAndOff = new[] { upFlip.gameObject };
		var pet = new GameObject("GandoolaDossie").AddComponent<GandoolaDossie>();
		pet.gandoolaDossieRenderer = dossiers[3..];
		pet.scriptsToTurnOnAndOff = new[] { downFlip.gameObject };

		// The help flip book: its close button sits at the main camera's centre.
		var help = new GameObject("Help");
		// The help root is held as a prefab, and the Help button brings up a copy named
		// Help(Clone), which the first test finds and then sees closed.
		Host.Prefab(help);
		var book = new GameObject("Book");
		book.transform.parent = help.transform;
		book.AddComponent<AudioSource>();
		var flipbook = book.AddComponent<Flipbook_Changed>();
		flipbook.button = book.AddComponent<Renderer>();
		flipbook.sensibilityAndroid = 20;
		var close = new GameObject("The_Button");
		close.transform.parent = help.transform;
		close.AddComponent<BoxCollider>();

		var bt = new GameObject("AlbumBTs");
		bt.AddComponent<AudioSource>().clip = Clip(1);
		bts = bt.AddComponent<AlbumBTs>();
		// orthographicSize is half the view height, so this HUD camera spans 1280 units from top
		// to bottom.
		bts.myCamera = new GameObject("HUD").AddComponent<Camera>();
		bts.myCamera.orthographicSize = 640;
		bts.sensibilityAndroid = 20;
		bts.upTransform = up;
		bts.downTransform = down;
		bts.tutorial = help.transform;
		bts.quadTextos = Renderers(3);
		bts.textureReference = new[] { 0, 1, 2 };
		bts.offButton = new[] { Tex(), Tex(), Tex() };
		bts.onButton = new[] { Tex(), Tex(), Tex() };
		// These are the objects that Help hides and that closing the help shows again, as the
		// first test checks.
		bts.AbleDisable = new[] { zoomGo, up.gameObject, down.gameObject };
		bts.loadAnimation = new[] { Anim(new GameObject("BG"), "Background_Fade"), Anim(new GameObject("Box"), "LoadBox_Fade") };
		string[] names = { "Album_Help_BT", "Album_Menu_BT", "Album_Play_BT" };
		for (int i = 0; i < 3; i++)
		{
			var button = new GameObject(names[i]);
			// Each collider is 100 units square, placed at x -200, 0 and 200 and y -590, in the
			// order Help, Menu, Play that Button(i) taps.
			button.transform.position = new Vector3(200 * i - 200, -590, 0);
			button.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
		}
	}

	[Fact]
	public void SwipesPickThePairAndPlayStartsTheMatchOnceBothCarouselsSettle()
	{
		Album();
		// Play does nothing while the top one turns, nor while the bottom one does.
		Swipe(600, 1000, -100, 0);
		Swipe(600, 1000, -100, 0);
		Button(2);
		Host.Run(1);
		Swipe(600, 400, -100, 0);
		Button(2);
		Assert.Equal(-1, Global.playerID);

		// A second lets the companion band settle before the help is opened.
		Host.Run(1);
		Button(0);
		Assert.NotNull(GameObject.Find("Help(Clone)"));
		Assert.All(bts.AbleDisable, go => Assert.False(go.activeSelf));
		// Tapping the close button destroys the copy and brings the hidden objects back.
		Tap(400, 640);
		Assert.Null(GameObject.Find("Help(Clone)"));
		Assert.All(bts.AbleDisable, go => Assert.True(go.activeSelf));

		// Both carousels now rest: two swipes put the top one on slot 2, and one swipe puts the
		// band on slot 1.
		Button(2);
		Assert.Equal(2, Global.playerID);
		Assert.Equal(1, Global.playerGandoolaID);
		// The level loads between 7.5 and 8.1 seconds after Play.
		Host.Run(7.5f);
		Assert.Null(Application.loadedLevelName);
		Host.Run(0.6f);
		Assert.Equal("Match", Application.loadedLevelName);

		// A fresh scene for the Menu button, which loads the game menu after about a second.
		Album();
		Button(1);
		Host.Run(1.1f);
		Assert.Equal("GameMenu5BT", Application.loadedLevelName);
	}

	[Fact]
	public void TapsZoomOnTheCardInFrontAndVerticalSwipesFlipIt()
	{
		Album();
		// A tap on the top half zooms in on card 0: the camera moves in, the card gets its zoom-in
		// texture and the player's turntable is switched on.
		Tap(400, 1000);
		Assert.Equal(new Vector3(0, 185, 85), cam.transform.position);
		Assert.Same(zoom.texturePlayerZoomIn[0], upCards[0].renderer.material.mainTexture);
		Assert.True(players[0].GetComponent<PlayerRotation>().enabled);
		Assert.True(players[0].GetComponent<PlayerRotation>().munnyObj.activeSelf);
		Assert.Equal(180, face.transform.eulerAngles.y);
		// A second tap zooms out, back to the camera's starting spot and the zoom-out texture.
		Tap(400, 1000);
		Assert.Equal(new Vector3(0, 0, -275), cam.transform.position);
		Assert.Same(zoom.texturePlayerZoomOut[0], upCards[0].renderer.material.mainTexture);
		Assert.False(players[0].GetComponent<PlayerRotation>().enabled);
		Assert.Equal(337.5f, face.transform.eulerAngles.y);

		// The same round trip on the companion band uses its own camera spot.
		Tap(400, 400);
		Assert.Equal(new Vector3(0, -130, 77), cam.transform.position);
		Assert.Same(zoom.textureGandoolaZoomIn[0], downCards[0].renderer.material.mainTexture);
		Assert.True(gandoolas[0].GetComponent<GandoolasRotation>().enabled);
		Tap(400, 400);
		Assert.Equal(new Vector3(0, 0, -275), cam.transform.position);
		Assert.False(gandoolas[0].GetComponent<GandoolasRotation>().enabled);

		// Dragging up by 60 tilts the front card 60 degrees about x and stops the carousel;
		// letting go puts the card back to 0 and restarts the carousel.
		Touch(TouchPhase.Began, 400, 1000);
		Touch(TouchPhase.Moved, 400, 1060, 0, 60);
		Assert.Equal(60, upCards[0].transform.localEulerAngles.x);
		Assert.False(up.enabled);
		Touch(TouchPhase.Ended, 400, 1060);
		Assert.Equal(0, upCards[0].transform.localEulerAngles.x);
		Assert.True(up.enabled);
		// A flip begun in the companion band and released in the top half resumes it too.
		Touch(TouchPhase.Began, 400, 400);
		Touch(TouchPhase.Moved, 400, 430, 0, 30);
		Assert.False(down.enabled);
		Touch(TouchPhase.Ended, 400, 700);
		Assert.True(down.enabled);

		// A right swipe turns the carousel from slot 0 toward slot 4; a tap at once, at a yaw
		// between 324 and 360, zooms onto card 0.
		Swipe(400, 1000, 100, 0);
		Tap(400, 1000);
		Assert.InRange(up.transform.eulerAngles.y, 324, 360);
		Assert.Equal(new Vector3(0, 185, 85), cam.transform.position);
		Assert.Same(zoom.texturePlayerZoomIn[0], upCards[0].renderer.material.mainTexture);
	}

	[Fact]
	public void LockAndUnlockMessagesSwapTheMaterialAndSaveTheState()
	{
		Album();
		// Sends Lock and then Unlock for index 3, checking the material shown and the state saved
		// under the kind plus the index, such as Player3, with 0 for locked and 1 for unlocked.
		void Pair(string kind, Renderer shown, Material own)
		{
			locks.SendMessage("Lock" + kind, 3);
			Assert.Same(locks.lockedMaterial, shown.material);
			Assert.True(PlayerPrefs.HasKey(kind + 3));
			Assert.Equal(0, PlayerPrefs.GetInt(kind + 3));
			locks.SendMessage("Unlock" + kind, 3);
			Assert.Same(own, shown.material);
			Assert.Equal(1, PlayerPrefs.GetInt(kind + 3));
		}
		Pair("Player", upCards[3].renderer, locks.playersMaterial[3]);
		Pair("Gandoola", downCards[3].renderer, locks.gandoolasMaterials[3]);
		Pair("Card", locks.frontMunnyCardsRenderer[3], locks.frontMunnyCardsMaterial[3]);
		// The Card messages act only on the munny front cards, so mascot card 3 keeps its own
		// material.
		Assert.Same(locks.frontMascotCardsMaterial[3], locks.frontMascotCardsRenderer[3].material);

		// Any touch that begins stores its position in a static on Lock_Unlock.
		Touch(TouchPhase.Began, 10, 20);
		Assert.Equal(new Vector2(10, 20), Lock_Unlock.originalTouchPosition);
	}

	[Fact]
	public void DossiersStartHiddenAndTurnTheFlipsBackOnWhileClosed()
	{
		Album();
		Host.Frame();
		Assert.All(dossiers, r => Assert.False(r.enabled));
		// Off switches a flip off; while both dossiers are closed, the next frame turns it back
		// on.
		upFlip.SendMessage("Off");
		downFlip.SendMessage("Off");
		Host.Frame();
		Assert.True(upFlip.enabled);
		Assert.True(downFlip.enabled);
	}

	// Zoom and the flips pick the card by 36-degree sectors, an odd sector rounding up.
	[Fact]
	public void TheCardInFrontIsTheNearestSlotBySectorsOf36Degrees()
	{
		Album();
		// A yaw of 108 falls in sector 3, an odd one, so it rounds up to card 2; 107 falls in
		// sector 2, which gives card 1.
		up.transform.localEulerAngles = new Vector3(0, 108, 0);
		down.transform.localEulerAngles = new Vector3(0, 107, 0);
		Tap(400, 1000);
		Assert.Same(zoom.texturePlayerZoomIn[2], upCards[2].renderer.material.mainTexture);
		Tap(400, 1000);
		Tap(400, 400);
		Assert.Same(zoom.textureGandoolaZoomIn[1], downCards[1].renderer.material.mainTexture);
		Tap(400, 400);

		Touch(TouchPhase.Began, 400, 1000);
		Touch(TouchPhase.Moved, 400, 1050, 0, 50);
		Touch(TouchPhase.Began, 400, 400);
		// A drag down of 50 gives -50, which wraps to 310 on the companion card.
		Touch(TouchPhase.Moved, 400, 350, 0, -50);
		Assert.Equal(50, upCards[2].transform.localEulerAngles.x);
		Assert.Equal(310, downCards[1].transform.localEulerAngles.x);

		// Past 324 degrees the front slot is card 0 again.
		down.transform.localEulerAngles = new Vector3(0, 340, 0);
		// A yaw of 340 falls in sector 9, which rounds up to slot 5, the same slot as card 0.
		Touch(TouchPhase.Began, 400, 400);
		Touch(TouchPhase.Moved, 400, 420, 0, 20);
		Assert.Equal(20, downCards[0].transform.localEulerAngles.x);
	}

	// Play rounds the yaw to the nearest of five 72-degree slots; a yaw just under 360 is slot 0.
	[Fact]
	public void PlayRoundsTheYawToTheNearestSlotAndSlotFiveIsSlotZero()
	{
		Album();
		// 359.6 / 72 is about 4.99, which rounds to 5, that is slot 0; 200 / 72 is about 2.78,
		// which rounds to 3.
		up.transform.localEulerAngles = new Vector3(0, 359.6f, 0);
		down.transform.localEulerAngles = new Vector3(0, 200, 0);
		Button(2);
		Assert.Equal(0, Global.playerID);
		Assert.Equal(3, Global.playerGandoolaID);
	}
}
