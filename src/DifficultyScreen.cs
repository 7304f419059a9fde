using UnityEngine; 

/// <summary>
/// Classe na tela de selecionar a dificuldade.
/// </summary>
public class DifficultyScreen : MonoBehaviour{
	/*
		static int currDiff -		dificuldade atual
	*/
    public GUISkin guiSkin;
    
    public Renderer renderer;
    public Vector2 difficultyRange;
	public Rect difSliderRect;
    //Variaveis GUI
	private float diffCtrl;
	public static int currDiff;
	
	void Awake(){
		this.enabled = false;//desabilita o script
	}
	
	
	//funcao de inicializar a tela de selecao de dificuldade
	void StartDifficultyScreen(){
		// First run stores and uses difficulty 5.
		if(!PlayerPrefs.HasKey("Difficulty")){
			PlayerPrefs.SetInt("Difficulty",5);
			diffCtrl = 5;
		}else{
			diffCtrl = PlayerPrefs.GetInt("Difficulty");
		}
		this.enabled = true;//habilita o script
        renderer.enabled = true;//habilita renderer
	}
	
	
	
	void StopDifficultyScreen()//funcao para parar o script
	{
		this.enabled = false;//desabilita o script
        renderer.enabled = false;//desabilita o renderer
		// Saved and exposed as an integer, later used as the bonus multiplier on the end screen.
		currDiff = (int)Mathf.Round(diffCtrl);
		PlayerPrefs.SetInt("Difficulty",currDiff);
		GameManager.gameMan.StartCoroutine("StartMatch");
	}
	
	
	//funcao de ''update'' na GUI
	void OnGUI()
	{
		// GUI is laid out on an 800 by 1280 virtual screen and stretched to the real one.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/800.0f, Screen.height/1280.0f, 1.0f));//matriz de escalonamento da tela
        GUI.skin = guiSkin;
		diffCtrl = Mathf.Round(GUI.HorizontalSlider(difSliderRect, diffCtrl, difficultyRange.x, difficultyRange.y));
		// Normalises the slider to 0..1 for Ball's speed and point lerps: range (1, 10) with 5
		// gives 4/9.
		GameManager.difficultyLevel = (diffCtrl - difficultyRange.x)/(difficultyRange.y - difficultyRange.x);
		GUI.Label(new Rect(200,710,400,90),GameManager.winnerPrize.ToString()+" x "+diffCtrl.ToString());
		if(GUI.Button(new Rect(200,800,400,80),string.Empty)){
			StopDifficultyScreen();
		}
	}
}
