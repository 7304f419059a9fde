using UnityEngine;

/// <summary>
/// The player's minion follows the finger sideways; its kicks let the multiplier rise.
/// </summary>
public class PlayerMinion : Minion
{
	public float touchSpeed;
	
	// The minion prefab carries both minions; the team message leaves only this one.
	void NPCTeam()
	{
		Destroy(this);
	}
	
	void Update()
	{
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
			MoveTo(transform.position.x + Input.GetTouch(0).deltaPosition.x * touchSpeed);
	}
	
	protected override void PlaySound(float p_time)
	{
		Ball.playerKick = true;
		base.PlaySound(p_time);
	}
}
