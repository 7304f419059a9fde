using UnityEngine;

/// <summary>
/// Turns the main menu's cards with a sideways finger movement; MakeButtonWork stops it while a
/// panel is open.
/// </summary>
public class MenuRotation : MonoBehaviour {
	
	public float touchSpeed;
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			 {
			    // Get movement of the finger since last frame
			    Vector2 touchDeltaPosition = Input.GetTouch (0).deltaPosition;
			 	transform.Rotate(0,-touchDeltaPosition.x*touchSpeed,0);
			 }
		}
	}
	
	public void MenuRotationOn(){
		enabled = true;
	}
	
	public void MenuRotationOff(){
		enabled = false;
	}
}
