using UnityEngine;

/// <summary>
/// The player's and the NPC's agents and the referee: they walk in, and their animation pauses
/// with the match.
/// </summary>
public class Agent : MonoBehaviour
{
	void StartEnterField()
	{
		animation.Play("EnterField");
	}
	
	void PauseAll()
	{
		animation.enabled = false;
	}
	
	void UnpauseGame()
	{
		animation.enabled = true;
	}
}
