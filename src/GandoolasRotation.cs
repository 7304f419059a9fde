/*
 * Spins and bobs an object while enabled. Each LateUpdate adds a steady 0.5 degree yaw, adds more
 * yaw from a horizontal one-finger drag, and sets the height from a sine wave around the starting
 * height. GandoolaRotationOn and GandoolaRotationOff show, place and reset the object, and it
 * starts disabled.
 */
using UnityEngine;

public class GandoolasRotation : MonoBehaviour {

	private Vector2 currentPosition;
	public float mouseSpeed;
	public float touchSpeed;
	public GameObject gandoolaObj;
	float iniYPos;
	
	// Use this for initialization
	void  Start (){
		iniYPos = transform.position.y;
		enabled = false;
	}
	void  LateUpdate () {
		
		transform.Rotate(0,0.5f,0);
		
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			 {
			    // Get movement of the finger since last frame
			    Vector2 touchDeltaPosition = Input.GetTouch (0).deltaPosition;
			 	transform.Rotate(0,-touchDeltaPosition.x*touchSpeed,0);
			 }
		}
		
		// Height swings between iniYPos-7.5 and iniYPos+2.5, because (sin-0.5)*5 runs from -7.5 to
		// 2.5.
		Vector3 v3 = new Vector3(transform.position.x,  iniYPos + (Mathf.Sin(Time.time) - 0.5f) * 5, transform.position.z);
		transform.position = v3;
		
			   
	}
	
	public void  GandoolaRotationOn (){
		enabled = true;
		gandoolaObj.SetActive(true);
		transform.localPosition = new Vector3(0, 0, 45);
	}
	
	public void  GandoolaRotationOff (){
		
		transform.localEulerAngles = new Vector3(0,0,0);

		transform.localPosition = new Vector3(0, -85, 45);
		gandoolaObj.SetActive(false);
		
		enabled = false;
	}
}
