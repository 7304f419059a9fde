/*
 * Switches the camera between the overview and close-ups of the upper (player) and lower
 * (gandoola) carousels. A short tap in the top half zooms the player card in or out, following
 * currentUpHalfPressedState. A tap between 10% and 50% of the height does the same for the
 * gandoola card. Taps elsewhere only close an open close-up. Each zoom method works out the facing
 * card from its carousel's Y angle into Lock_Unlock.flipCardID. It then moves the camera, shows or
 * hides abledAndDisabled objects, swaps that card's texture and messages the card and carousel.
 * Finally it flips its own state so the next tap reverses it.
 */
using UnityEngine;

public class Zoom : MonoBehaviour 
{
	private enum audioPlay{On,Off};
	private enum downHalfPressedState{downZoomIn, downZoomOut};
	private enum upHalfPressedState{upZoomIn, upZoomOut};
	private upHalfPressedState currentUpHalfPressedState;
	private downHalfPressedState currentDownHalfPressedState;
	private Vector2 currentPosition;
	private audioPlay currentAudioPlay;
	public Camera cameraToMove;
	public float newVolume;
	public float sensibilityAndroid;
	public AudioClip[] myNewClip;
	public GameObject[] abledAndDisabled;
	public GameObject[] players;
	public GameObject[] gandoolas;
	public Material[] matPlayers;
	public Material[] matGandoolas;
	public Texture[] texturePlayerZoomIn;
	public Texture[] texturePlayerZoomOut;
	public Texture[] textureGandoolaZoomIn;
	public Texture[] textureGandoolaZoomOut; 
	
	/// <summary>
	/// This is the overview camera position. Start and both zoom-out methods return the camera
	/// here.
	/// </summary>
	private Vector3 originalCameraPosition = new Vector3(0,0,-275);
	
	void Start () 
	{
		// Each index i serves both arrays, so matGandoolas and all four texture arrays need at
		// least matPlayers.Length entries.
		for (int i = 0; i < matPlayers.Length; i++) 
		{
			matPlayers[i].mainTexture = texturePlayerZoomOut[i];
			matGandoolas[i].mainTexture = textureGandoolaZoomOut[i];
		}
		
		cameraToMove.transform.position = originalCameraPosition;
		// currentDownHalfPressedState is not set here, so it starts at its first enum value,
		// downZoomIn.
		currentUpHalfPressedState = upHalfPressedState.upZoomIn;
		currentAudioPlay = audioPlay.Off;
	}
	
	void Update () 
	{
		// The volume is reapplied every frame at half of newVolume; for example, 0.8 gives 0.4.
		audio.volume = newVolume * 0.5f;
		
		if(Input.touchCount > 0)
        {
	        if(Input.GetTouch(0).phase == TouchPhase.Began)
	        {
				currentPosition = Input.GetTouch(0).position;	
	        }
        }

        if(Input.touchCount > 0)
        {
         	if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				float distance = Vector2.Distance (currentPosition, Input.GetTouch(0).position);

				if(distance < sensibilityAndroid)
				{
					// Screen y grows upward, so this branch handles taps in the top half of the
					// screen.
					if(Input.GetTouch(0).position.y > Screen.height * 0.5f)
					{
						float result = (int)(abledAndDisabled[0].transform.eulerAngles.y / 36);
							
						if(result%2 != 0)
							result++;

						Lock_Unlock.flipCardID = (int)result/2;
						if(Lock_Unlock.flipCardID == 5)
							Lock_Unlock.flipCardID = 0;

						if(currentUpHalfPressedState == upHalfPressedState.upZoomIn)
						{
							PlayerZoomIn ();
						}
						else if(currentUpHalfPressedState == upHalfPressedState.upZoomOut)
						{
							PlayerZoomOut ();
						}
					}
					else if(currentUpHalfPressedState == upHalfPressedState.upZoomOut)
					{   
						// A tap outside the top half while the player card is zoomed closes it. It
						// also sets the lower state to zoom-out, so a tap in the lower band then
						// runs GandoolaZoomOut too, leaving both halves ready to zoom in.
						currentDownHalfPressedState = downHalfPressedState.downZoomOut;
						PlayerZoomOut ();
					}
					
					if(Input.GetTouch(0).position.y < Screen.height * 0.5f)
					{
						// Only the band from 10% to 50% of the height can zoom the gandoola in. A
						// tap in the bottom tenth can only zoom out.
						if(Input.GetTouch(0).position.y > Screen.height * (0.1f))
						{
							// This uses the same sector rule as the upper carousel, applied to the
							// lower carousel [1]. For example, Y 180 gives 5, then 6, then card 3.
							float result = (int)(abledAndDisabled[1].transform.eulerAngles.y / 36);
							
							if(result%2 != 0)
								result++;
							
							Lock_Unlock.flipCardID = (int)result/2;
							if(Lock_Unlock.flipCardID == 5)
								Lock_Unlock.flipCardID = 0;
							
							if (currentDownHalfPressedState == downHalfPressedState.downZoomIn) 
							{
								// Marking the upper half as zoomed means the next tap in the top
								// half runs PlayerZoomOut, which restores the camera. Through the
								// branches above, the gandoola close-up then closes as well.
								currentUpHalfPressedState = upHalfPressedState.upZoomOut;
								GandoolaZoomIn();
							} 
							else if (currentDownHalfPressedState == downHalfPressedState.downZoomOut) 
							{
								GandoolaZoomOut();
							}
						}
						else if(currentDownHalfPressedState == downHalfPressedState.downZoomOut)													
						{
							GandoolaZoomOut ();
						}
					}
					else if(currentDownHalfPressedState == downHalfPressedState.downZoomOut)
					{
						GandoolaZoomOut ();
					}
				}
			}
		}
	}
	void PlayerZoomIn()
	{
		currentUpHalfPressedState = upHalfPressedState.upZoomIn;
		
		if(currentAudioPlay == audioPlay.Off)
		{
			currentAudioPlay = audioPlay.On;
			audio.clip = myNewClip[0];
			audio.Play ();
		}												
		
		float result = (int)(abledAndDisabled[0].transform.eulerAngles.y / 36);
		
		if(result % 2 != 0)
			result++;
		
		Lock_Unlock.flipCardID = (int)result/2;
		if(Lock_Unlock.flipCardID == 5)
			Lock_Unlock.flipCardID = 0;
		
		// The player close-up hides the lower carousel [1] and objects [3] to [6], but leaves [2]
		// visible. PlayerZoomOut reactivates exactly the same set.
		abledAndDisabled[1].SetActive(false);
		abledAndDisabled[3].SetActive(false);
		abledAndDisabled[4].SetActive(false);
		abledAndDisabled[5].SetActive(false);
		abledAndDisabled[6].SetActive(false);
		// This is a fixed close-up position aimed at the upper carousel.
		cameraToMove.transform.position = new Vector3(0,185,85);					
		matPlayers[Lock_Unlock.flipCardID].mainTexture = texturePlayerZoomIn[Lock_Unlock.flipCardID];
		
		// DontRequireReceiver keeps these messages from raising errors when the card object has no
		// handler for them.
		players[Lock_Unlock.flipCardID].SendMessage("PlayerRotationOn", SendMessageOptions.DontRequireReceiver);
		players[Lock_Unlock.flipCardID].SendMessage("AnimationOn", SendMessageOptions.DontRequireReceiver);
		// Sending "Off" pauses any script on carousel [0] that exposes Off, such as a swipe
		// handler, while zoomed in. PlayerZoomOut sends "On" to resume it.
		abledAndDisabled[0].SendMessage ("Off", SendMessageOptions.DontRequireReceiver);
		// This message goes to this GameObject's other components. Zoom itself has no method with
		// this name.
		SendMessage ("GandoolaZoomOff", SendMessageOptions.DontRequireReceiver);
		
		currentAudioPlay = audioPlay.Off;
		// Leaving the upper state at zoom-out makes the next upper tap call PlayerZoomOut.
		currentUpHalfPressedState = upHalfPressedState.upZoomOut;
	}
	
	void PlayerZoomOut()
	{
		currentUpHalfPressedState = upHalfPressedState.upZoomOut;
		currentUpHalfPressedState = upHalfPressedState.upZoomIn;
		
		if(currentAudioPlay == audioPlay.Off)
		{
			currentAudioPlay = audioPlay.On;
			audio.clip = myNewClip[1];
			audio.Play ();
		}								
		
		float result = (int)(abledAndDisabled[0].transform.eulerAngles.y / 36);

		if(result%2 != 0)
			result++;
		
		Lock_Unlock.flipCardID = (int)result/2;
		if(Lock_Unlock.flipCardID == 5)
			Lock_Unlock.flipCardID = 0;
		
		cameraToMove.transform.position = originalCameraPosition;
		
		abledAndDisabled[1].SetActive(true);
		abledAndDisabled[3].SetActive(true);
		abledAndDisabled[4].SetActive(true);
		abledAndDisabled[5].SetActive(true);
		abledAndDisabled[6].SetActive(true);
		abledAndDisabled[0].SendMessage ("On", SendMessageOptions.DontRequireReceiver);
		// The close-up texture of the facing card is put back to its overview texture.
		matPlayers[Lock_Unlock.flipCardID].mainTexture = texturePlayerZoomOut[Lock_Unlock.flipCardID];
		
		players[Lock_Unlock.flipCardID].SendMessage("PlayerRotationOff", SendMessageOptions.DontRequireReceiver);
		players[Lock_Unlock.flipCardID].SendMessage("AnimationOff", SendMessageOptions.DontRequireReceiver);
		SendMessage ("GandoolaZoomOn", SendMessageOptions.DontRequireReceiver);
		
		currentAudioPlay = audioPlay.Off;
		currentUpHalfPressedState = upHalfPressedState.upZoomIn;
	}
	
	void GandoolaZoomIn()
	{
		currentDownHalfPressedState = downHalfPressedState.downZoomIn;
		
		if(currentAudioPlay == audioPlay.Off)
		{
			currentAudioPlay = audioPlay.On;
			audio.clip = myNewClip[0];
			audio.Play ();
		}												
		
		float result = (int)(abledAndDisabled[1].transform.eulerAngles.y / 36);
		
		if(result % 2 != 0)
			result++;
		
		Lock_Unlock.flipCardID = (int)result/2;
		if(Lock_Unlock.flipCardID == 5)
			Lock_Unlock.flipCardID = 0;
		
		// The gandoola close-up hides the upper carousel [0] and objects [2], [4], [5] and [6].
		// Object [3] stays visible but is moved.
		abledAndDisabled[0].SetActive (false);
		abledAndDisabled[2].SetActive (false);
		abledAndDisabled[4].SetActive (false);
		abledAndDisabled[5].SetActive (false);
		abledAndDisabled[6].SetActive (false);
		// This is a fixed close-up position aimed at the lower carousel.
		cameraToMove.transform.position = new Vector3(0,-130,77);					
		// Object [3] is raised to local y 145 for the close-up, and GandoolaZoomOut puts it back
		// at y 11.
		abledAndDisabled[3].transform.localPosition = new Vector3(0, 145,0);
		
		matGandoolas[Lock_Unlock.flipCardID].mainTexture = textureGandoolaZoomIn[Lock_Unlock.flipCardID];
		
		gandoolas[Lock_Unlock.flipCardID].SendMessage("GandoolaRotationOn", SendMessageOptions.DontRequireReceiver);
		gandoolas[Lock_Unlock.flipCardID].SendMessage("AnimationOn", SendMessageOptions.DontRequireReceiver);
		abledAndDisabled[1].SendMessage ("Off", SendMessageOptions.DontRequireReceiver);
		SendMessage ("PlayerZoomOff", SendMessageOptions.DontRequireReceiver);
		
		currentAudioPlay = audioPlay.Off;
		// Leaving the lower state at zoom-out makes the next tap in the lower band call
		// GandoolaZoomOut.
		currentDownHalfPressedState = downHalfPressedState.downZoomOut;
	}
	
	void GandoolaZoomOut()
	{
		currentDownHalfPressedState = downHalfPressedState.downZoomOut;
		
		if(currentAudioPlay == audioPlay.Off)
		{
			currentAudioPlay = audioPlay.On;
			audio.clip = myNewClip[1];
			audio.Play ();
		}								
		
		float result = (int)(abledAndDisabled[1].transform.eulerAngles.y / 36);

		if(result%2 != 0)
			result++;
		
		Lock_Unlock.flipCardID = (int)result/2;
		if(Lock_Unlock.flipCardID == 5)
			Lock_Unlock.flipCardID = 0;
		
		cameraToMove.transform.position = originalCameraPosition;
		
		abledAndDisabled[0].SetActive (true);
		abledAndDisabled[2].SetActive (true);
		abledAndDisabled[4].SetActive (true);
		abledAndDisabled[5].SetActive (true);
		abledAndDisabled[6].SetActive (true);
		abledAndDisabled[3].transform.localPosition = new Vector3(0,11,0);
		abledAndDisabled[1].SendMessage ("On", SendMessageOptions.DontRequireReceiver);
		matGandoolas[Lock_Unlock.flipCardID].mainTexture = textureGandoolaZoomOut[Lock_Unlock.flipCardID];
		
		gandoolas [Lock_Unlock.flipCardID].SendMessage ("GandoolaRotationOff", SendMessageOptions.DontRequireReceiver);
		gandoolas [Lock_Unlock.flipCardID].SendMessage ("AnimationOff", SendMessageOptions.DontRequireReceiver);
		SendMessage ("PlayerZoomOn", SendMessageOptions.DontRequireReceiver);
		
		currentAudioPlay = audioPlay.Off;
		currentDownHalfPressedState = downHalfPressedState.downZoomIn;
	}
	
	/// <summary>
	/// Public so that other scripts can re-enable zoom input by message or by a direct call.
	/// </summary>
	public void ZoomOn()
	{
		enabled = true;
	}
}
