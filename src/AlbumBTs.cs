/*
 * Runs the album screen's three buttons: Help, Menu and Play. A touch that begins on a button
 * swaps its quad to the pressed texture. A short tap released in the bottom tenth of the screen
 * resets all three quads and runs that button's action. Play reads the settled angles of the two
 * rotators into slot indices stored in Global, fades out and loads the match. Menu fades out and
 * loads the menu once the click sound has played. Help spawns the tutorial and hides AbleDisable
 * until CloseFlipBook restores it. Start sets the fade speeds and applies the current language's
 * textures.
 */
using UnityEngine;
using System.Collections;

public class AlbumBTs : MonoBehaviour 
{  
	private enum audioPlay{On,Off};
	public Camera myCamera;
	public GameObject zoomDisable;
	public Transform tutorial;
	public float newVolume;
	public float sensibilityAndroid;
	public Up_Rotation upTransform;
	public Down_Rotation downTransform;
	public string text;
	private Vector2 positionToHit;
	private audioPlay currentAudioPlay;
	public Renderer[] quadTextos;
	public int[] textureReference;
	public Texture[] offButton;
	public Texture[] onButton;
	public GameObject[] AbleDisable;
	public Animation[] loadAnimation;
	
	void Start () 
	{
		Time.timeScale = 1;
		loadAnimation[0]["Background_Fade"].speed = 5;
		loadAnimation[1]["LoadBox_Fade"].speed = 5;
		currentAudioPlay = audioPlay.Off;
		ApplyLanguage();
	}
	
	void Update () 
	{
		// The ray follows Input.mousePosition, which Unity also drives from the primary touch on
		// touch devices, so the same ray serves both the press and the release checks.
		Ray myRay = myCamera.ScreenPointToRay(Input.mousePosition);		
		RaycastHit hit;

		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				positionToHit = Input.GetTouch(0).position;				

                if (Physics.Raycast(myRay, out hit, 500))
                {					
                	// Quad indices are fixed per button: 2 is Play, 1 is Menu and 0 is Help.
                	// quadTextos, onButton and offButton must all share this order.
                	if(hit.transform.name == "Album_Play_BT")
						quadTextos[2].material.mainTexture = onButton[2];

					if(hit.transform.name == "Album_Menu_BT")
						quadTextos[1].material.mainTexture = onButton[1];

					if(hit.transform.name == "Album_Help_BT")
						quadTextos[0].material.mainTexture = onButton[0];
                }
			}
		}

        if (Input.touchCount > 0)
        {
			// A release only counts in the bottom tenth of the screen. Screen y starts at the
			// bottom, so on a screen 1080 pixels high the finger must lift below y 108.
			if(Input.GetTouch(0).position.y < Screen.height * 0.1f)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					quadTextos[2].material.mainTexture = offButton[2];
					quadTextos[1].material.mainTexture = offButton[1];
					quadTextos[0].material.mainTexture = offButton[0];
					
					float distance = Vector2.Distance (positionToHit, Input.GetTouch(0).position);
					
					// sensibilityAndroid is the tap tolerance in pixels. A touch that travelled
					// farther than this between Began and Ended is treated as a drag and ignored.
					if(distance < sensibilityAndroid)
					{
						if (Physics.Raycast(myRay, out hit, 500))
						{
					                   
							if(hit.transform.name == "Album_Play_BT")
							{
								StartCoroutine(StartMatch());
							}
							
				         	if(hit.transform.name == "Album_Menu_BT")
							{
								StartCoroutine(StartMenu());
							}
						
							if(hit.transform.name == "Album_Help_BT")
							{
								PlayAudio();
								quadTextos[0].material.mainTexture = offButton[0];
								Transform flipBookHelp = (Transform)Instantiate(tutorial, Vector3.zero, Quaternion.identity);
								// The flipbook receives this transform, so it can message back
								// later. CloseFlipBook is the matching return path: it re-enables
								// this script, plays the sound and reactivates every AbleDisable
								// object.
								flipBookHelp.BroadcastMessage("StartFlipBook", transform);
					
								for (int i = 0; i < AbleDisable.Length; i++) 
								{										
									AbleDisable[i].SetActive(false);
								}
							}
						}
					}
				}
			}
        }
	}

	void CloseFlipBook()
	{
		enabled = true;
		audio.Play();
	
		for (int i = 0; i < AbleDisable.Length; i++) 
		{										
			AbleDisable[i].SetActive(true);
		}
	}

	void PlayAudio()
	{
		if(currentAudioPlay == audioPlay.Off)
		{
			currentAudioPlay = audioPlay.On;
			audio.Play();
			currentAudioPlay = audioPlay.Off;
		}
	}

	IEnumerator StartMenu()
	{
		PlayAudio();
		loadAnimation[0].Play("Background_Fade");
		loadAnimation[1].Play("LoadBox_Fade");
		
		yield return new WaitForSeconds (audio.clip.length);
		Application.LoadLevel("GameMenu5BT");
	}

	IEnumerator StartMatch()
	{
        // Play does nothing while either rotator is still more than one unit away from its
        // targetRotation, because the coroutine ends here. The lower check compares only the x and
        // y components.
        if (Vector3.Distance(upTransform.transform.localEulerAngles, upTransform.targetRotation) > 1.0f)
            yield break;
        if (Vector2.Distance((Vector2)downTransform.transform.localEulerAngles, (Vector2)downTransform.targetRotation) > 1.0f)
            yield break;


        // There are five slots of 72 degrees each, and the angle is rounded to the nearest slot.
        // For example, y 288 gives 4, and y 355 rounds 4.93 up to 5, which wraps to slot 0.
        int PlayerID = (int)Mathf.Round(upTransform.transform.eulerAngles.y / 72);
        int GandoolaID = (int)Mathf.Round(downTransform.transform.eulerAngles.y / 72);

        if (PlayerID == 5)
            PlayerID = 0;
        if (PlayerID == -1)
            PlayerID = 4;


        if (GandoolaID == 5)
            GandoolaID = 0;
        if (GandoolaID == -1)
            GandoolaID = 4;



		Global.playerID			=	PlayerID;
		Global.playerGandoolaID	=	GandoolaID;
		
		PlayAudio();
		loadAnimation[0].Play("Background_Fade");
		loadAnimation[1].Play("LoadBox_Fade");
		
		// This is a fixed eight-second wait for the fades, unlike the menu path, which waits for
		// the clip's length.
		yield return new WaitForSeconds (8);
		Application.LoadLevel("Match");
	}

	void ApplyLanguage()
	{
		GameObject changeTextures =GameObject.Find("TexturesToChange");
		Inicial language = changeTextures.GetComponent<Inicial> ();
		ObjGlobal currentTextures = language.currentLanguage;
		
		for (int i = 0; i < quadTextos.Length; i++) 
		{					
			// textureReference[i] picks which texture of the language set goes onto quad i, so
			// both arrays need the same length.
			quadTextos [i].material.mainTexture = currentTextures.textures [textureReference [i]];
		}
	}
}
