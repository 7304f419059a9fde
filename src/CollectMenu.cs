/*
 * Sets each quad's texture from the current language at start, reading that language from the
 * Inicial component on the object named "TexturesToChange".
 */
using UnityEngine;

public class CollectMenu : MonoBehaviour {
	
	public Camera myCamera;
	private Vector2 positionToHit;
	
	public Renderer[] quadTextos;
	
	public int[] textureReference;
	
	// Use this for initialization
	void Start () {
		ApplyLanguage();	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void ApplyLanguage(){
		GameObject textureOBJ = GameObject.Find("TexturesToChange");
		Inicial texturesComponent = textureOBJ.GetComponent<Inicial>(); 
		
		ObjGlobal myCurrentLanguage = texturesComponent.currentLanguage;
		
		
		
		
		// quadTextos[i] takes texture number textureReference[i], so textureReference needs at
		// least as many entries as quadTextos.
		for(int i = 0; i<quadTextos.Length; i++){
			quadTextos[i].material.mainTexture = myCurrentLanguage.textures[textureReference[i]];
		}
	}
}
