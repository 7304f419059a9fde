/*
 * Forces this object's world rotation back to zero each frame, after every Update has run, which
 * cancels any rotation inherited from a parent or applied earlier in the frame.
 */
using UnityEngine;

public class MainMenuButtonsPositions : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void LateUpdate () 
	{
		transform.eulerAngles = new Vector3(0f,0f,0f);
	}
}
