/*
 * Zeroes the object's world rotation every frame, cancelling any parent rotation.
 */
using UnityEngine;

public class Down_Cards_Positions : MonoBehaviour 
{	
	void Start () 
	{
	}

	void Update () 
	{
		transform.eulerAngles = new Vector3 (0,0,0);
	}
}
