/*
 * Draws a horizontally centred column of immediate-mode GUI buttons, and each button loads a scene
 * or quits the application when clicked.
 */
using UnityEngine;

public class MainMenuOneScript : MonoBehaviour 
{
	/// <summary>
	/// This left edge centres a 175-pixel button: half the screen width minus half the button width
	/// (87.5). It is computed once, when the component is created, so later changes to the screen
	/// width do not move the buttons.
	/// </summary>
	private float fixedPositionWidth = Screen.width * .5f - 87.5f; 
	private float fixedButtonWidth = 175;
	private float fixedButtonHeight = 45;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		
	}
	
	void OnGUI()
	{
		// Each button's top is a growing fraction of the screen height plus another half button
		// height per step. On a 600-pixel screen, the first button sits at 60 and the second at
		// 120 + 22.5 = 142.5.
		if (GUI.Button(new Rect(fixedPositionWidth , Screen.height * 0.1f , fixedButtonWidth, fixedButtonHeight), " VERIFICAR CARTA"))
		{
			Application.LoadLevel("");
		}
		if (GUI.Button(new Rect(fixedPositionWidth , Screen.height * 0.2f + fixedButtonHeight / 2, fixedButtonWidth, fixedButtonHeight), " ALBUM "))
		{
			Application.LoadLevel("Album");
		}
		if (GUI.Button(new Rect(fixedPositionWidth , Screen.height * 0.3f + fixedButtonHeight, fixedButtonWidth, fixedButtonHeight), " PARTIDA "))
		{
			Application.LoadLevel("");
		}
		if (GUI.Button(new Rect(fixedPositionWidth , Screen.height * 0.4f + fixedButtonHeight + fixedButtonHeight / 2, fixedButtonWidth, fixedButtonHeight), " CONFIGURACOES "))
		{
			Application.LoadLevel("");
		}
		if (GUI.Button(new Rect(fixedPositionWidth , Screen.height * 0.5f + fixedButtonHeight * 2, fixedButtonWidth, fixedButtonHeight), " CREDITOS "))
		{
			Application.LoadLevel("");
		}
		if (GUI.Button(new Rect(fixedPositionWidth , Screen.height * 0.6f + fixedButtonHeight * 2 + fixedButtonHeight / 2, fixedButtonWidth, fixedButtonHeight), " SAIR "))
		{
			Application.Quit();
		}
	}
}
