using UnityEngine;
using Xunit;

public class MinionTests : SceneTest
{
	static Transform Minion(GameObject prefab, string team)
	{
		var copy = (Transform)Object.Instantiate(prefab.transform, Vector3.zero, Quaternion.identity);
		copy.SendMessage(team, SendMessageOptions.DontRequireReceiver);
		Host.Frame();
		copy.SendMessage("StartEnterField");
		copy.SendMessage("StartMatch");
		return copy;
	}

	[Fact]
	public void TeamMessageLeavesTheMatchingMinionAndOnlyThePlayersKickCounts()
	{
		GameObject prefab = new GameObject("Minion");
		Host.Prefab(prefab);
		prefab.AddComponent<PlayerMinion>().positionLimits = new Vector2(-4, 4);
		prefab.AddComponent<NPCMinion>().positionLimits = new Vector2(-4, 4);
		prefab.AddComponent<AudioSource>().clip = Clip(1);
		Anim(prefab, "EnterField");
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
		GameObject prefab = new GameObject("Minion");
		Host.Prefab(prefab);
		var playerMinion = prefab.AddComponent<PlayerMinion>();
		playerMinion.positionLimits = new Vector2(-4, 4);
		playerMinion.touchSpeed = 0.01f;
		var npcMinion = prefab.AddComponent<NPCMinion>();
		npcMinion.positionLimits = new Vector2(-4, 4);
		npcMinion.followSpeed = new Vector2(1, 3);
		Anim(prefab, "EnterField");
		GameObject manager = Inactive("GameManager");
		GameManager.gameMan = manager.AddComponent<GameManager>();
		Transform ball = new GameObject("Ball").transform;
		GameManager.gameMan.gameTransforms = new[] { ball };
		GameManager.difficultyLevel = 1;

		Transform player = Minion(prefab, "PlayerTeam"), npc = Minion(prefab, "NPCTeam");
		ball.position = new Vector3(3, 0, 0);
		Host.Run(0.5f);
		Assert.Equal(1.5f, npc.position.x, 2);
		Host.Run(2);
		Assert.Equal(3, npc.position.x, 3);
		ball.position = new Vector3(-10, 0, 0);
		Host.Run(5);
		Assert.Equal(-4, npc.position.x, 3);

		Touch(TouchPhase.Moved, 400, 100, 150, 0);
		Assert.Equal(1.5f, player.position.x, 3);
		Touch(TouchPhase.Moved, 400, 100, 500, 0);
		Assert.Equal(4, player.position.x, 3);

		npc.SendMessage("PauseAll");
		ball.position = Vector3.zero;
		Host.Run(1);
		Assert.Equal(-4, npc.position.x, 3);
	}
}
