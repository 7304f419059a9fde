using UnityEngine;
using System.Collections;

public class EndGameScreen : MonoBehaviour
{
	/*
		GUIStyle style -						estilo de GUI
		TextMesh[] display -					Valores na tela de dinheiro total
		TextMesh[] displayFX -					Valores na tela de dinheiro total( GUI FX)
		AudioClip[] displayAudio -				sons relacionados a tela de dinheiro
		int prizeMult -							multiplicador de pemio
	*/
    public GUIStyle style;
    public Renderer renderer;
	public TextMesh[] display;
	public TextMesh[] displayFX;
	public Animation[] displayAnim;
	public AudioClip[] displayAudio;
	public float[] audioVolume;
	private int prizeMult;
	
	void Awake(){
		renderer.enabled = false;
		this.enabled = false;//desabilita o script
		for (int i = 0; i < display.Length; i++)
		{
			display[i].text = string.Empty;//deixa o texto em branco
			displayFX[i].text = string.Empty;//deixa o texto em branco
		}
	}
	
	
	//inicializa o script
	void StartEndGameScreen(bool p_victory)
	{
		// The win bonus is zeroed on a loss.
		prizeMult = 0;
		if (p_victory){
			prizeMult = 1;
		}
		StartCoroutine("StartFX");
	}
	
	IEnumerator StartFX(){
		yield return new WaitForSeconds(1.5f);
        renderer.enabled = true;
		display[3].text = GameManager.globalScore.ToString();//mostra a pontuacao geral do jogador
		displayFX[3].text = string.Empty;
		yield return new WaitForSeconds(1);
		int newGrana = GameManager.currScore;
		display[0].text = "Match: " + newGrana.ToString();//mostra a pontuacao do jogador na partida ocorrida
		displayFX[0].text = display[0].text;//mostra a pontuacao do jogador na partida ocorrida
		displayAnim[0].Play("MultiplierUp");
		yield return new WaitForSeconds(1);
		display[1].text = "Bonus: "+(GameManager.winnerPrize*prizeMult) + " X " + DifficultyScreen.currDiff.ToString();//mostra a pontuacao do jogador de acordo com ...
		displayFX[1].text = display[1].text;
		// Bonus is winnerPrize times chosen difficulty, only on a win: prize 100 at difficulty 5
		// adds 500.
		newGrana += (GameManager.winnerPrize*DifficultyScreen.currDiff*prizeMult);//... o multiplicador de pontos e a dificuldade escolhida
		displayAnim[1].Play("MultiplierUp");
		yield return new WaitForSeconds(1);
		display[2].text = "Total: " + newGrana.ToString();//mostra o total
		displayFX[2].text = display[2].text;
		displayAnim[2].Play("MultiplierUp");
		yield return new WaitForSeconds(1);
		audio.clip = displayAudio[0];
		audio.loop = true;
		audio.volume = audioVolume[0]*GameManager.soundVolume;
		audio.Play();
		// Counts up from the old total while the saved value is updated at once, so leaving early
		// still keeps the score.
		StartCoroutine(UpdateDisplay(GameManager.globalScore,GameManager.globalScore + newGrana,3,string.Empty));//atualiza as pontuacoes do jogador
		GameManager.globalScore += newGrana;
		PlayerPrefs.SetInt("Score",GameManager.globalScore);
		yield return new WaitForSeconds(1);
		this.enabled = true;//habilita o script
	}
	
	void OnGUI()//funcao que faz o update da GUI
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/800.0f, Screen.height/1280.0f, 1.0f));//matriz de escalonamento da tela
		if (GUI.Button(new Rect(250,790,300,70),string.Empty,style)){//botao de jogar novamente
			Application.LoadLevel("Match");                                                                          
		}
		if (GUI.Button(new Rect(250,860,300,70),string.Empty,style)){//botao de voltar ao menu inicial
			StartCoroutine("LoadMenu");
		}
	}
	IEnumerator LoadMenu(){
		// Dividing by timeScale keeps the fade speed the same when game time is slowed.
		GameManager.gameMan.gameAnimations[5].animation["Background_Fade"].speed = GameManager.gameMan.animSpeed[5]/Time.timeScale;
		GameManager.gameMan.gameAnimations[6].animation["LoadBox_Fade"].speed = GameManager.gameMan.animSpeed[6]/Time.timeScale;
		
		GameManager.gameMan.gameAnimations[5].Play();
		GameManager.gameMan.gameAnimations[6].Play();
		// The wait uses scaled time, so waiting timeScale seconds comes to about one real second.
		yield return new WaitForSeconds(Time.timeScale);
		Application.LoadLevel("GameMenu5BT");
	}
	IEnumerator UpdateDisplay(int p_preVal, int p_curVal, int p_display, string p_label)//funcao para fazer o update dos valores
	{
		while (p_preVal < p_curVal)
		{
			// Steps by 100 per frame and may overshoot; the line after the loop sets the exact
			// value.
			p_preVal+=100;
			display[p_display].text = p_label+p_preVal.ToString();
			yield return true;
		}
		display[p_display].text = p_curVal.ToString();
		displayFX[p_display].text = display[p_display].text;
		displayAnim[3].Play("MultiplierUp");
		audio.Stop();
		audio.clip = displayAudio[1];
		audio.loop = false;
		audio.volume = audioVolume[1]*GameManager.soundVolume;
		audio.Play();
	}
}
