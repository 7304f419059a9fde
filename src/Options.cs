/*
 * At startup, applies language-specific textures to the options quads, then hides quads 3 and 5.
 */
using UnityEngine;

public class Options : MonoBehaviour 
{
	public Camera myCamera;
	
	Vector2 positionToHit = new Vector2();
	
	public Renderer[] quadTextos;
	
	public int[] textureReference;
	
	void Start () 
	{
		ApplyLanguage();
		
		quadTextos[3].renderer.enabled = false;
		quadTextos[5].renderer.enabled = false;
	}
	
	void Update () 
	{
		Ray ray;
    	ray = myCamera.ScreenPointToRay(Input.mousePosition);
    	
    	RaycastHit hit;
	}
	
	/// <summary>
	/// Uses the same mapping as the main menu: each quadTextos[i] takes
	/// currentLang.textures[textureReference[i]]. A TexturesToChange object with an Inicial
	/// component must already exist.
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
}
