using UnityEngine;

public class Up_Flip_Face_Position : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Mouse release, which also fires for a single touch on mobile, clears the X tilt and
		// keeps yaw and roll.
		if(Input.GetMouseButtonUp(0)){
			transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,transform.eulerAngles.z);
		}
	}
}
