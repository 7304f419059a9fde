/*
 * Builds the main menu and its panels from plain objects and checks what each tap and drag does.
 * The constructor runs before each test; it registers the language holder, the Story, Tutorial and
 * Credits prefabs and their close buttons. Menu wires MakeButtonWork to a camera, eight button
 * quads, a meteor and the load fades, then runs a frame. The textures are kept in fields, so
 * Assert.Same can tell which set a quad shows. The tests cover button lighting, level loads,
 * panels that pause the menu, snapping a drag to a card, the meteor's eight-second limit, and
 * screens taking the current language.
 */
using UnityEngine;
using Xunit;

// The main menu (GameMenu5BT) and the language holder that it makes for every screen.
public class MenuTests : SceneTest
{
	/// <summary>
	/// Eight textures a set, one for each texture index 0 to 7.
	/// </summary>
	readonly Texture2D[] en = Texs(), pt = Texs();
	readonly Texture[] off = Texs(), on = Texs();
	readonly Transform holder, story, tutorial, credits;

	public MenuTests()
	{
		holder = Prefab("TexturesToChange");
		var inicial = holder.gameObject.AddComponent<Inicial>();
		inicial.english = Lang(en);
		inicial.portugues = Lang(pt);
		story = Book("Story");
		tutorial = Book("Tutorial");
		credits = Prefab("Credits");
		// The close button sits at local (3, 0); at 128 pixels a unit around the screen centre
		// that is x = 400 + 3 × 128 = 784, where the tests tap.
		Renderer close = Button(Child(credits, "Panel"), "RTMenu_BT", 3, 0);
		// The button lists itself as its only quad.
		close.gameObject.AddComponent<RTMenuBT>().quadTextos = new[] { close };
		close.GetComponent<RTMenuBT>().sensibilityAndroid = 10;
	}

	static Texture2D[] Texs()
	{
		var t = new Texture2D[8];
		for (int i = 0; i < t.Length; i++)
			t[i] = Tex();
		return t;
	}

	static Transform Prefab(string name)
	{
		var go = new GameObject(name);
		Host.Prefab(go);
		return go.transform;
	}

	static Transform Child(Transform parent, string name, float x = 0, float y = 0)
	{
		var t = new GameObject(name).transform;
		t.parent = parent;
		t.localPosition = new Vector3(x, y, 0);
		return t;
	}

	/// <summary>
	/// Gives a collider for taps and a renderer whose texture can be swapped.
	/// </summary>
	static Renderer Button(Transform parent, string name, float x, float y)
	{
		Transform t = Child(parent, name, x, y);
		t.gameObject.AddComponent<BoxCollider>();
		return t.gameObject.AddComponent<Renderer>();
	}

	/// <summary>
	/// Each language is an ObjGlobal child of the holder, carrying its texture set.
	/// </summary>
	ObjGlobal Lang(Texture2D[] textures)
	{
		var lang = Child(holder, "Lang").gameObject.AddComponent<ObjGlobal>();
		lang.textures = textures;
		return lang;
	}

	/// <summary>
	/// The book has no pages, so only its close button at local (3, 0) matters here.
	/// </summary>
	static Transform Book(string name)
	{
		Transform root = Prefab(name);
		var book = Child(root, "Book").gameObject.AddComponent<Flipbook_Changed>();
		book.gameObject.AddComponent<AudioSource>();
		book.button = Button(root, "The_Button", 3, 0);
		book.pageAnim = new Animation[0];
		book.sensibilityAndroid = 10;
		return root;
	}

	/// <summary>
	/// Sits on the view axis at z = -10, tagged so Camera.main finds it.
	/// </summary>
	static Camera Cam()
	{
		var go = new GameObject("Camera") { tag = "MainCamera" };
		go.transform.position = new Vector3(0, 0, -10);
		return go.AddComponent<Camera>();
	}

	// Quads 0..7 stand one world unit apart in a column; the camera shows 128 pixels a unit.
	static void Press(int quad) { Tap(400, 128 + 128 * quad); }

	/// <summary>
	/// Activates after every field is set, then runs a frame so the menu's start-up has run before
	/// any touch.
	/// </summary>
	MakeButtonWork Menu()
	{
		Anim(new GameObject("BG"), "Menu").gameObject.AddComponent<BG_Animation>();
		GameObject go = Inactive("Menu");
		var menu = go.AddComponent<MakeButtonWork>();
		go.AddComponent<AudioSource>().clip = Clip(1);
		menu.myCamera = Cam();
		menu.texturePrefab = holder;
		menu.flipBook = story;
		menu.tutorial = tutorial;
		menu.credits = credits;
		menu.sensibilityAndroid = 10;
		menu.offButton = off;
		menu.onButton = on;
		// Identity mapping: quad i shows texture i of the chosen language.
		menu.textureReference = new[] { 0, 1, 2, 3, 4, 5, 6, 7 };
		menu.meteoro = new GameObject("Meteoro");
		var meteoro = menu.meteoro.AddComponent<Meteoro>();
		meteoro.meteoroAnim = Anim(menu.meteoro, "Meteoro");
		meteoro.animationSpeed = 1;
		// The rotating object and the object whose angle is checked are one and the same.
		menu.menuRotation = menu.rotationRef = new GameObject("MenuRotation");
		menu.menuRotation.AddComponent<MenuRotation>().touchSpeed = 1;
		string[] names = { "StoryQuad", "CardCollectQuad", "StickerAlbumQuad", "PlayQuad", "OptionsQuad", "CreditsQuad", "QuitQuad", "TutorialQuad" };
		menu.quadTextos = new Renderer[8];
		for (int i = 0; i < 8; i++)
		{
			// Quad i stands at world y i - 4, which is screen y 640 + 128 × (i - 4), the same as
			// 128 + 128 × i in Press; quad 3 is at 512.
			menu.quadTextos[i] = Button(menu.menuRotation.transform, names[i], 0, i - 4);
			menu.quadTextos[i].gameObject.AddComponent<MainMenuButtonsPositions>();
		}
		menu.loadAnimation = new[] { Anim(new GameObject("Fade"), "Background_Fade"), Anim(new GameObject("Box"), "LoadBox_Fade") };
		go.SetActive(true);
		Host.Frame();
		return menu;
	}

	[Fact]
	public void MenuMakesOneHolderLightsButtonsAndEachTapDoesItsPart()
	{
		MakeButtonWork menu = Menu();
		GameObject made = GameObject.Find("TexturesToChange");

		// A touch lights the button under it; a drag puts it out and does not press it.
		Touch(TouchPhase.Began, 400, 512);
		Assert.Same(on[0], menu.quadTextos[3].material.mainTexture);
		// A 50-pixel drag is past the threshold of 10, so releasing presses nothing.
		Touch(TouchPhase.Moved, 400, 562, 0, 50);
		Touch(TouchPhase.Ended, 400, 562);
		Assert.Same(off[0], menu.quadTextos[3].material.mainTexture);

		// Play fades out and loads the album once the click has sounded.
		Press(3);
		Assert.True(menu.loadAnimation[1].IsPlaying("LoadBox_Fade"));
		Host.Run(0.5f);
		Assert.Null(Application.loadedLevelName);
		Host.Run(0.6f);
		Assert.Equal("Album", Application.loadedLevelName);

		// The holder lives through the load and the menu's second start makes no other.
		menu = Menu();
		// GameObject.Find sees only active objects, so a null here shows no second holder exists.
		made.SetActive(false);
		Assert.Null(GameObject.Find("TexturesToChange"));
		made.SetActive(true);

		// Each of these loads its level, and the menu is rebuilt so the next press has something
		// to hit.
		foreach (var (quad, level) in new[] { (1, "CollectMenu"), (2, "TESTE_CUBO"), (4, "Options") })
		{
			Press(quad);
			Assert.Equal(level, Application.loadedLevelName);
			menu = Menu();
		}

		// Story, Tutorial and Credits open a panel that stops the menu until its button closes it.
		var rotation = menu.menuRotation.GetComponent<MenuRotation>();
		var meteoro = menu.meteoro.GetComponent<Meteoro>();
		foreach (var (quad, panel) in new[] { (0, "Story(Clone)"), (7, "Tutorial(Clone)"), (5, "Credits(Clone)") })
		{
			Press(quad);
			Assert.NotNull(GameObject.Find(panel));
			Assert.False(rotation.enabled || meteoro.enabled || menu.enabled);
			// Taps the panel's close button at x = 784.
			Tap(784, 640);
			Assert.Null(GameObject.Find(panel));
			Assert.True(rotation.enabled && meteoro.enabled && menu.enabled);
		}
		Press(6);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ADragTurnsTheMenuToACardAndTheMeteorPlaysAtMostOnceIn8s()
	{
		MakeButtonWork menu = Menu();
		Animation meteor = menu.meteoro.animation;
		Touch(TouchPhase.Began, 700, 200);
		Assert.True(meteor.IsPlaying("Meteoro"));

		// 70 degrees is in the second 60-degree sector, which rounds up to card 1.
		Touch(TouchPhase.Moved, 630, 200, -70, 0);
		Touch(TouchPhase.Ended, 630, 200);
		Assert.Equal(70, menu.rotationRef.transform.eulerAngles.y, 3);
		Assert.Equal(1, Lock_Unlock.flipCardID);
		Assert.Equal(0, menu.quadTextos[0].transform.eulerAngles.y);
		// 330 degrees is nearest the 360 of card 0.
		Touch(TouchPhase.Moved, 730, 200, 100, 0);
		Touch(TouchPhase.Ended, 730, 200);
		Assert.Equal(0, Lock_Unlock.flipCardID);

		// The meteor that played at the first touch may not play again until 8 s have passed.
		Host.Run(7.5f);
		Assert.False(meteor.IsPlaying("Meteoro"));
		Tap(700, 200);
		Assert.False(meteor.IsPlaying("Meteoro"));
		Host.Run(0.5f);
		Tap(700, 200);
		Assert.True(meteor.IsPlaying("Meteoro"));
	}

	/// <summary>
	/// Six quads with a reversed mapping, so quad 1 shows texture 4 of the current language.
	/// </summary>
	Renderer[] Open<T>() where T : MonoBehaviour, new()
	{
		GameObject go = Inactive(typeof(T).Name);
		dynamic screen = go.AddComponent<T>();
		screen.myCamera = Cam();
		screen.quadTextos = Renderers(6);
		screen.textureReference = new[] { 5, 4, 3, 2, 1, 0 };
		go.SetActive(true);
		Host.Frame();
		return screen.quadTextos;
	}

	[Fact]
	public void EachScreenTakesTheCurrentLanguageAsItStarts()
	{
		Assert.Same(en[0], Menu().quadTextos[0].material.mainTexture);
		GameObject.Find("TexturesToChange").SendMessage("SetLanguage", "portugues");
		Press(4);
		Renderer[] quads = Open<Options>();
		Assert.Same(pt[4], quads[1].material.mainTexture);
		Assert.Equal(new[] { true, true, true, false, true, false }, System.Array.ConvertAll(quads, q => q.enabled));

		// The e and p keys switch the language; the next screen opened shows it.
		Input.SetKeyDown("e");
		Host.Frame();
		Assert.Same(en[4], Open<CollectMenu>()[1].material.mainTexture);
		Input.SetKeyDown("p");
		Host.Frame();
		Assert.Same(pt[4], Open<LeaderBoard>()[1].material.mainTexture);

		Open<LeaderBoardHelp_BT>();
		// The collider is added after start-up; a tap at the centre then loads LeaderBoard.
		GameObject.Find("LeaderBoardHelp_BT").AddComponent<BoxCollider>();
		Tap(400, 640);
		Assert.Equal("LeaderBoard", Application.loadedLevelName);
	}
}
