/*
 * Shows a tutorial sheet through an orthographic camera. Start resets the camera to an overview,
 * hides the navigation buttons and plays the paper animation, after which only the ninth back
 * button appears. ZoomIn moves the camera onto one of eight story panels chosen by
 * currentStoryPart and reveals that panel's back and next buttons. ZoomOut returns to the overview
 * only when no part is selected. Both methods read and set the shared story part and zoom state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MakeTutoWork : MonoBehaviour
{
	public Camera myCamera;
	public int cameraOriginalSize;
	public int cameraNewSize;
	public Animation paperAnimation;
	public float animationSpeed;
	
	public string text;
	
	public GameObject[] backButtons;
	public GameObject[] nextButtons;
	
	/// <summary>
	/// None stands for the overview, and Part01 to Part08 map to button pairs 0 to 7 in ZoomIn.
	/// </summary>
	private enum storyPart{None,Part01,Part02,Part03,Part04,Part05,Part06,Part07,Part08};
	private storyPart currentStoryPart;
	
	private enum zoomState{In,Out};
	private zoomState currentZoomState;
	
	private Vector2 mousePosition;
	private Vector2 touchPosition;


	void Start () {
		
		currentStoryPart = storyPart.None;
		currentZoomState = zoomState.Out;
		
		myCamera.transform.position = new Vector3(0,0,-10);
		
		// nextButtons is indexed with the length of backButtons, so it must be at least as long,
		// and backButtons needs nine entries because index 8 is used later.
		for (int i = 0; i < backButtons.Length; i++)
		{
			backButtons[i].SetActive(false);
			nextButtons[i].SetActive(false);
		}
		
		StartCoroutine(PaperOn());
	}	
	

	void Update () {
	}
	
	void ZoomIn()
	{
		currentZoomState = zoomState.In;
		
		myCamera.camera.orthographicSize = cameraNewSize;
		
		// Index 8 is the button shown on the overview, so it is hidden before any panel is framed.
		backButtons[8].SetActive(false);
		
		// Panels form a two-column grid: odd parts sit at x -11.5 and even parts at x 11.5, with
		// rows at y 30, 12, -7 and -25. For example, Part05 lands at (-11.5, -7, 0).
		if (currentStoryPart == storyPart.Part01)
		{
			for (int i = 0; i < backButtons.Length; i++)
			{
				backButtons[i].SetActive(false);
				nextButtons[i].SetActive(false);
			}
		
			myCamera.transform.position = new Vector3(-11.5f,30,0);
			
			backButtons[0].SetActive(true);
			nextButtons[0].SetActive(true);
		}
		else if (currentStoryPart == storyPart.Part02)
		{
			for (int i = 0; i < backButtons.Length; i++)
			{
				backButtons[i].SetActive(false);
				nextButtons[i].SetActive(false);
			}
		
			myCamera.transform.position = new Vector3(11.5f,30,0);
			
			backButtons[1].SetActive(true);
			nextButtons[1].SetActive(true);
		}
		else if (currentStoryPart == storyPart.Part03)
		{
			for (int i = 0; i < backButtons.Length; i++)
			{
				backButtons[i].SetActive(false);
				nextButtons[i].SetActive(false);
			}
		
			myCamera.transform.position = new Vector3(-11.5f, 12,0);
			
			backButtons[2].SetActive(true);
			nextButtons[2].SetActive(true);
		}
		else if (currentStoryPart == storyPart.Part04)
		{
			for (int i = 0; i < backButtons.Length; i++)
			{
				backButtons[i].SetActive(false);
				nextButtons[i].SetActive(false);
			}
		
			myCamera.transform.position = new Vector3(11.5f, 12,0);
			
			backButtons[3].SetActive(true);
			nextButtons[3].SetActive(true);
		}
		else if (currentStoryPart == storyPart.Part05)
		{
			for (int i = 0; i < backButtons.Length; i++)
			{
				backButtons[i].SetActive(false);
				nextButtons[i].SetActive(false);
			}
		
			myCamera.transform.position = new Vector3(-11.5f, -7,0);
			
			backButtons[4].SetActive(true);
			nextButtons[4].SetActive(true);
		}		
		else if (currentStoryPart == storyPart.Part06)
		{
			for (int i = 0; i < backButtons.Length; i++)
			{
				backButtons[i].SetActive(false);
				nextButtons[i].SetActive(false);
			}
		
			myCamera.transform.position = new Vector3(11.5f, -7,0);
			
			backButtons[5].SetActive(true);
			nextButtons[5].SetActive(true);
		}		
		else if (currentStoryPart == storyPart.Part07)
		{
			for (int i = 0; i < backButtons.Length; i++)
			{
				backButtons[i].SetActive(false);
				nextButtons[i].SetActive(false);
			}
		
			myCamera.transform.position = new Vector3(- 11.5f, -25,0);
			
			backButtons[6].SetActive(true);
			nextButtons[6].SetActive(true);
		}		
		else if (currentStoryPart == storyPart.Part08)
		{
			for (int i = 0; i < backButtons.Length; i++)
			{
				backButtons[i].SetActive(false);
				nextButtons[i].SetActive(false);
			}
		
			myCamera.transform.position = new Vector3(11.5f, -25,0);
			
			backButtons[7].SetActive(true);
			nextButtons[7].SetActive(true);
		}
	}
	
	void ZoomOut()
	{
		// While a part is still selected, this call leaves the camera, its size, the buttons and
		// the zoom state unchanged.
		if (currentStoryPart == storyPart.None)
		{
			myCamera.transform.position = new Vector3(0,0,-10);
			
			myCamera.camera.orthographicSize = cameraOriginalSize;
			
			for (int i = 0; i < backButtons.Length; i++)
			{
				backButtons[i].SetActive(false);
				nextButtons[i].SetActive(false);
			}
			
			backButtons[8].SetActive(true);
			
			currentZoomState = zoomState.Out;
		}
	}
	
	IEnumerator PaperOn()
	{
		paperAnimation["PaperOn"].speed = animationSpeed;
		paperAnimation.Play("PaperOn");
		
		// Button 8 appears three seconds after the animation starts, whatever animationSpeed is.
		yield return new WaitForSeconds(3);
		
		backButtons[8].SetActive(true);
	}
	
	void OnGUI()
	{
	}
	
}
