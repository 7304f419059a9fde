using UnityEngine;

/// <summary>
/// Lower album carousel of five companion cards; turns like Up_Rotation.
/// </summary>
public class Down_Rotation : Up_Rotation 
{
	/// <summary>
	/// The lower half above the bottom tenth, where the album buttons sit.
	/// </summary>
	protected override bool InBand(float y)
	{
		return y < Screen.height * 0.5f && y > Screen.height * 0.1f;
	}
}
