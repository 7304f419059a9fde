/*
 * Runs a story object on the test host, checking that ten renderers show one at a time before the
 * menu level loads, and that two messages set and clear a stored flag.
 */
using UnityEngine;
using Xunit;

public class StoryTests : SceneTest
{
	[Fact]
	public void StoryShowsTenFramesInTurnThenOpensTheMenu()
	{
		GameObject go = Inactive("GameStory");
		var story = go.AddComponent<GameStoryScript>();
		story.gameStoryFramesRender = Renderers(10);
		story.gameStoryState = new int[2];
		go.SetActive(true);

		Host.Run(0.1f);
		for (int frame = 0; frame < 10; frame++)
		{
			Host.Run(0.5f);
			Assert.Equal(frame, System.Array.FindIndex(story.gameStoryFramesRender, r => r.enabled));
			Assert.Single(story.gameStoryFramesRender, r => r.enabled);
			Assert.Null(Application.loadedLevelName);
		}
		// One more second after the tenth renderer is expected to load the menu.
		Host.Run(1f);
		Assert.Equal("GameMenuPerspectivo", Application.loadedLevelName);

		go = Inactive("GameStory");
		story = go.AddComponent<GameStoryScript>();
		story.gameStoryFramesRender = Renderers(10);
		story.gameStoryState = new int[2];
		go.SetActive(true);
		go.SendMessage("SecondgameStoryTime", 1);
		Assert.Equal(1, PlayerPrefs.GetInt("gameStory1"));
		go.SendMessage("FirstgameStoryTime", 1);
		Assert.Equal(0, PlayerPrefs.GetInt("gameStory1"));
		// HasKey shows the flag was written as 0, not removed.
		Assert.True(PlayerPrefs.HasKey("gameStory1"));
	}
}
