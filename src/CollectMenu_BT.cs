using UnityEngine;

public class CollectMenu_BT : MonoBehaviour {
	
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
		
		// Nothing uses this ray, so this Update only spends time; the ray and hit serve no
		// purpose.
		Ray ray = myCamera.ScreenPointToRay(Input.mousePosition);
		
		RaycastHit hit;
	}
	
	/// <summary>
	/// On and Off are reached only by message, because they are private.
	/// </summary>
	void  On (){
		enabled = true;
	}
	void  Off (){
		enabled = false;
	}
	
	void ApplyLanguage(){
		// Same language lookup as CollectMenu; it needs TexturesToChange present at Start.
		GameObject textureOBJ = GameObject.Find("TexturesToChange");
		Inicial texturesComponent = textureOBJ.GetComponent<Inicial>(); 
		
		ObjGlobal myCurrentLanguage = texturesComponent.currentLanguage;
		
		
		
		
		for(int i = 0; i<quadTextos.Length; i++){
			quadTextos[i].material.mainTexture = myCurrentLanguage.textures[textureReference[i]];
		}
	}
	
}
