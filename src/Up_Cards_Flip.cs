/*
 * Flips the front card with vertical one-finger drags in the top half of the screen. A drag of
 * more than 10 pixels per frame, up or down, broadcasts "Off" to every object in
 * scriptsToTurnOnAndOff. It then works out the front card from the yaw of upObjectRotation, stores
 * it in Lock_Unlock.flipCardID and pitches that card by the drag. When the touch ends, this
 * object's pitch is zeroed and "On" is broadcast to the same objects.
 */
using UnityEngine;

public class Up_Cards_Flip : MonoBehaviour {
	
	public float buttonFlipSpeed;
	public GameObject[] upCardsToFlip;
	public GameObject upObjectRotation;
	public GameObject[] scriptsToTurnOnAndOff;
	
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		//touch cards
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).position.y > Screen.height*0.5)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					Vector2 deltaPosition = Input.GetTouch (0).deltaPosition;
					if(deltaPosition.y > 10)
					{
						for(int i =0; i< scriptsToTurnOnAndOff.Length; i++){
							scriptsToTurnOnAndOff[i].BroadcastMessage("Off", SendMessageOptions.DontRequireReceiver);
						}	
				
						// Example: yaw 100 gives step 2, so card 1, while yaw 130 gives step 3,
						// which rounds up to 4, so card 2. Card 1 therefore spans 36 to 108
						// degrees.
						float id = (int)(upObjectRotation.transform.eulerAngles.y/36);
						if(id%2 != 0)
						{
							id++;
						}
						// Yaw near 360 gives step 9, rounded to 10, card 5; that is slot 0, so it
						// wraps to card 0.
						Lock_Unlock.flipCardID = (int) (id/2);
						if(Lock_Unlock.flipCardID == 5)
							Lock_Unlock.flipCardID = 0;
						upCardsToFlip[Lock_Unlock.flipCardID].transform.Rotate(deltaPosition.y,0,0);
					}
					
					if(deltaPosition.y < -10)
					{
						for(int i =0; i< scriptsToTurnOnAndOff.Length; i++){
							scriptsToTurnOnAndOff[i].BroadcastMessage("Off", SendMessageOptions.DontRequireReceiver);
						}	
					
						float id = (int)(upObjectRotation.transform.eulerAngles.y/36);

						if(id%2 != 0)
						{
							id++;
						}
						Lock_Unlock.flipCardID = (int) (id/2);
						if(Lock_Unlock.flipCardID == 5)
							Lock_Unlock.flipCardID = 0;
						upCardsToFlip[Lock_Unlock.flipCardID	].transform.Rotate(deltaPosition.y,0,0);
					}
				}
			}	
		}
		
		//turn on and off rotation scripts
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// Only the pitch is cleared; yaw and roll are kept.
				transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,transform.eulerAngles.z);
				for(int i =0; i< scriptsToTurnOnAndOff.Length; i++)
				{
					scriptsToTurnOnAndOff[i].BroadcastMessage("On", SendMessageOptions.DontRequireReceiver);
				}	
			}
		}	
	}
	
	public void On(){
		enabled = true;
	}
	public void Off(){
		enabled = false;
	}
}
