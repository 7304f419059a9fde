/*
 * Holds this object's world rotation at zero every frame, whatever its parent turns.
 */
using UnityEngine;

public class Up_Cards_Positions : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
		transform.eulerAngles = new Vector3(0,0,0);
	}
}
