using UnityEngine;

/// <summary>
/// The NPC's minion follows the ball sideways, faster at higher difficulty.
/// </summary>
public class NPCMinion : Minion
{
	public Vector2 followSpeed;	//velocidade na dificuldade minima e maxima
	
	// The minion prefab carries both minions; the team message leaves only this one.
	void PlayerTeam()
	{
		Destroy(this);
	}
	
	void Update()
	{
		// Lerped by difficulty, as Ball lerps its velocity.
		float speed = GameManager.difficultyLevel * (followSpeed.y - followSpeed.x) + followSpeed.x;
		float ballX = GameManager.gameMan.gameTransforms[0].position.x;
		MoveTo(Mathf.MoveTowards(transform.position.x, ballX, speed * Time.deltaTime));
	}
}
