/*
 * Works the tutorial's skip button. A touch that ends within one pixel of where it began and whose
 * ray hits AlbumHelp_Skip_BT reloads the Album scene. On and Off let other objects pause or resume
 * this script by message.
 */
using UnityEngine;

public class AlbumHelpBT : MonoBehaviour 
{
	public Camera myCamera;

	private Vector2 positionToHit;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		Ray myRay = myCamera.ScreenPointToRay(Input.mousePosition);
		
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				positionToHit = Input.GetTouch(0).position;	
			}
		}
		
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				
				RaycastHit hit;
				
				float distance = Vector2.Distance (positionToHit, Input.GetTouch(0).position);
				
				// The tap tolerance here is a fixed one pixel, so almost any finger movement
				// cancels the skip.
				if(distance < 1f)
				{
					if (Physics.Raycast(myRay, out hit, 500))
					{
						if(hit.transform.name == "AlbumHelp_Skip_BT")
						{
							Application.LoadLevel("Album");
						}
					}
				}
			}
		}
	}
	
	void On()
	{
		enabled = true;
	}
	
	void Off()
	{
		enabled = false;
	}
}
