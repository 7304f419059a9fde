/*
 * Sets the playback speed of this object's Menu animation clip at startup.
 */
using UnityEngine;

public class BG_Animation : MonoBehaviour 
{
public float animSpeed;

	void Start () 
	{
		animation["Menu"].speed = animSpeed;
	}
	
}
