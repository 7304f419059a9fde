using UnityEngine;

///<summary>
/// Script que troca as paginas do livro para ser visualizado
///</summary>
public class Flipbook : MonoBehaviour {	
    /// <summary>
    /// Page animations are flipped in array order; currPage counts how many pages are turned.
    /// </summary>
    public Animation[] pageAnim;//Animacao de virar as paginas
	public float animSpeed;//Velocidade da animacao
    public int minDist; //Sensibilidade de giro da pagina
	
	private int currPage;//Pagina atual
	private Vector2 iniPos;//Posicao do inicio
	private bool fliping;//Girando
    
    //====================== Iniciando as varivaies ================================
	void Start () {
		currPage = 0;//Pegando a pagina inicial
		fliping = false;//Parando de virar a pagina
	}
    //=============== Correcao para projetos no android ===========================
    void Update(){
        if(Input.touchCount > 0){
            if(Input.GetTouch(0).phase == TouchPhase.Began){//Se o toque comecou
                iniPos = Input.GetTouch(0).position;//traga as posicoes da tela
            }
            ///////////////////////////////////////
            //Se nao estiver virando uma pagina//
            /////////////////////////////////////
            if(!fliping && Input.touchCount > 0){//conta todos os toques
                if(Input.GetTouch(0).phase == TouchPhase.Moved){//Se o toque se mover
                    // Only the per-frame movement is measured, so a slow drag never turns a page.
                    if (Input.GetTouch(0).deltaPosition.magnitude > minDist){//Se o dedo passar pela distancia minima
                        fliping = true;//Vira a pagina
                        // Swiping right goes back a page, swiping left goes forward.
                        if (Input.GetTouch(0).position.x > iniPos.x){
                            FlipPageBackward();
                        }else{
                            FlipPageForward();
                        }
                    }
                }
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){//caso o dedo saia da tela
                // One page turn per touch: fliping is cleared only when the finger lifts or
                // the touch is cancelled.
                fliping = false;//nao gira mais para nao fazer bugs
            }
        }
    }
	
    //======================= Virando as paginas ==================================
    ///<summary>
	/// Vira para proxima pagina
	///</summary>
	void FlipPageForward (){
		// currPage can equal the length after the last forward flip, so this stops an out-of-range
		// index.
		if (currPage == pageAnim.Length) return;	//Evitando erros de virar alem da ultimam pagina
        audio.volume = GameManager.soundVolume;
        audio.Play();
        
		pageAnim[currPage]["Flip"].speed = animSpeed;//Aplicando a velocidade para virar a pagina
		pageAnim[currPage].Play();//virando a pagina
		
		currPage++;//Indo para proxima pagina
	}
		
	///<summary>
	/// Volta uma pagina
	///</summary>
	void FlipPageBackward (){
		if (currPage == 0) return;//Evitando erros de voltar antes da primeira pagina
        audio.volume = GameManager.soundVolume;
        audio.Play();
        
		// Steps back first, because the page to unflip is the one before currPage.
		currPage--;//Indo para pagina anterior
        
		// Starts at the end of the clip and plays with negative speed to run the forward flip in
		// reverse.
		pageAnim[currPage]["Flip"].time = pageAnim[currPage]["Flip"].length;//Dando play na animacao de virar de tras a frase
		pageAnim[currPage]["Flip"].speed = -animSpeed;//Aplicando a velocidade negativa para virar a pagina
		pageAnim[currPage].Play();//virando
	}
}//Fim class
