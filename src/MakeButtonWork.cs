/*
 * Drives a 3D main menu whose buttons are quads, picked by casting a ray from a camera when the
 * screen is touched. Each frame it derives which card faces the viewer from a reference object's
 * yaw and stores that in Lock_Unlock.flipCardID. When a touch begins, it highlights the quad under
 * the touch; when the touch moves, it clears all highlights; when the touch ends as a short tap,
 * it acts on the quad. Opening the story, tutorial or credits instantiates an overlay, pauses the
 * meteor and the menu rotation, and disables this component, and CloseFlipBook undoes all of that.
 */
using UnityEngine;
using System.Collections;
public class MakeButtonWork : MonoBehaviour 
{
	public Camera myCamera;
	Vector2 positionToHit = new Vector2();
	Vector2 touchPositionToHit = new Vector2();
	
	public Transform texturePrefab;
	public GameObject rotationRef;
	
	public Transform flipBook;
	public Transform tutorial;
	public Transform credits;
	public GameObject meteoro;
	public GameObject menuRotation;
	
	public float newVolume;
	
	public float sensibilityAndroid;
	
	public Renderer[] quadTextos;
	
	public int[] textureReference;
	public Texture[] offButton;
	public Texture[] onButton;
	
	public Animation[] loadAnimation;
	
	enum audioPlay
	{
		On,
		Off
	}
	audioPlay currentAudioPlay;
	
	public string text;
	
	
	
	void Start () 
	{
		// The fade clips run five times faster, so the loading overlay appears quickly once
		// StartPlay plays them.
		loadAnimation[0].animation["Background_Fade"].speed = 5;
		loadAnimation[1].animation["LoadBox_Fade"].speed = 5;
		
		currentAudioPlay = audioPlay.Off;
		
		// The prefab is instantiated only if no object named TexturesToChange exists. It must
		// exist before ApplyLanguage runs, because that method finds it by name.
		GameObject texturesToChange = GameObject.Find("TexturesToChange");
		if (texturesToChange == null)
		{
			Instantiate(texturePrefab, Vector3.zero,Quaternion.identity).name = "TexturesToChange";
		} 
		ApplyLanguage();
		
		// These run after ApplyLanguage, so quads 3, 5 and 6 start with their off textures instead
		// of the language textures.
		quadTextos[3].material.mainTexture = offButton[0];
		quadTextos[5].material.mainTexture = offButton[1];
		quadTextos[6].material.mainTexture = offButton[2];
	}
	
	void Update () 
	{
		// The audio source plays at half of newVolume, and the value is re-applied every frame, so
		// a change to newVolume takes effect at once.
		audio.volume = newVolume * 0.5f;
		
		// Truncates the yaw into 60-degree sectors and rounds odd sectors up, so each 120 degrees
		// maps to one card: 130° gives sector 2, card 1; 70° gives sector 1, rounded to 2, card 1;
		// from 300° sector 5 rounds to 6, which is card 0 again.
		float sector = (int)(rotationRef.transform.eulerAngles.y/60);
		
		if ((sector%2)!=0)
		{
			sector++;
		}
		Lock_Unlock.flipCardID = (int)(sector/2);
		if(Lock_Unlock.flipCardID == 3)
			Lock_Unlock.flipCardID = 0;
		
		
		// When a touch begins, its position is recorded for the tap test at TouchPhase.Ended, and
		// the named quad hit within 250 units is highlighted.
		if ((Input.touchCount > 0) && (Input.GetTouch(0).phase == TouchPhase.Began))
		{
			touchPositionToHit = Input.GetTouch(0).position;
			
			Ray ray = myCamera.ScreenPointToRay(Input.mousePosition);
	    	RaycastHit hit;
	    	
	    	if (Physics.Raycast(ray,out hit,250)) 
	    	{
	    		if (hit.transform.name == "PlayQuad")
		    	{
		    		quadTextos[3].material.mainTexture = onButton[0];
		    	}
		    	if (hit.transform.name == "CreditsQuad")
		    	{
		    		quadTextos[5].material.mainTexture = onButton[1];
		    	}
		    	if (hit.transform.name == "QuitQuad")
		    	{
		    		quadTextos[6].material.mainTexture = onButton[2];
		    	}
		    	if (hit.transform.name == "TutorialQuad")
		    	{
		    		quadTextos[7].material.mainTexture = onButton[3];
		    	}
		    	if (hit.transform.name == "StoryQuad")
		    	{
		    		quadTextos[0].material.mainTexture = onButton[4];
		    	}
	    	}
		}
		
		// Any drag restores the off texture on all five quads that can be highlighted, so a press
		// that turns into a swipe leaves no button lit.
		if ((Input.touchCount > 0) && (Input.GetTouch(0).phase == TouchPhase.Moved))
		{
			quadTextos[3].material.mainTexture = offButton[0];
			quadTextos[5].material.mainTexture = offButton[1];
			quadTextos[6].material.mainTexture = offButton[2];
			quadTextos[7].material.mainTexture = offButton[3];
			quadTextos[0].material.mainTexture = offButton[4];
		}
		
		if ((Input.touchCount > 0) && (Input.GetTouch(0).phase == TouchPhase.Ended))
		{
			// A touch counts as a tap only if it ends within sensibilityAndroid pixels of where it
			// began. With a threshold of 20, a 15-pixel drift triggers the button and a 30-pixel
			// swipe does not.
			float realDist = Vector2.Distance(touchPositionToHit,Input.GetTouch(0).position);
			
			if (realDist < sensibilityAndroid)
			{
				Ray ray = myCamera.ScreenPointToRay(Input.mousePosition);
		    	RaycastHit hit;
		    	
		    	// The tap ray reaches 300 units, further than the 250 used for highlighting, so a
		    	// quad between those two distances responds to a tap without lighting up.
		    	if (Physics.Raycast(ray,out hit,300)) 
		    	{
		    		if (hit.transform.name == "StoryQuad")
			    	{
			    		PlayAudio();
			    		meteoro.SendMessage("MeteoroOff");
			    		// The overlay receives this transform through StartFlipBook. This menu
			    		// then stops handling input by disabling itself until CloseFlipBook runs.
			    		Transform flipBookTransform = (Transform)Instantiate(flipBook, Vector3.zero,Quaternion.identity);
				    	flipBookTransform.BroadcastMessage("StartFlipBook",transform);
				    	quadTextos[0].material.mainTexture = offButton[4];
				    	menuRotation.SendMessage("MenuRotationOff");
				    	enabled = false;
			    	}
			    	if (hit.transform.name == "CardCollectQuad")
			    	{
						Application.LoadLevel("CollectMenu");
					}
					if (hit.transform.name == "StickerAlbumQuad")
			    	{
						Application.LoadLevel("TESTE_CUBO");
					}
			    	if (hit.transform.name == "PlayQuad")
			    	{
			    		// Loading is deferred to StartPlay so the fade animations and the click
			    		// sound can play first.
			    		StartCoroutine(StartPlay());
			    	}
					if (hit.transform.name == "OptionsQuad")
			    	{
			    		Application.LoadLevel("Options");
			    	}
					if (hit.transform.name == "CreditsQuad")
			    	{
			    		PlayAudio();
			    		meteoro.SendMessage("MeteoroOff");
			    		Transform creditsTransform = (Transform)Instantiate(credits, Vector3.zero,Quaternion.identity);
				    	creditsTransform.BroadcastMessage("On",transform);
				    	quadTextos[5].material.mainTexture = offButton[1];
				    	menuRotation.SendMessage("MenuRotationOff");
				    	enabled = false;
			    	}
					if (hit.transform.name == "TutorialQuad")
			    	{
			    		PlayAudio();
			    		meteoro.SendMessage("MeteoroOff");
			    		Transform tutorialTransform = (Transform)Instantiate(tutorial, Vector3.zero,Quaternion.identity);
				    	tutorialTransform.BroadcastMessage("StartFlipBook",transform);
				    	quadTextos[7].material.mainTexture = offButton[3];
				    	menuRotation.SendMessage("MenuRotationOff");
				    	enabled = false;
			    	}
					if (hit.transform.name == "QuitQuad")
			    	{
			    		PlayAudio();
			    		Application.Quit();
			    	}
		    	}
			}
		}
	}
	/// <summary>
	/// Handles the CloseFlipBook message by undoing an overlay opening: it re-enables this
	/// component, replays the audio, and resumes the menu rotation and the meteor.
	/// </summary>
	void CloseFlipBook()
	{
		enabled = true;
		audio.Play();
		menuRotation.SendMessage("MenuRotationOn");
		meteoro.SendMessage("MeteoroOn");
	}
	/// <summary>
	/// Sets quadTextos[i] to currentLang.textures[textureReference[i]], so textureReference needs
	/// at least as many entries as quadTextos. If no TexturesToChange object exists, the
	/// GetComponent call on null throws.
	/// </summary>
	void ApplyLanguage()
    {
		GameObject texturesToChange = GameObject.Find("TexturesToChange");
		
		Inicial changeText = texturesToChange.GetComponent<Inicial>();
		
		ObjGlobal currentLang = changeText.currentLanguage;
		
		for (int i=0; i< quadTextos.Length; i++)
		{
			quadTextos[i].material.mainTexture = currentLang.textures[textureReference[i]];
		}
	}
	void PlayAudio()
    {
		if (currentAudioPlay==audioPlay.Off)
		{
			currentAudioPlay = audioPlay.On;
			audio.Play();
			currentAudioPlay = audioPlay.Off;
		}
	}
	IEnumerator StartPlay()
	{
		PlayAudio();
		loadAnimation[0].Play("Background_Fade");
		loadAnimation[1].Play("LoadBox_Fade");
		
		// Waits for the length of the clip that PlayAudio just started, then switches to the Album
		// scene.
		yield return new WaitForSeconds (audio.clip.length);
		Application.LoadLevel("Album");
	}
}
