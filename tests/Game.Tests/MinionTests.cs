/*
 * Copies the match's minion prefab and sends it a team message and the kick-off messages. Checks
 * that only the team's component stays, and that only the player's kick sets Ball.playerKick. The
 * NPC follows the ball and the player's minion follows the finger, both within ±4, and PauseAll
 * stops the NPC.
 */
using UnityEngine;
using Xunit;

public class MinionTests : SceneTest
{
	static Transform Minion(GameObject prefab, string team)
	{
		var copy = (Transform)Object.Instantiate(prefab.transform, Vector3.zero, Quaternion.identity);
		// DontRequireReceiver keeps a team message that nothing handles from raising an error.
		copy.SendMessage(team, SendMessageOptions.DontRequireReceiver);
		Host.Frame();
		copy.SendMessage("StartEnterField");
		copy.SendMessage("StartMatch");
		return copy;
	}

	[Fact]
	public void TeamMessageLeavesTheMatchingMinionAndOnlyThePlayersKickCounts()
	{
		GameObject prefab = MatchScene.MinionPrefab("Minion");
		// playerKick is static, so it is reset before the kicks are counted.
		Ball.playerKick = false;

		Transform player = Minion(prefab, "PlayerTeam"), npc = Minion(prefab, "NPCTeam");
		Assert.NotNull(player.GetComponent<PlayerMinion>());
		Assert.Null(player.GetComponent<NPCMinion>());
		Assert.NotNull(npc.GetComponent<NPCMinion>());
		Assert.Null(npc.GetComponent<PlayerMinion>());
		Assert.True(player.animation.IsPlaying("EnterField"));

		npc.SendMessage("PlaySound", 0f);
		Assert.True(npc.audio.isPlaying);
		Assert.False(Ball.playerKick);
		player.SendMessage("PlaySound", 0f);
		Assert.True(player.audio.isPlaying);
		Assert.True(Ball.playerKick);
	}

	[Fact]
	public void MinionsMoveWithTheFingerOrTheBallWithinTheLimits()
	{
		// The match's minion: limits -4 to 4, touchSpeed 0.01, followSpeed 1 to 3.
		GameObject prefab = MatchScene.MinionPrefab("Minion");
		GameObject manager = Inactive("GameManager");
		GameManager.gameMan = manager.AddComponent<GameManager>();
		Transform ball = new GameObject("Ball").transform;
		GameManager.gameMan.gameTransforms = new[] { ball };
		GameManager.difficultyLevel = 1;

		Transform player = Minion(prefab, "PlayerTeam"), npc = Minion(prefab, "NPCTeam");
		ball.position = new Vector3(3, 0, 0);
		Host.Run(0.5f);
		// After 0.5 s the NPC is halfway to the ball at x = 3; with the ball at -10 it stops at
		// the -4 limit.
		Assert.Equal(1.5f, npc.position.x, 2);
		Host.Run(2);
		Assert.Equal(3, npc.position.x, 3);
		ball.position = new Vector3(-10, 0, 0);
		Host.Run(5);
		Assert.Equal(-4, npc.position.x, 3);

		Touch(TouchPhase.Moved, 400, 100, 150, 0);
		// 150 pixels × 0.01 moves the player's minion 1.5 units; the next +500 would reach 6.5 and
		// is held at 4.
		Assert.Equal(1.5f, player.position.x, 3);
		Touch(TouchPhase.Moved, 400, 100, 500, 0);
		Assert.Equal(4, player.position.x, 3);

		npc.SendMessage("PauseAll");
		ball.position = Vector3.zero;
		Host.Run(1);
		Assert.Equal(-4, npc.position.x, 3);
	}
}
