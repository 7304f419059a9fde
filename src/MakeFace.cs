/*
 * While the left mouse button is held, turns every card about its Y axis against the horizontal
 * mouse movement, scaled by buttonSpeed.
 */
using UnityEngine;

public class MakeFace : MonoBehaviour 
{
	public GameObject[] cardsToFace;
	
	public float buttonSpeed;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		for (int i=0; i< cardsToFace.Length; i++)
		{
			if (Input.GetMouseButton(0))
			{
				float rotX = Input.GetAxis("Mouse X");
				cardsToFace[i].transform.Rotate(0f, -rotX * buttonSpeed, 0f);
			}	
		}
	}
}
