/*
 * Acts as a tap-to-close button with a pressed texture. Update raycasts from the mouse position
 * against colliders within 500 units. A touch that begins on the object named "RTMenu_BT" shows
 * onButton, and any drag restores offButton. A touch that ends on that object less than
 * sensibilityAndroid pixels from where it began calls Off. On stores the caller in the static
 * origem, and Off sends "CloseFlipBook" to it after destroying the grandparent object.
 */
using UnityEngine;

public class RTMenuBT : MonoBehaviour {
	
	public Texture offButton;
	public Texture onButton;
	public float newVolume;
	
	public float sensibilityAndroid;
	
	public string text;
	
	public Renderer[] quadTextos;
	
	public int[] textureReference;
	
	private Vector2 positionToHit;
	
	private audioPlay currentAudioPlay;
	enum audioPlay { On=0, Off=1 };
	
	static Transform origem ;
	
	void Start () {
		quadTextos[0].material.mainTexture = offButton;
		currentAudioPlay = audioPlay.Off;
	}
	
	void Update () {
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		RaycastHit hit;

		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				positionToHit = Input.GetTouch(0).position;
				if(Physics.Raycast(ray, out hit, 500)){
					if(hit.transform.name == "RTMenu_BT"){
						quadTextos[0].material.mainTexture = onButton;
					}
				}
			}
		}
		
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				quadTextos[0].material.mainTexture = offButton;
			}
		}
		
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// The start-to-end distance is also written to text, which OnGUI shows in an
				// editable 200x100 box.
				float distanceBetweenPositions = Vector2.Distance(positionToHit, Input.GetTouch(0).position);
				text = distanceBetweenPositions.ToString();
				if(distanceBetweenPositions<sensibilityAndroid){
					if(Physics.Raycast(ray, out hit, 500)){
						if(hit.transform.name == "RTMenu_BT"){
							Off ();
						}
					}
				}
				
			}
		}
	}
	
	
	public void On (Transform origemAtual){
		enabled = true;
		origem = origemAtual;
	}
	
	void Off (){
		Destroy (transform.parent.parent.gameObject);
		origem.SendMessage("CloseFlipBook");
		
		enabled = false;
	}
	
	 void PlayAudio(){
	 	if(currentAudioPlay == audioPlay.Off){
	 		currentAudioPlay = audioPlay.On;
	    	audio.Play();
	    	currentAudioPlay = audioPlay.Off;
	 	}
	 	
	 }  
	 
	 void OnGUI(){
				
		text = GUI.TextArea(new Rect(0,0,200,100),text);	
	}
}
