using UnityEngine;

/// <summary>
/// What the player's and the NPC's minions share: walking in, kicking the ball with a sound,
/// hiding their side's broken bricks, and moving sideways within the field's limits.
/// </summary>
public abstract class Minion : MonoBehaviour
{
	public Vector2 positionLimits;	//x minimo e maximo do campo
	
	void Awake()
	{
		// Stays still until StartMatch.
		enabled = false;
	}
	
	void StartEnterField()
	{
		animation.Play("EnterField");
	}
	
	void StartMatch()
	{
		enabled = true;
	}
	
	void PauseAll()
	{
		enabled = false;
		animation.enabled = false;
	}
	
	/// <summary>
	/// Ball sends this when it kicks off the minion; p_time is where the kick clip starts.
	/// </summary>
	protected virtual void PlaySound(float p_time)
	{
		audio.volume = GameManager.soundVolume;
		audio.Play();
		audio.time = p_time;
	}
	
	public void DeactivateOwnBrick(Transform p_brick)
	{
		p_brick.gameObject.SetActive(false);
	}
	
	protected void MoveTo(float p_x)
	{
		Vector3 position = transform.position;
		position.x = Mathf.Clamp(p_x, positionLimits.x, positionLimits.y);
		transform.position = position;
	}
}
