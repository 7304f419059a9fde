/*
 * While enabled, a vertical drag in the lower half of the screen tilts the lower carousel's facing
 * card about its X axis by the swipe delta of each frame. During the drag, every object in
 * scriptsToTurnOnAndOff is sent "Off". When the touch ends, this object's X rotation is cleared
 * and those objects are sent "On".
 */
using UnityEngine;

public class Down_Cards_Flip : MonoBehaviour 
{
	private string touchPosition;
	public float buttonFlipSpeed;
	public GameObject[] downCardsToFlip;
	public GameObject downObjectRotation;
	public GameObject[] scriptsToTurnOnAndOff;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).position.y < Screen.height * 0.5f)
			{				
				if(Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					Vector2 swipe = Input.GetTouch(0).deltaPosition;
					
					// Only frame deltas larger than 10 pixels up or down rotate the card, so slow
					// or sideways movement is ignored.
					if(swipe.y > 10)
					{					
						for (int i = 0; i < scriptsToTurnOnAndOff.Length; i++) 
						{
							scriptsToTurnOnAndOff[i].BroadcastMessage ("Off", SendMessageOptions.DontRequireReceiver);
						}
						
						// The carousel angle becomes a card index through 36-degree sectors: an
						// odd sector is bumped to the next even one, then halved, and 5 wraps to
						// 0. For example, y 120 gives 3, then 4, then card 2. y 340 gives 9, then
						// 10, then 5, which wraps to 0.
						float result = (int)(downObjectRotation.transform.eulerAngles.y / 36);

						if(result%2 != 0)
							result++;
						
						// flipCardID is static on Lock_Unlock, so Zoom reads and overwrites the
						// same value.
						Lock_Unlock.flipCardID = (int)result/2;
						if(Lock_Unlock.flipCardID == 5)
							Lock_Unlock.flipCardID = 0;

						downCardsToFlip[Lock_Unlock.flipCardID].transform.Rotate(swipe.y , 0 , 0);
					}
					if(swipe.y < -10)
					{
						for (int i = 0; i < scriptsToTurnOnAndOff.Length; i++) 
						{
							scriptsToTurnOnAndOff[i].BroadcastMessage ("Off", SendMessageOptions.DontRequireReceiver);
						}
						
						float result = (int)(downObjectRotation.transform.eulerAngles.y / 36);
						
						if(result%2 != 0)
							result++;
						
						Lock_Unlock.flipCardID = (int)result/2;
						if(Lock_Unlock.flipCardID == 5)
							Lock_Unlock.flipCardID = 0;

						downCardsToFlip[Lock_Unlock.flipCardID].transform.Rotate(swipe.y , 0 , 0);
					}
				}
			}
		}
		
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,transform.eulerAngles.z);
				
				for (int i = 0; i < scriptsToTurnOnAndOff.Length; i++) 
				{
					scriptsToTurnOnAndOff[i].BroadcastMessage ("On", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public void On()
	{
		enabled = true;
	}

	public void Off()
	{
		enabled = false;
	}
}
