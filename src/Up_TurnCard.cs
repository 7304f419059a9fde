/*
 * Tracks which three of the five cards in listOfCards are front, next and previous as
 * rotationPivot turns. Start makes cards 0, 2 and 4 the first set and turns card 0 to a 180 degree
 * yaw. During a one-finger drag in the top half of the screen, Update works out the front index
 * from the pivot's yaw in 72 degree slots and refreshes usedUpCards. When that touch ends, the
 * front card gets yaw 180 and the other two are reset to zero rotation.
 */
using UnityEngine;

public class Up_TurnCard : MonoBehaviour {
		
	public float buttonSpeed;
	public float touchSpeed;
	public GameObject rotationPivot;
	public GameObject[] usedUpCards; 
	public GameObject[] listOfCards;
	public string text;
	public string textTwo;
	public string textThree;
	public Vector2 distanceLimits;
	
	// Use this for initialization
	void Start () {
		usedUpCards[0] = listOfCards[0];
		usedUpCards[1] = listOfCards[2];
		usedUpCards[2] = listOfCards[4];
		
		usedUpCards[0].transform.localEulerAngles = new Vector3(0,180,0);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		for(int cards = 0; cards < usedUpCards.Length; cards++)
		{	
			// Example: yaw 330 gives step 9, which rounds to 10, so front 5. The checks below wrap
			// that to front 0, with next 1 and previous 4.
			float id = (int)(rotationPivot.transform.eulerAngles.y/36);
	
			if(id%2 != 0)
			{
				id++;
			}
			Lock_Unlock.flipCardID = (int) (id/2);
			
			int frontID = Lock_Unlock.flipCardID;
			int nextID = frontID + 1;
			int previousID = frontID - 1;
			
			if(Input.touchCount > 0)
			{
				if(Input.GetTouch(0).position.y > Screen.height*0.5)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Moved)
					{
						
						if(nextID > 4)
						{
							nextID = 0;
						}
						if(frontID > 4)
						{
							frontID = 0;
						}
						if(previousID == -1)
						{
							previousID = 4;
						}
						
						if(nextID == frontID)
						{
							frontID = 0;
							nextID = 1;
						}
						
						// listOfCards needs five entries and usedUpCards needs three.
						usedUpCards[0] = listOfCards[frontID];
						usedUpCards[1] = listOfCards[nextID];
						usedUpCards[2] = listOfCards[previousID];
					}

					if(Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						usedUpCards[0].transform.localEulerAngles = new Vector3(0,180,0);
						usedUpCards[1].transform.localEulerAngles = new Vector3(0,0,0);
						usedUpCards[2].transform.localEulerAngles = new Vector3(0,0,0);
						
						if(usedUpCards[0].transform.localEulerAngles != new Vector3(0,180,0))
						{
							usedUpCards[0].transform.localEulerAngles = new Vector3(0,180,0);
						
							usedUpCards[1].transform.localEulerAngles = new Vector3(0,0,0);
						
							usedUpCards[2].transform.localEulerAngles = new Vector3(0,0,0);
						}
						else
						{
							usedUpCards[0].transform.localEulerAngles = new Vector3(0,180,0);
						
							usedUpCards[1].transform.localEulerAngles = new Vector3(0,0,0);
						
							usedUpCards[2].transform.localEulerAngles = new Vector3(0,0,0);
						}
						
					}
				}
			}
			
		}
	}
}
