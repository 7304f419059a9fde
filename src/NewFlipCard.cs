/*
 * Turns the object about Y after other updates, according to its depth distance from the main
 * camera.
 */
using UnityEngine;

public class NewFlipCard : MonoBehaviour 
{
	public Vector2 distanceLimits;

	void LateUpdate () 
	{
		float y;
		float x = Mathf.Abs(Camera.main.transform.position.z - transform.position.z);

		// Between the limits the angle falls linearly from 180 to 0. For example, with limits
		// (100, 200) and x 150: 180 × (−50) / 100 + 180 = 90.
		y = 180 * (distanceLimits.x - x) / (distanceLimits.y - distanceLimits.x) + 180;

		if (x < distanceLimits.x)
		{
			y = 180;
		}

		if (x > distanceLimits.y)
		{
			y = 0;
		}

		transform.eulerAngles = new Vector3 (0.0f, -y, 0.0f);
	}
}
