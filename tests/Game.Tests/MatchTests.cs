using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The Match scene as example/MatchScene.cs builds it: difficulty 5 gives 15 points a brick
// (10 to 20 by 4/9); the minions stand at z = -6 and 6, the bricks' rows at z = +/-7 to 9.
public class MatchTests : SceneTest
{
	MatchScene s;
	TextMesh Display { get { return s.Manager.display[1]; } }
	int BricksLeft { get { return s.Bricks.Count(b => b.activeSelf); } }

	// The album's choice, which other tests may have left out of range.
	public MatchTests()
	{
		Global.playerID = Global.playerGandoolaID = 0;
	}

	// The scene loads; the player taps the difficulty screen's button and waits for the kick-off.
	void Play()
	{
		s = MatchScene.Build();
		Host.Run(1.5f);
		Host.Click(400, 840);
		Host.Frame();
		Shown(t => t.StartsWith("Score"));
	}

	// Runs frames until the display shows what is awaited (20 s at most); lists what it showed.
	List<string> Shown(Func<string, bool> awaited)
	{
		var seen = new List<string> { Display.text };
		for (int i = 0; i < 600 && !awaited(Display.text); i++)
		{
			Host.Frame();
			if (Display.text != seen[seen.Count - 1])
				seen.Add(Display.text);
		}
		return seen;
	}

	// The ball's flight, which the player does not steer: from (x, 0, z) straight along z.
	void Fly(float x, float z, float toward)
	{
		s.Ball.transform.position = new Vector3(x, 0, z);
		Ball.currVelocity = new Vector3(0, 0, 6 * toward);
	}

	[Fact]
	public void TheDifficultyButtonStartsTheCountdownAndKicksOff()
	{
		s = MatchScene.Build();
		Host.Run(1.5f);
		Assert.True(s.Difficulty.renderer.enabled);
		Assert.Contains("1000 x 5", GUI.shown);
		Assert.Equal(5, PlayerPrefs.GetInt("Difficulty"));
		Host.Click(200 + 400 * 7 / 9f, 630);
		Host.Frame();
		Host.Click(400, 840);
		Host.Frame();
		Assert.False(s.Difficulty.renderer.enabled);
		Assert.Equal(8, PlayerPrefs.GetInt("Difficulty"));
		Assert.True(s.Manager.GetPlayerMinion().animation.IsPlaying("EnterField"));
		Assert.True(s.Manager.GetNPCMinion().animation.IsPlaying("EnterField"));

		Assert.Equal(new[] { "", "3", "2", "1", "Score:\n0" }, Shown(t => t.StartsWith("Score")));
		Vector3 kickOff = s.Ball.transform.position;
		Host.Run(0.2f);
		Assert.NotEqual(kickOff, s.Ball.transform.position);
	}

	[Fact]
	public void NPCBricksScoreAndAfterThePlayersKickRaiseTheMultiplierWhichOwnBricksLower()
	{
		Play();
		int bricks = BricksLeft;
		Fly(-3, 6, 1);
		// Counted up by 2, the count ends on the odd total, not one past it.
		Assert.Equal(new[] { 0, 2, 4, 6, 8, 10, 12, 14, 15 }.Select(n => "Score:\n" + n), Shown(t => t == "Score:\n15"));
		Assert.Equal(bricks - 1, BricksLeft);
		Assert.Null(s.Multiplier.text);

		// The finger drags the minion under the ball coming down at x = 2; it kicks it back.
		Fly(2, -4.5f, -1);
		Touch(TouchPhase.Moved, 400, 200, 200, 0);
		Host.Run(0.5f);
		Assert.True(Ball.currVelocity.z > 0);
		Fly(-2, 6, 1);
		Host.Run(1);
		Assert.Equal("x2", s.Multiplier.text);
		Assert.Equal("Score:\n44", Display.text);    // 15 + Ceil(2 x 14.4)

		// Past the minion onto the player's own brick.
		Fly(3, -6, -1);
		Host.Run(0.5f);
		Assert.Equal("x1", s.Multiplier.text);
		Assert.Equal("Score:\n44", Display.text);
		Assert.Equal(bricks - 3, BricksLeft);
	}

	[Fact]
	public void ATauntShowsWithAPortraitWhileTheMatchIsOnThenTheScore()
	{
		Play();
		Ball.currVelocity = new Vector3(6, 0, 0);    // from side to side, so that the match goes on
		Assert.Equal(2, Shown(t => s.Manager.taunts.Contains(t)).Count);
		Assert.Contains(s.Manager.gameObjectRenderer[1].material.mainTexture, s.Manager.agentPortrait);
		Assert.True(s.Manager.gameAnimations[1].IsPlaying("PortraitFadeIn"));
		Host.Run(2);
		Assert.Equal("Score:\n0", Display.text);
	}

	[Fact]
	public void PastTheNPCsEndIsAVictoryWithABonusAndPastThePlayersAGameOverWithout()
	{
		PlayerPrefs.SetInt("Score", 700);
		Play();
		Fly(-3, 6, 1);
		Host.Run(1);
		Fly(0, 10.5f, 1);
		Host.Frame();
		Assert.Equal("VICTORY!", Display.text);
		Host.Run(8);
		Assert.Equal(new[] { "Match: 15", "Bonus: 1000 X 5", "Total: 5015", "5715" }, s.End.display.Select(d => d.text));
		Assert.Equal(5715, PlayerPrefs.GetInt("Score"));
		Host.Click(400, 825);
		Host.Frame();
		Assert.Equal("Match", Application.loadedLevelName);

		// The match ends while a taunt is on screen; the taunt leaves the end message.
		Play();
		Ball.currVelocity = new Vector3(6, 0, 0);
		Shown(t => s.Manager.taunts.Contains(t));
		Fly(0, -10.5f, -1);
		Host.Frame();
		Assert.Equal("GAME OVER", Display.text);
		Host.Run(8);
		Assert.Equal("GAME OVER", Display.text);
		Assert.Equal(new[] { "Match: 0", "Bonus: 0 X 5", "Total: 0", "5715" }, s.End.display.Select(d => d.text));
		Assert.Equal(5715, PlayerPrefs.GetInt("Score"));
		Host.Click(400, 895);
		Host.Run(1.1f);
		Assert.Equal("GameMenu5BT", Application.loadedLevelName);
	}

	[Fact]
	public void TheCornerTapPausesAndThePauseScreensButtonsWork()
	{
		Play();
		Tap(780, 1270);
		Vector3 at = s.Ball.transform.position;
		Host.Run(1);
		Assert.True(s.Pause.renderer.enabled);
		Assert.True(Vector3.Distance(at, s.Ball.transform.position) < 0.01f);
		Host.Click(420, 565);    // close
		Host.Frame();
		Assert.False(s.Pause.renderer.enabled);
		Host.Run(0.2f);
		Assert.True(Vector3.Distance(at, s.Ball.transform.position) > 0.5f);

		Tap(780, 1270);
		Host.Click(420, 760);    // music off, then on
		Host.Frame();
		Assert.True(s.Pause.musicOff.enabled);
		Assert.False(s.Manager.audio.isPlaying);
		Host.Click(420, 760);
		Host.Frame();
		Assert.False(s.Pause.musicOff.enabled);
		Assert.True(s.Manager.audio.isPlaying);
		Host.Click(420, 830);    // sound off, then on
		Host.Frame();
		Assert.True(s.Pause.soundOff.enabled);
		Assert.Equal(0, GameManager.soundVolume);
		Host.Click(420, 830);
		Host.Frame();
		Assert.False(s.Pause.soundOff.enabled);
		Assert.Equal(1, GameManager.soundVolume);

		Host.Click(420, 695);    // help: the tutorial's close button brings the pause screen back
		Host.Frame();
		Assert.False(s.Pause.enabled);
		Assert.NotNull(GameObject.Find("Tutorial(Clone)"));
		Tap(400, 640);
		Assert.Null(GameObject.Find("Tutorial(Clone)"));
		Assert.True(s.Pause.enabled);
		Host.Click(420, 630);    // replay
		Host.Run(1.1f);
		Assert.Equal("Match", Application.loadedLevelName);

		Play();
		Tap(780, 1270);
		Host.Click(420, 905);    // exit
		Host.Run(1.1f);
		Assert.Equal("GameMenu5BT", Application.loadedLevelName);
	}
}
