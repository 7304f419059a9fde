using UnityEngine;

/// <summary>
/// Moves the ball by hand with currVelocity; bounces are done by flipping velocity signs, not by
/// physics.
/// </summary>
public class Ball : MonoBehaviour
{
	public AudioClip[] soundFX;					//vetor de sons
	public float[] soundVolume;					//volumes dos sons				
	private GameManager gameMan;				//referencia do gerenciador de jogo
	private NPCMinion npcMinion;				//referencia do gerenciador do inimigo
	private PlayerMinion playerMinion;			//referencia do gerenciador do jogador
	public Vector2 defaultVelocity;//velocidade padrao da bola
	public Vector2 brickPoints;	//Minimo e maximo de pontos por fragmento de pdeda que a bola quebra
	public Vector4 positionLimits;//Limites da posicao, para quando a bola estiver indo para tras.
	private Vector3 oldPosition;				//posicao antiga
	private bool blockKick;						//bloqueia chute da bola
	/// <summary>
	/// Static, so every Ball shares one velocity and multiplier state.
	/// </summary>
	public static Vector3 currVelocity;		//Velocidade da bola
	private float standardVelocity;				//velocidade padrao
	private Vector3 currentRotation;
	public Transform ballMesh;//Malha da bola
	public ParticleFX[] particleFX;//Efeitos de Particulas
	public Multiplier multiplierPrefab;//Prefab do Multiplicador
	public static bool playerKick;//Jogador deu lingua
	public static int currMultiplier;//Multiplicador de pontuacao
	public static int multiplierChange;//Mudanca do multiplicador
	private float pointsPerGranium;				//pontos por pedaco de pedra
	
	void Awake()
	{
		GameObject go = GameObject.Find("GameManager");		//pega o gerenciador de jogo
		gameMan = go.GetComponent<GameManager>();
		
		// Stays disabled until KickOff, so Update does not move the ball before a match starts.
		this.enabled = false;							//desabilita o script
		blockKick = false;								//might not be used 
		playerKick = false;//Jogador ainda nao deu nenhuma chutada
		currMultiplier = 1;
	}
	
	
	public void StartMatch()
	{
		Transform go = gameMan.GetPlayerMinion();//pega o gerenciador do jogador
		playerMinion = go.GetComponent<PlayerMinion>();
		
		go = gameMan.GetNPCMinion();//pega o gerenciador do inimigo
		npcMinion = go.GetComponent<NPCMinion>();
		
		KickOff();									//chama a funcao de ''chute''
	}
	
	
	public void PauseAll()
	{
		this.enabled = false;
	}
	
	
	void OnTriggerEnter(Collider other)			//quando a bola colide com um objeto
	{
		if (other.gameObject.layer == 10)			//se esse objeto for um pedaco de pedra
		{
			if (other.transform.name == "GraniumPC")
			{
				// Hitting the player's own piece lowers the multiplier, never below 1, and sends
				// the ball toward positive z.
				particleFX[12].transform.position = other.transform.position + new Vector3(0,0.01f,0);
				particleFX[12].SendMessage("EmitParticles");										//emite particulas
				playerMinion.DeactivateOwnBrick(other.transform);							//desativa o pedaco de pedra
				if (currMultiplier > 1){
					ChangeMultiplier(-1);
				}
				HitGranium(new Vector2(0,1));
			}
			else if(other.transform.name == "GraniumNPC")
			{
				particleFX[12].transform.position = other.transform.position + new Vector3(0,0.01f,0);
				particleFX[12].SendMessage("EmitParticles");										//emite particulas
				npcMinion.DeactivateOwnBrick(other.transform);							//desativa o pedaco de pedra
				// Multiplier only grows once playerKick is set.
				if (playerKick){
					ChangeMultiplier(1);
				}
				// Points lerp from brickPoints.x to brickPoints.y by difficulty, times the multiplier,
				// rounded up: difficulty 0.5 with (10, 20) and multiplier 2 gives 30.
				pointsPerGranium = Mathf.Ceil(currMultiplier*(GameManager.difficultyLevel*(brickPoints.y - brickPoints.x)+brickPoints.x));
				gameMan.AddScore((int)pointsPerGranium);										//add pontos
				HitGranium(new Vector2(0,-1));
			}
			
		}
		else if(other.gameObject.layer == 9)			//se for o lagarto
		{
			other.transform.SendMessage("PlaySound", 0f);	// toca o som de batida
			AgentKick(other.transform.position);						//chama o ''chute''
		}
		else										//para qualquer outro objeto (player, parede)
		{
			other.gameObject.SendMessage("HitBall");		//manda enviar mensagem da batida
		}
	}
	
	
	void Update ()
	{
		//Map movimentacao da bola e sua rotacao
		transform.Translate(currVelocity*Time.deltaTime, Space.World);
		ballMesh.Rotate(currentRotation*800*Time.deltaTime);
		
		
		// Side limits reflect the ball; passing the z limits ends the point for one side, and is
		// checked every frame until the game disables this script.
		if (transform.position.x < positionLimits.x)
		{
			WallKick(new Vector2(1,0),-0.7f);
		}
		if (transform.position.x > positionLimits.y)
		{
			WallKick(new Vector2(-1,0),0.7f);
		}
		if (transform.position.z < positionLimits.z)
		{
			AdversaryWon();
		}
		if (transform.position.z > positionLimits.w)
		{
			PlayerWon();
		}
	}
	
	void AdversaryWon()
	{
		audio.clip = soundFX[1];												//toca som
		audio.volume = soundVolume[1] * GameManager.soundVolume;
		audio.Play();
		gameMan.AdversaryWon();
	}
	
	void PlayerWon()
	{
		audio.clip = soundFX[1];												//toca som
		audio.volume = soundVolume[1] * GameManager.soundVolume;
		audio.Play();
		gameMan.PlayerWon();
	}
	
	void WallKick(Vector2 p_mod, float p_posX)
	{
		if (p_mod.x != 0)
		{
			// Abs then sign forces the direction away from the wall, so a ball still past the
			// limit next frame is not flipped back out again.
			currVelocity.x = Mathf.Abs(currVelocity.x)*p_mod.x;
		}
		if (p_mod.y != 0)
		{
			currVelocity.z = Mathf.Abs(currVelocity.z)*p_mod.y;
		}
		// Renormalises so every bounce keeps the speed set by difficulty.
		currVelocity = standardVelocity*currVelocity.normalized;
		Vector3 particlePosition = new Vector3(p_posX,transform.position.y,transform.position.z);
		particleFX[GameManager.groundID].transform.position = particlePosition;
		particleFX[GameManager.groundID].SendMessage("EmitParticles");//emite particulas
		currentRotation = new Vector3(Random.value, Random.value, Random.value);

	}
	
	void HitGranium(Vector2 p_mod)
	{
		if (p_mod.x != 0)
		{
			currVelocity.x = Mathf.Abs(currVelocity.x)*p_mod.x;
		}
		if (p_mod.y != 0)
		{
			currVelocity.z = Mathf.Abs(currVelocity.z)*p_mod.y;
		}
		currVelocity = standardVelocity*currVelocity.normalized;
		currentRotation = new Vector3(Random.value, Random.value, Random.value);
	}
	
	void AgentKick(Vector3 p_pos)
	{
		// Pushes the ball directly away from the kicker's position.
		currVelocity.x = this.transform.position.x - p_pos.x;
		currVelocity.z = this.transform.position.z - p_pos.z;
		currVelocity = standardVelocity*currVelocity.normalized;
		currentRotation = new Vector3(Random.value, Random.value, Random.value);
	}
	
	//Funcao que inicia a bola no campo
	void KickOff(){
		standardVelocity = GameManager.difficultyLevel*(defaultVelocity.y - defaultVelocity.x)+defaultVelocity.x;
		audio.clip = soundFX[0];														
		audio.volume = soundVolume[0] * GameManager.soundVolume;
		audio.Play();
		currVelocity = Vector3.zero;												//pra nao dar peninha
		// Retries until the direction has a z part, so the ball never starts moving purely
		// sideways.
		while (currVelocity.z == 0)
		{
		currVelocity = new Vector3(Random.Range(-10,10),0,Random.Range(-10,10));	//vetor aleatorio	
		currVelocity = standardVelocity*currVelocity.normalized;											//normaliza o vetor
		}
		currentRotation = new Vector3(Random.value, Random.value, Random.value);	
		this.enabled = true;														//habilita esse script
	}
	void ChangeMultiplier(int p_val){
		multiplierChange = p_val;
		multiplierPrefab.transform.parent.position = transform.position;
		multiplierPrefab.DisplayMultiplier();
	}

}
