/*
 * Whenever the mouse or primary touch is released, clears the X rotation while keeping Y and Z.
 */
using UnityEngine;

public class Down_Flip_Face_Position : MonoBehaviour 
{
	void Start () 
	{
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonUp(0))
		{
			transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, transform.eulerAngles.z);
		}
	}
}
