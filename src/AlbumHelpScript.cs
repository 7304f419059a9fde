/*
 * Plays the album tutorial as a flipbook. Start hides every frame renderer, then shows frames 0 to
 * 9 one at a time and finally loads the Album scene. It also applies the language textures the
 * same way AlbumBTs does. FirstAlbumTime and SecondAlbumTime write 0 or 1 both to albumState and
 * to the PlayerPrefs key "album" plus ID, which is the key FirstTimePlaying reads at start.
 */
using UnityEngine;
using System.Collections;

public class AlbumHelpScript : MonoBehaviour 
{
	public Camera myCamera;
	public int[] albumState;
	public Renderer[] albumFramesRender;
	public Renderer[] quadTextos;
	public int[] textureReference;

	void Start () 
	{
		for (int i = 0; i < albumFramesRender.Length; i++) 
		{
			albumFramesRender[i].renderer.enabled = false;
		}
		// With 0.5 seconds passed as wait, the twelve waits in the coroutine add up to six seconds
		// before the scene changes. albumFramesRender needs at least ten entries.
		StartCoroutine(AlbumTutorialAnimation(0.5f));
		ApplyLanguage ();
	}
	
	void Update () 
	{
	}
	
	IEnumerator AlbumTutorialAnimation(float wait)
	{
		yield return new WaitForSeconds(wait);
		albumFramesRender[0].renderer.enabled = true;
		yield return new WaitForSeconds(wait);
		albumFramesRender[0].renderer.enabled = false;
		albumFramesRender[1].renderer.enabled = true;
		yield return new WaitForSeconds(wait);
		albumFramesRender[1].renderer.enabled = false;
		albumFramesRender[2].renderer.enabled = true;
		yield return new WaitForSeconds(wait);
		albumFramesRender[2].renderer.enabled = false;
		albumFramesRender[3].renderer.enabled = true;
		yield return new WaitForSeconds(wait);
		albumFramesRender[3].renderer.enabled = false;
		albumFramesRender[4].renderer.enabled = true;
		yield return new WaitForSeconds(wait);
		albumFramesRender[4].renderer.enabled = false;
		albumFramesRender[5].renderer.enabled = true;
		yield return new WaitForSeconds(wait);
		albumFramesRender[5].renderer.enabled = false;
		albumFramesRender[6].renderer.enabled = true;
		yield return new WaitForSeconds(wait);
		albumFramesRender[6].renderer.enabled = false;
		albumFramesRender[7].renderer.enabled = true;
		yield return new WaitForSeconds(wait);
		albumFramesRender[7].renderer.enabled = false;
		albumFramesRender[8].renderer.enabled = true;
		yield return new WaitForSeconds(wait);
		albumFramesRender[8].renderer.enabled = false;
		albumFramesRender[9].renderer.enabled = true;
		yield return new WaitForSeconds(wait);
		albumFramesRender[9].renderer.enabled = false;
		albumFramesRender[9].renderer.enabled = true;
		yield return new WaitForSeconds(wait);
				
		Application.LoadLevel("Album");
	}

	void FirstAlbumTime(int ID)
	{
		// For example, ID 3 stores "album3" as 0. On the next start, FirstTimePlaying then sends
		// the player to AlbumTutorial.
		albumState[ID] = 0;
		
		string informationName = "album" + ID.ToString();
		
		PlayerPrefs.SetInt(informationName, 0);
	}
	
	void SecondAlbumTime(int ID)
	{		
		albumState[ID] = 1;
		
		string informationName = "album" + ID.ToString();
		
		PlayerPrefs.SetInt(informationName, 1 );
	}

	void ApplyLanguage()
	{
		GameObject changeTextures =GameObject.Find("TexturesToChange");
		Inicial language = changeTextures.GetComponent<Inicial> ();
		ObjGlobal currentTextures = language.currentLanguage;
		
		for (int i = 0; i < quadTextos.Length; i++) 
		{					
			quadTextos [i].material.mainTexture = currentTextures.textures [textureReference [i]];
		}
	}
}
