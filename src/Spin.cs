/*
 * While the on-screen toggle is checked, spins this object about its Y axis by globeSpeed degrees
 * per frame; otherwise it holds the object at a fixed 25-degree tilt about X.
 */
using UnityEngine;

public class Spin : MonoBehaviour 
{
	public float globeSpeed;
	private bool munnySpin;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		if (munnySpin)
		{
			transform.Rotate(Vector3.up * globeSpeed);
		}
		else
		{
			transform.eulerAngles = new Vector3(25f,0f,0f);
		}
	}
	
	void OnGUI()
	{
		munnySpin = GUI.Toggle(new Rect(Screen.width/2 - 90, 0, 180, 20), munnySpin, "Make Your Munny Spin!");
	}
}
