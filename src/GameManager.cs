/*
 * Runs one match scene. Start resets time, score and flags, loads the saved high score, picks a
 * ground texture and after one second messages the difficulty screen object. StartMatch spawns the
 * agents and minions, counts down and then sets the state to gameon. While on, Update schedules
 * taunts on the TV and watches the top-right corner for a pause tap. Other scripts reach the
 * instance through the static gameMan: AddScore raises currScore and starts a count-up coroutine,
 * and PlayerWon or AdversaryWon end the match and open the end screen.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Match phases: Start sets gamelocked, StartMatch moves to gameintro and then to gameon after the
/// countdown, a tap can move gameon to gamepaused, and a win or loss sets gameover.
/// </summary>
enum aiState
{
	gamelocked,
	gameon,
	gameover,
	gamepaused,
	gameintro
};

/// <summary>
/// Static, so the chosen character and minion IDs survive Application.LoadLevel and a restarted
/// match keeps the player's picks; StartMatch draws the npc IDs again.
/// </summary>
internal static class Global
{ //Global state
	public static int playerID = 0;
	public static int playerGandoolaID = 0;
    public static int npcID;
    public static int npcGandoolaID;
}

public class GameManager : MonoBehaviour
{
    
    /// <summary>
    /// StartMatch spawns each object at the first slot of its group: 0, 3, 6 and 9.
    /// </summary>
    public Transform[] scenePositions; //main (0-2): player; NPC (3-5); PlayerMinion (6-8); NPCMinion(9-11)

    public Transform[] gameTransforms; //music(0); effect (1); ball(2); ball spawner (3 - 5); walls (6); pause button (7); difficultyScreen (8); endgame screen(9)

    public TextMesh[] display;          //0(player score); 1(other messages)
    public Transform[] playerPrefabs;       //player prefabs (raychal, logan)
    public Transform[] npcPrefabs;      //npc prefabs
    public Transform[] minionPrefabs;       //minion prefabs
    public Texture2D[] agentPortrait;       //agent protraits on TV (0,1 - raychal, 2,3 - logan)
    public Transform referee;           //referee
    public Animation[] gameAnimations;      //0(Fade Out), 1(Portait Fade), 2(Text Flash), 3(VHS), 4(Multiplier)
    public float[] animSpeed;
    public string[] taunts;             //Taunts from player

    public Texture2D[] groundTexture;   //Ground textures
    public Renderer[] gameObjectRenderer;       //0 (ground); 1 (tv portraits); 2(background wall)
    
    public AudioClip[] gameMusic;              //0-2(easy), 3-6(hard), 7-9(game events), 10-12 (scoreboard), 13 (multiplying score), 14-18 (end score)
    public float[] audioVolume;
    public AudioSource[] audioSource; //0 (game events); 1(cash result)

	public Vector2 scoreSpeed;
	
	private aiState gameState;
    private int scoreDisplay;
    private bool lerpScore;				//if lerp-ing score
    private Transform player;           //player agent clone
    private Transform npc;              //npc agent clone
    
    private Transform playerMinion;     //player minion clone
    private Transform npcMinion;        //npc minion clone

    private float nextTaunt;            //timer for npc taunts
    private bool isTaunting;
	
	/// <summary>
	/// Static, so other scripts can read it without a reference; Start sets it back to zero on each
	/// load.
	/// </summary>
	public static int currScore;        //Current Score
	public static int globalScore;      //Global Score (high score)
	public static float difficultyLevel;
    public static int winnerPrize = 1000;
    public static GameManager gameMan;  //instance of GameManger
    public static float soundVolume;
    public static float musicVolume; //read by playlist
    public static int groundID; //read by DifficultyScreen

    private string gameOverMsg;
    private int highestMultiplier;
    public string text;

    //On Start up of the level
    void Start()
    {
        // Time.timeScale is global and outlives a scene load, so a restart issued while paused at
        // 0.0001 would otherwise begin the new match nearly frozen.
        Time.timeScale = 1;
        gameMan = this; //initialize Gamemanger
        display[1].text = string.Empty;
        display[2].text = string.Empty;
        gameState = aiState.gamelocked;
        scoreDisplay = 0;
        isTaunting = false;
        winnerPrize = 1000;
        lerpScore = false;

        currScore = 0;

        highestMultiplier = 1;
        
        soundVolume = 1;
        musicVolume = 1;

        //globalScore
        if (PlayerPrefs.HasKey("Score"))
            globalScore = PlayerPrefs.GetInt("Score");
        else
        {
            // Writes the key so later reads find it.
            PlayerPrefs.SetInt("Score", 0);
            globalScore = 0;
        }

		//freeze ball's position
		gameTransforms[0].rigidbody.isKinematic = true;
		
		//pick the level ground
		groundID = Random.Range(0, groundTexture.Length); //get random ground texture
        // groundID is static so the difficulty screen can read which ground was drawn; the int
        // overload of Random.Range excludes the upper bound, so the result is always a valid
        // index.
        gameObjectRenderer[0].material.mainTexture = groundTexture[groundID];

        //set animation speeds
        for (int i = 0; i < gameAnimations.Length; i++)
        {
            // animSpeed is read in step with gameAnimations, so it needs at least as many entries;
            // every clip in one Animation gets the same speed.
            foreach (AnimationState state in gameAnimations[i])
                state.speed = animSpeed[i];
        }

        StartCoroutine("ShowDifficultyScreen");
    }

    IEnumerator StartMatch()
    {
        
        gameState = aiState.gameintro; //state - wait

        StartCoroutine("StartMusic");
		
		//get a random opponent
		Global.npcID = Random.Range(0, npcPrefabs.Length); //random NPC
		// Steps past a clash instead of drawing again: with two prefabs and playerID 1, a draw of
		// 1 becomes 2, which the next check wraps to 0.
		if (Global.npcID == Global.playerID) //ensure npc is not the player's clone
			Global.npcID++;
		if (Global.npcID == npcPrefabs.Length) // if reached upper bound, revert back
			Global.npcID = 0;
		
		//random minion
        Global.npcGandoolaID = Random.Range(0, minionPrefabs.Length); //random Gandoola
        // Same step-and-wrap as the opponent choice, checked against the player's minion ID.
        if (Global.npcGandoolaID == Global.playerGandoolaID) //ensure npc is not the player's clone
            Global.npcGandoolaID++;
        if (Global.npcGandoolaID == minionPrefabs.Length) // if reached upper bound, revert back
            Global.npcGandoolaID = 0;

        //Create players at starting positions
        player = Instantiate(playerPrefabs[Global.playerID], scenePositions[0].position, Quaternion.identity) as Transform;
        npc = Instantiate(npcPrefabs[Global.npcID], scenePositions[3].position, Quaternion.identity) as Transform;

        playerMinion = Instantiate(minionPrefabs[Global.playerGandoolaID], scenePositions[6].position, Quaternion.identity) as Transform;
        playerMinion.SendMessage("PlayerTeam", SendMessageOptions.DontRequireReceiver);
        npcMinion = Instantiate(minionPrefabs[Global.npcGandoolaID], scenePositions[9].position, Quaternion.identity) as Transform;
        npcMinion.SendMessage("NPCTeam", SendMessageOptions.DontRequireReceiver);

        player.SendMessage("StartEnterField");
        npc.SendMessage("StartEnterField");
        playerMinion.SendMessage("StartEnterField");
        npcMinion.SendMessage("StartEnterField");
        referee.SendMessage("StartEnterField");

        //Startup Game
        yield return new WaitForSeconds(6);
        // The six-second wait lets the entry animations play; then each number shows for one
        // second with a sound, clip 11 for 3 and 2 and clip 12 for 1.
        display[1].text = "3";
        gameAnimations[2].Play("Flash");
        audioSource[0].clip = gameMusic[11]; audioSource[0].volume = audioVolume[11] * soundVolume;   audioSource[0].Play();

        yield return new WaitForSeconds(1);
        gameAnimations[2].Stop();
        display[1].text = "2";
        gameAnimations[2].Play("Flash"); 
        audioSource[0].clip = gameMusic[11]; audioSource[0].volume = audioVolume[11] * soundVolume;   audioSource[0].Play();


        yield return new WaitForSeconds(1);
        gameAnimations[2].Stop();
        display[1].text = "1";
        gameAnimations[2].Play("Flash");
        audioSource[0].clip = gameMusic[12]; audioSource[0].volume = audioVolume[12] * soundVolume;   audioSource[0].Play();

        yield return new WaitForSeconds(1);
        gameAnimations[2].Stop();
        display[1].transform.localScale = Vector3.one;
        display[1].text = "Score:\n" + currScore.ToString();
		
		
		
        //unfreeze ball
        player.SendMessage("StartMatch",SendMessageOptions.DontRequireReceiver);
        npc.SendMessage("StartMatch", SendMessageOptions.DontRequireReceiver);
        playerMinion.SendMessage("StartMatch",SendMessageOptions.DontRequireReceiver);
		npcMinion.SendMessage("StartMatch", SendMessageOptions.DontRequireReceiver);
        referee.SendMessage("StartMatch", SendMessageOptions.DontRequireReceiver);
        gameTransforms[0].SendMessage("StartMatch", SendMessageOptions.DontRequireReceiver);
        

        //set taunts
        nextTaunt = Time.time + (Random.value * 4f) + 10f;
		
        gameState = aiState.gameon; //state - on

        
    }

    // Update is called once per frame
    void Update()
    {
        if(gameState == aiState.gameon)
        { //check for npc taunt when on
            if(Time.time > nextTaunt)
            {
                nextTaunt = Time.time + (Random.value * 10f) + 5f;
				// While a score count-up runs no taunt starts, but the timer is still moved on, so
				// that taunt is dropped rather than delayed.
				if (!lerpScore)
					StartCoroutine("Taunt");
            }
        }
        if (Input.GetMouseButtonDown(0))
        { // Is the mouse button being tapped?
            // Is it on the screen?
            if (Input.mousePosition.x > Screen.width * 0.8f)
                if (Input.mousePosition.y > Screen.height * 0.9f)
                    if (gameState == aiState.gameon || gameState == aiState.gameintro)
                        PauseGame();
        }
    
    }

    void PauseGame()
    {
        // During the intro the state stays gameintro so the countdown coroutine can still set
        // gameon later; UnpauseGame then only restores time.
        if(gameState != aiState.gameintro)
            gameState = aiState.gamepaused;
        gameTransforms[7].SendMessage("StartPause");
        //pause all
        Time.timeScale = 0.0001f;
    }
    IEnumerator ShowDifficultyScreen()
    { //let other players load up a bit
        yield return new WaitForSeconds(1.0f); 
        gameTransforms[8].SendMessage("StartDifficultyScreen"); //returns to StartMatch

    }
    public void UnpauseGame()
    {
        if (gameState == aiState.gamepaused)
        { //resume all
            // Only the player agent is told to resume.
            player.SendMessage("UnpauseGame");
            gameState = aiState.gameon;
        }
        Time.timeScale = 1.0f;
    }

    public IEnumerator RestartGame() 
    {   
        // Keeps the fade at real-time length: paused at 0.0001 the speed becomes 10000 and the
        // scaled wait of 0.0001 seconds lasts about one real second; at timeScale 1 both are one
        // plain second.
        gameAnimations[0]["GameFadeOut"].speed = 1f / Time.timeScale;
        gameAnimations[0].Play("GameFadeOut");

        yield return new WaitForSeconds(Time.timeScale);

        Application.LoadLevel("Match"); //restart Match
    }
    IEnumerator Taunt()
    {
        isTaunting = true;
        // Taunts are stored three per agent and portraits two per agent, so agentID 1 picks taunts
        // 3 to 5 and portrait 2 or 3.
        int agentID = Random.Range(0, playerPrefabs.Length);
        int tauntID = Random.Range(0,3) + agentID * 3;

        gameObjectRenderer[1].material.mainTexture = agentPortrait[Random.Range(0,2) + agentID*2];
        display[1].text = taunts[tauntID];
        gameAnimations[2].Play("MessageDown");
        gameAnimations[1].Play("PortraitFadeIn");

        audioSource[0].clip = gameMusic[7]; audioSource[0].volume = audioVolume[7] * soundVolume;   audioSource[0].loop = false;   audioSource[0].Play();

        yield return new WaitForSeconds(2);
        // After two seconds the message area returns to the score, or to the end message if the
        // match ended meanwhile; scoreDisplay jumps to currScore because UpdateScore skips its
        // count-up while a taunt shows.
        if (gameState != aiState.gameover)
        {
            scoreDisplay = currScore;
            display[1].text = "Score:\n" + currScore.ToString();
        }
        else
            display[1].text = gameOverMsg;


        audioSource[0].clip = gameMusic[8]; audioSource[0].volume = audioVolume[8] * soundVolume;   audioSource[0].loop = false;   audioSource[0].Play();
        gameAnimations[1].Play("PortraitFadeOut");
        yield return new WaitForSeconds(0.2f);
        gameAnimations[3].Play("TVTubeFX"); //game event leave
        isTaunting = false;
    }

    IEnumerator QuitMatch(bool p_quit)
    { //QuitMatch
        // Disabling stops Update, so no taunt or pause tap starts during the one-second fade.
        enabled = false;
        PauseAll(1f);

        gameAnimations[0].Play("FadeOut");//audio leave

        yield return new WaitForSeconds(1f);


        // true quits the application; false loads scene index 2.
        if (p_quit)
            Application.Quit();
        else
            Application.LoadLevel(2);
    }

    public void PlayerWon()
    {
        // Setting gameover first makes a running count-up or taunt show gameOverMsg instead of the
        // score.
        gameState = aiState.gameover;
        // A time scale of 1 keeps the end music and animations at normal speed while the agents
        // and the ball receive PauseAll.
        PauseAll(1f);
        audio.clip = gameMusic[10]; audio.volume = audioVolume[10] * soundVolume;   audio.Play();
        display[1].transform.localScale = Vector3.one;
        gameOverMsg = "VICTORY!";
        display[1].text = gameOverMsg;
        display[1].fontSize = 25;
        gameAnimations[2].Play("Flash");
        gameTransforms[9].SendMessage("StartEndGameScreen",true);
		
    }
    public void AdversaryWon()
    {
        gameState = aiState.gameover;
        PauseAll(1f);
        audio.clip = gameMusic[9]; audio.volume = audioVolume[9] * soundVolume;   audio.Play();
        display[1].transform.localScale = Vector3.one;
        gameOverMsg = "GAME OVER";
        display[1].text = gameOverMsg;
        display[1].fontSize = 25;
        gameAnimations[2].Play("Flash");
        gameTransforms[9].SendMessage("StartEndGameScreen",false);
		
    }

    void PauseAll(float p_timescale)
    {
        Time.timeScale = p_timescale;

        // Unlike the StartMatch sends these use the default options, so each target needs a
        // PauseAll handler or Unity logs an error.
        player.SendMessage("PauseAll");
        npc.SendMessage("PauseAll");
        playerMinion.SendMessage("PauseAll");
        npcMinion.SendMessage("PauseAll");
        gameTransforms[0].SendMessage("PauseAll");
    
    }

    IEnumerator UpdateScore()
    {
    	// lerpScore blocks a second count-up and new taunts until this coroutine ends; points
    	// added meanwhile are still counted because the loop reads currScore on each pass.
    	lerpScore = true;
        display[1].transform.localScale = Vector3.one;
        display[2].transform.localScale = Vector3.one;

        audioSource[0].clip = gameMusic[13]; audioSource[0].loop = true; audioSource[0].volume = audioVolume[13] * soundVolume;  audioSource[0].Play();

        // If a taunt is on screen the count-up is skipped; the taunt shows the real score when
        // it leaves, and scoreDisplay takes that value.
        if(!isTaunting)
        {
            while (scoreDisplay < currScore && gameState != aiState.gameover)
            {
                // Steps by 2 but never past currScore, so an odd total ends on the real score.
                scoreDisplay = Mathf.Clamp(scoreDisplay + 2, 0, currScore);
                display[1].text = "Score:\n" + scoreDisplay.ToString();
                // The delay per step is a lerp from scoreSpeed.x to scoreSpeed.y by
                // difficultyLevel: with x 0.05, y 0.01 and level 0.5 it waits 0.03 seconds.
                float speed = difficultyLevel * (scoreSpeed.y - scoreSpeed.x) + scoreSpeed.x;
                yield return new WaitForSeconds(speed);
            }

            if (gameState != aiState.gameover)
            {
                // The second display gets the final figure for the multiplier animation.
                display[2].text = "Score:\n" + scoreDisplay.ToString();
                gameAnimations[4].Play("MultiplierUp");
            }
            else
                display[1].text = gameOverMsg;
        }
		lerpScore = false;
		
        audioSource[0].Stop();
        // The payout sound grows with the best multiplier since the last count-up: multiplier 1
        // gives clip 14, 3 gives 16, and 5 or more stays at 18.
        int moneyClip = Mathf.Clamp(13 + highestMultiplier, 14, 18);

        audioSource[1].clip = gameMusic[moneyClip]; audioSource[1].loop = false;  audioSource[1].volume = audioVolume[moneyClip] * soundVolume;  audioSource[1].Play();
        // Reset so the next count-up only reflects multipliers reached after this one.
        highestMultiplier = 1;
    }

    public void AddScore(int p_score)
    {
        // Records the largest Ball.currMultiplier seen between count-ups, since the multiplier can
        // drop again before the payout sound plays.
        if (highestMultiplier < Ball.currMultiplier)
            highestMultiplier = Ball.currMultiplier;
    	// Keeps the score between zero and nine digits, so negative points never take it below
    	// zero.
    	currScore = Mathf.Clamp(currScore + p_score,0,999999999);
    	if(!lerpScore)
            StartCoroutine("UpdateScore");
    }
    public Transform GetPlayerMinion()
    {
        return playerMinion;
    }
    public Transform GetNPCMinion()
    {
        return npcMinion;
    }

    IEnumerator StartMusic()
    {
        audio.Stop();

        int audioID;
        // A difficulty above 5 draws one of the hard tracks 3 to 6, otherwise an easy one from 0
        // to 2; the start offset is random too.
        if (DifficultyScreen.currDiff > 5)
            audioID = Random.Range(3, 7);
        else
            audioID = Random.Range(0, 3);

        audio.clip = gameMusic[audioID];
        audio.time = Random.Range(0f, audio.clip.length);
        audio.loop = true;
        audio.volume = 0.0f;
        audio.Play();

        // Fades in by 0.001 per frame up to that track's audioVolume; when that target is below 1
        // the loop keeps running while the track plays, publishing musicVolume every frame.
        while (audio.volume < 1.0f && audio.isPlaying)
        {
            if (audio.volume < audioVolume[audioID])
                audio.volume += 0.001f;

            musicVolume = audio.volume;
            yield return true;
        }
    }

    public void StopMusic()
    {
        audio.Stop();
        // Zero tells the reader of musicVolume that music is off.
        musicVolume = 0f;
    }
}
