using UnityEngine;
using System.Collections;

/**
 * This script defines all the functions associated with 
 * pause screen and its accesibility
 */
public class PauseScreen : MonoBehaviour {
	
	public GUIStyle style;						//Predefined style
	
	public Renderer renderer;					//Renderer component

	public Renderer musicOff;					//Music on/off mat
	public Renderer soundOff;					//Sound on/off mat
	
	/** Predefined sound
	 * 	0-> Button
	 */
	public AudioClip[] guiAudio;
	public Rect[] ret;

	//Awake function
	// - Inactivate component
	void  Awake (){
		// Stays disabled, so no buttons are drawn, until StartPause is received.
		enabled = false;
	}
	
	//Show and test data start of pause
	void StartPause(){
		enabled = true ;
		
		renderer.enabled = true;
		
		// A volume of exactly zero shows the "off" overlay; any nonzero value hides it.
		soundOff.enabled = !System.Convert.ToBoolean(GameManager.soundVolume);
		musicOff.enabled = !System.Convert.ToBoolean(GameManager.musicVolume);
	}
	
	//Hide and test data end of pause
	void StopPause(){
		
		enabled = false;
		
		renderer.enabled = false;
		
		soundOff.enabled = false;
		musicOff.enabled = false;
		
		GameManager.gameMan.UnpauseGame();
		
	}
	
	//Buttons definition
	void  OnGUI (){
		
		// Buttons are laid out on an 800x1280 virtual screen; at 400x640 the matrix scales by 0.5
		// on both axes.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 ((float)Screen.width / 800, Screen.height / 1280f, 1));
		
		//Close
		if(GUI.Button(new Rect(270, 530, 300, 70), string.Empty, style)){
			StopPause();
		}
		
		//Replay
		if(GUI.Button(new Rect(270, 595, 300, 70), string.Empty, style)){
			StartCoroutine(GameManager.gameMan.RestartGame());
		}
		
		//Help
		if(GUI.Button(new Rect(270, 660, 300, 70), string.Empty, style)){
			StartTutorial();
		}
		
		//Music
		if(GUI.Button(new Rect(270, 725, 300, 70), string.Empty, style)){
			
			if(GameManager.musicVolume == 0){
				StartMusic();
			}else{
				StopMusic();
			}
		}
		
		//Sound
		if(GUI.Button(new Rect(270, 795, 300, 70), string.Empty, style)){
			
			if(GameManager.soundVolume == 0){
				GameManager.soundVolume = 1;
				soundOff.enabled = false;
			}else{
				GameManager.soundVolume = 0;
				soundOff.enabled = true;
			}
		}
		
		//Exit
		if(GUI.Button(new Rect(270, 870, 300, 70), string.Empty, style)){
			StartCoroutine("LoadMenu");
		}
		
	}
	
	//Load [GameMenu] scene
	IEnumerator LoadMenu() {
		
		// Dividing by timeScale counters a slowed clock, e.g. speed 1 at timeScale 0.5 plays at 2.
		GameManager.gameMan.gameAnimations[5]["Background_Fade"].speed = GameManager.gameMan.animSpeed[5] / Time.timeScale;
		GameManager.gameMan.gameAnimations[6]["LoadBox_Fade"].speed = GameManager.gameMan.animSpeed[6] / Time.timeScale;
		
		GameManager.gameMan.gameAnimations[5].Play();
		GameManager.gameMan.gameAnimations[6].Play();
		
		// This wait is scaled by timeScale itself, so it lasts about one unscaled second; at
		// timeScale zero it would never end.
		yield return new WaitForSeconds( Time.timeScale );
		
		Application.LoadLevel("GameMenu5BT");
	}
	
	//Enable music
	void StartMusic(){
		
		// Only starts music when it is currently off, so a second press cannot start it twice.
		if(GameManager.musicVolume != 0)
			return;
		
		musicOff.enabled = false;
		GameManager.gameMan.StartCoroutine("StartMusic");
	}
	
	//Disable music
	void StopMusic(){
		
		musicOff.enabled = true;
		GameManager.gameMan.StopMusic();
	}
	
	//Run tutorial
	void  StartTutorial (){
		// Disabled while the tutorial runs so the pause buttons cannot be pressed underneath it;
		// CloseFlipBook re-enables it.
		enabled = false;
		
		Transform _flip = (Transform)Instantiate( GameManager.gameMan.gameTransforms[10], Vector3.zero, Quaternion.identity );
		// Passes this transform so the flip book can send CloseFlipBook back here.
		_flip.BroadcastMessage( "StartFlipBook", transform );
	}
	
	//Enable script and sound on close tutorial
	void  CloseFlipBook (){
		
		audio.clip = guiAudio[0];
		audio.volume = GameManager.soundVolume;
		audio.Play();
		
		enabled = true;
	}
}
