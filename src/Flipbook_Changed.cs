using UnityEngine;

///<summary> 
/// Script que troca as paginas do livro para ser visualizado - Trabalho Final
///</summary>
public class Flipbook_Changed : MonoBehaviour {	
    public Animation[] pageAnim;//Animacao de virar as paginas
	public float animSpeed;//Velocidade da animacao
    public int minDist; //Sensibilidade de giro da pagina
	
    public Renderer button;
    public Texture buttonOn;
    public Texture buttonOff;
    public AudioClip[] newClip;
    private Vector2 positionToHit;
	private int currPage;//Pagina atual
	private Vector2 iniPos;//Posicao do inicio
	private bool fliping;//Girando
    private Transform origem;

    public string text;
    public int sensibilityAndroid;
    //====================== Iniciando as varivaies ================================
	void Start () {
		button.material.mainTexture = buttonOff;
        currPage = 0;//Pegando a pagina inicial
		fliping = false;//Parando de virar a pagina
	}
    //=============== Correcao para projetos no android ===========================
    void Update(){
        if(Input.touchCount > 0){
            if(Input.GetTouch(0).phase == TouchPhase.Began){//Se o toque comecou
                iniPos = Input.GetTouch(0).position;//traga as posicoes da tela
                // Uses the mouse position, which Unity maps to the first touch on mobile.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray,out hit,500) && hit.transform.name == "The_Button"){
                    button.material.mainTexture = buttonOn;
                }
            }
            ///////////////////////////////////////
            //Se nao estiver virando uma pagina//
            /////////////////////////////////////
            if(!fliping && Input.touchCount > 0){//conta todos os toques
                if(Input.GetTouch(0).phase == TouchPhase.Moved){//Se o toque se mover
                    // Swipe threshold here is sensibilityAndroid rather than minDist.
                    if (Input.GetTouch(0).deltaPosition.magnitude > sensibilityAndroid){//Se o dedo passar pela distancia minima
                        fliping = true;//Vira a pagina
                        if (Input.GetTouch(0).position.x > iniPos.x){
                            FlipPageBackward();
                        }else{
                            FlipPageForward();
                        }
                    }
                    // Any movement of the first touch clears the pressed look on the button.
                    button.material.mainTexture = buttonOff;
                }
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended){//caso o dedo saia da tela
                fliping = false;//nao gira mais para nao fazer bugs
                // A short touch that ends on The_Button counts as a tap and closes the book.
                if (Vector2.Distance(Input.mousePosition,iniPos) < sensibilityAndroid){
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;
                    if (Physics.Raycast(ray,out hit,500) && hit.transform.name == "The_Button"){
                        CloseFlipBook();        
                    }
                }
            }
            if (Input.GetTouch(0).phase == TouchPhase.Canceled)
                fliping = false;
        }
    }
	
    //======================= Virando as paginas ==================================
    ///<summary>
	/// Vira para proxima pagina
	///</summary>
	void FlipPageForward (){
		if (currPage == pageAnim.Length) return;	//Evitando erros de virar alem da ultimam pagina
        audio.clip = newClip[0];
        audio.Play();
        
		// Dividing by timeScale keeps page turns at the same visible speed when game time is
		// scaled.
		pageAnim[currPage]["Flip"].speed = animSpeed/Time.timeScale;//Aplicando a velocidade para virar a pagina
		pageAnim[currPage].Play();//virando a pagina
		
		currPage ++;//Indo para proxima pagina
	}
		
	///<summary>
	/// Volta uma pagina
	///</summary>
	void FlipPageBackward (){
		if (currPage == 0) return;//Evitando erros de voltar antes da primeira pagina
        audio.clip = newClip[0];
        audio.Play();
        
		currPage --;//Indo para pagina anterior
        
		pageAnim[currPage]["Flip"].time = pageAnim[currPage]["Flip"].length;//Dando play na animacao de virar de tras a frase
		pageAnim[currPage]["Flip"].speed = -animSpeed/Time.timeScale;//Aplicando a velocidade negativa para virar a pagina
		pageAnim[currPage].Play();//virando
	}
    
    /// <summary>
    /// Must be called before a close tap, since CloseFlipBook sends to origem.
    /// </summary>
    public void StartFlipBook(Transform origemAtual){
        origem = origemAtual;
    }
    
    private void CloseFlipBook(){
        // Destroys the parent object, so the book and its siblings go together; destruction takes
        // effect at frame end, so the message below still goes out.
        Destroy(transform.parent.gameObject);
        origem.SendMessage("CloseFlipBook");
    }
    void OnGUI(){
        text = GUI.TextArea(new Rect(10,10,200,100),text);
    }
}//Fim class
