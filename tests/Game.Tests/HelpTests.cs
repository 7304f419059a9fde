/*
 * Builds help and tutorial scenes from plain GameObjects and checks their behaviour. Most
 * components go on objects made by Inactive and are switched on only after their public fields are
 * set, so their start-up code already sees them. The flip book test drives two page-turning
 * components with the same swipes, then closes the book with its button. The album tests cover the
 * first-run jump to the tutorial and the tutorial's frames. The match help tests check the timed
 * reveal of frames and animations in the three help scripts.
 */
using System;
using UnityEngine;
using Xunit;

public class HelpTests : SceneTest
{
	// The main camera, one world unit to a screen pixel, so a touch at (x, y) hits a box at (x, y).
	static Camera PixelCamera()
	{
		// The MainCamera tag is what Camera.main looks up.
		var go = new GameObject("Camera") { tag = "MainCamera" };
		go.transform.position = new Vector3(400, 640, -10);
		var cam = go.AddComponent<Camera>();
		// Orthographic size is half the view height, so 640 covers 1280 units, and centring at
		// (400, 640) puts world y 0 to 1280 under the screen.
		cam.orthographicSize = 640;
		return cam;
	}

	/// <summary>
	/// A 100 by 100 collider centred at (x, y), so under PixelCamera a touch within 50 pixels of
	/// that point hits it; the renderer gives a button texture somewhere to show.
	/// </summary>
	static GameObject Box(string name, float x, float y)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
		go.AddComponent<Renderer>();
		return go;
	}

	static int Shown(Renderer[] frames) { return Array.FindAll(frames, r => r.enabled).Length; }

	/// <summary>
	/// Each component gets its own pair of pages, so the two components' turning is checked
	/// separately.
	/// </summary>
	static Animation[] Pages()
	{
		return new[] { Anim(new GameObject("Page0"), "Flip"), Anim(new GameObject("Page1"), "Flip") };
	}

	// Each page: turning forward (>), back (<) or still (-).
	static string Turning(Animation[] pages)
	{
		return string.Concat(Array.ConvertAll(pages, p => !p.isPlaying ? "-" : p["Flip"].speed > 0 ? ">" : "<"));
	}

	/// <summary>
	/// The test expects the book's close button to send CloseFlipBook here exactly once.
	/// </summary>
	class Opener : MonoBehaviour
	{
		public int closed;
		void CloseFlipBook() { closed++; }
	}

	[Fact]
	public void SwipesTurnPagesBetweenTheEndsAndTheButtonClosesTheBook()
	{
		// The volume is static and other tests change it, so it is set to a known value here.
		GameManager.soundVolume = 1;
		PixelCamera();
		GameObject button = Box("The_Button", 100, 100);
		var opener = new GameObject("Menu").AddComponent<Opener>();
		GameObject book = new GameObject("Book"), pages = Inactive("Pages");
		pages.transform.parent = book.transform;
		pages.AddComponent<AudioSource>();
		var plain = pages.AddComponent<Flipbook>();
		plain.pageAnim = Pages();
		plain.animSpeed = 2;
		// Both thresholds are 50 pixels, so the first drag of 30 turns neither book.
		plain.minDist = 50;
		var changed = pages.AddComponent<Flipbook_Changed>();
		changed.pageAnim = Pages();
		changed.animSpeed = 2;
		changed.sensibilityAndroid = 50;
		changed.button = button.renderer;
		changed.buttonOn = Tex();
		changed.newClip = new[] { Clip(1) };
		pages.SetActive(true);
		// BroadcastMessage also reaches the components on the child Pages.
		book.BroadcastMessage("StartFlipBook", opener.transform);

		// A slow drag, then left past the last page, then right past the first.
		float[] moves = { -30, -100, -100, -100, 100, 100, 100 };
		// Trace: -30 is under the threshold; two -100 swipes turn page 0 and then page 1 forward;
		// a third finds no page left; +100 turns page 1 back, then page 0; a third finds nothing.
		string[] seen = { "--", ">-", "->", "--", "-<", "<-", "--" };
		for (int i = 0; i < moves.Length; i++)
		{
			Swipe(400, 600, moves[i], 0);
			Assert.Equal(seen[i], Turning(plain.pageAnim));
			Assert.Equal(seen[i], Turning(changed.pageAnim));
			// One second lets each flip end, so the next row starts from still pages.
			Host.Run(1);
		}

		Touch(TouchPhase.Began, 100, 100);
		// Pressing shows the button's lit texture but does not close the book yet; only the
		// release closes it.
		Assert.Same(changed.buttonOn, button.renderer.material.mainTexture);
		Assert.Equal(0, opener.closed);
		Touch(TouchPhase.Ended, 100, 100);
		Assert.Equal(1, opener.closed);
		// Unity's == reports destroyed objects as null, so both the book and its pages are gone.
		Assert.True(book == null && pages == null);
	}

	static GameObject AlbumScene()
	{
		GameObject go = Inactive("Album");
		go.AddComponent<FirstTimePlaying>().albumState = new int[2];
		go.SetActive(true);
		return go;
	}

	static Renderer[] Tutorial()
	{
		// Creates the language holder that the tutorial looks for.
		new GameObject("TexturesToChange").AddComponent<Inicial>();
		GameObject go = Inactive("AlbumHelp");
		var help = go.AddComponent<AlbumHelpScript>();
		help.albumFramesRender = Renderers(10);
		help.quadTextos = new Renderer[0];
		go.AddComponent<AlbumHelpBT>().myCamera = PixelCamera();
		// The skip button sits at screen (100, 100), away from the central tap at (400, 600).
		Box("AlbumHelp_Skip_BT", 100, 100);
		go.SetActive(true);
		return help.albumFramesRender;
	}

	[Fact]
	public void AnUnseenAlbumOpensTheTutorialWhichShowsItsFramesThenReturns()
	{
		// Nothing saved yet: the album stays; a saved 0 sends to the tutorial on the next run, a 1 not.
		GameObject album = AlbumScene();
		Host.Frame();
		Assert.Null(Application.loadedLevelName);
		album.SendMessage("FirstAlbumTime", 1);
		Host.Reset();
		AlbumScene();
		Host.Frame();
		Assert.Equal("AlbumTutorial", Application.loadedLevelName);
		Host.Reset();
		AlbumScene().SendMessage("SecondAlbumTime", 1);
		Host.Frame();
		Assert.Null(Application.loadedLevelName);

		Host.Reset();
		Renderer[] frames = Tutorial();
		Tap(400, 600);
		for (int frame = 0; frame < 10; frame++)
		{
			// Each half second shows exactly the next frame, only one at a time, and no level
			// loads yet.
			Host.Run(0.5f);
			Assert.Equal(frame, Array.FindIndex(frames, r => r.enabled));
			Assert.Equal(1, Shown(frames));
			Assert.Null(Application.loadedLevelName);
		}
		// A further second after the tenth frame returns to the album.
		Host.Run(1);
		Assert.Equal("Album", Application.loadedLevelName);

		Host.Reset();
		Tutorial();
		Host.Run(1);
		// Tapping the skip button returns to the album straight away, without the frames.
		Tap(100, 100);
		Assert.Equal("Album", Application.loadedLevelName);
	}

	static Animation[] MatchHelp<T>(out Renderer[] frames) where T : MonoBehaviour, new()
	{
		GameObject go = Inactive("MatchHelp");
		// dynamic lets one builder set the same-named fields on all three help scripts.
		dynamic help = go.AddComponent<T>();
		Camera cam = new GameObject("Camera").AddComponent<Camera>();
		help.myCamera = cam;
		go.AddComponent<MatchHelpBT>().myCamera = cam;
		help.backgroundAnimated = Anim(go, "Menu");
		help.matchFramesRender = frames = Renderers(7);
		// Glow is last, at index 7, though it plays second.
		string[] clips = { "PaperOn", "TutorialText", "Linha01", "Linha02", "Linha03", "Linha04", "Linha05", "Glow" };
		Animation[] anims = Array.ConvertAll(clips, c => Anim(new GameObject(c), c));
		help.helpAnimation = anims;
		go.SetActive(true);
		return anims;
	}

	// Paper, glow with the title, then the five lines, each with its animation.
	static void Lines<T>(string level) where T : MonoBehaviour, new()
	{
		Host.Reset();
		Renderer[] frames;
		Animation[] anims = MatchHelp<T>(out frames);
		// The waits add up: 1.1, 2.4, 3.9, 7.4, 11.9, 16.4 and 20.9 s; after each one, one more
		// frame shows.
		float[] waits = { 1.1f, 1.3f, 1.5f, 3.5f, 4.5f, 4.5f, 4.5f };
		for (int i = 0; i < waits.Length; i++)
		{
			Host.Run(waits[i]);
			Assert.Equal(i + 1, Shown(frames));
			// Step 1 expects Glow (index 7) rather than TutorialText; every other step i expects
			// clip i.
			Assert.True(anims[i == 1 ? 7 : i].isPlaying);
		}
		// The level loads between 4.8 and 5 s after the last line.
		Host.Run(4.8f);
		Assert.Null(Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void MatchHelpShowsPaperGlowAndLinesInTurnThenOpensItsLevel()
	{
		Lines<MatchHelpMenuScript>("GameMenu5BT");
		Lines<MatchHelpGameScript>("Match");
		Lines<MatchHelpAlbumScript>("Album");
	}

	[Fact]
	public void InTheAlbumHelpATapBringsTheNextLineEarly()
	{
		Renderer[] frames;
		Animation[] anims = MatchHelp<MatchHelpAlbumScript>(out frames);
		Host.Run(1.5f);
		// At 1.5 s the glow's 2.4 s mark has not come, and the tap brings nothing early.
		Tap(400, 600);
		Assert.Equal(1, Shown(frames));
		Host.Run(2.4f);
		Assert.Equal(3, Shown(frames));
		// At 3.9 s three frames show; the tap brings line two (Linha02), which would otherwise
		// show at 7.4 s.
		Tap(400, 600);
		Assert.Equal(4, Shown(frames));
		Assert.True(anims[3].isPlaying);
		// The line after it follows the early one, not line one's time.
		Host.Run(4.6f);
		Assert.Equal(5, Shown(frames));
		Host.Run(14);
		Assert.Equal("Album", Application.loadedLevelName);
	}
}
