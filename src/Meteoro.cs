/*
 * Plays the comet animation when the screen is touched, at most once per eight-second window.
 * MeteoroOff and MeteoroOn suspend and resume this by switching whether Update runs.
 */
using UnityEngine;
using System.Collections;

public class Meteoro : MonoBehaviour 
{
	public Animation meteoroAnim;
	public float animationSpeed;
	public ParticleEmitter[] meteoroParts;
	
	private enum myAnimationState
	{
		On,
		Off
	}
	private myAnimationState currentAnimationState;
	
	void Start () 
	{
		currentAnimationState = myAnimationState.Off;
		
		animation["Meteoro"].speed = animationSpeed;
	}	
	
	void Update () 
	{
		if (Input.touchCount >0)
		{
			if (currentAnimationState == myAnimationState.Off)
			{
				StartCoroutine(StartComet());
			}
		}
	}
	
	public void MeteoroOn()
	{
		enabled = true;
	}
	public void MeteoroOff()
	{
		enabled = false;
	}
	
	IEnumerator StartComet()
	{
		// The state is set before the wait, so touches during the eight seconds cannot start a
		// second coroutine.
		currentAnimationState = myAnimationState.On;
		
		meteoroAnim.Play("Meteoro");
		
		yield return new WaitForSeconds (8.0f);
		
		currentAnimationState = myAnimationState.Off;
	}
}
