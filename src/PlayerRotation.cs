using UnityEngine;

public class PlayerRotation : MonoBehaviour {

	private Vector2 currentPosition;
	public float mouseSpeed;
	public float touchSpeed;
	
	public GameObject munnyObj;
	
	// Use this for initialization
	void Start () {
		// Disabled at Start; PlayerRotationOn enables the spin and shows the model.
		enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Half a degree per frame, plus drag spin below scaled by touchSpeed.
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
	}
	
	public void PlayerRotationOn(){
		enabled = true;
		munnyObj.SetActive(true);
		transform.localPosition = new Vector3(0, -60, 45);
	}
	
	public void PlayerRotationOff(){
		// Off returns the figure to face the camera at 180 degrees and parks it below view.
		transform.localEulerAngles = new Vector3(0,180,0);

		transform.localPosition = new Vector3(0, -85, 45);
		munnyObj.SetActive(false);
		enabled = false;
	}
}
