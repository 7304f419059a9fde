/*
 * Plays a timed help sequence. It reveals a paper frame and a title, then five text lines one
 * after another, each with its own animation, and finally loads the GameMenu5BT scene. Start hides
 * every frame and launches StartScene, which chains into LineOne. Each line coroutine reveals its
 * frame, advances currentAnimPlayState to the next line and, after a delay, starts the next
 * coroutine. A line coroutine does its work only when the play state names that line.
 */
using UnityEngine;
using System.Collections;

public class MatchHelpMenuScript : MonoBehaviour 
{
	public Camera myCamera;
	public Animation backgroundAnimated;
	public float animSpeed;
	
	public Material toggleMaterial;
	public int saveToggleState;
	
	public Texture2D[] toggleTexture;
	
	/// <summary>
	/// The frames are listed in reveal order: 0 is the paper, 1 is the title, and 2 to 6 are the
	/// five lines. Every entry must be assigned, because each index is enabled in turn.
	/// </summary>
	public Renderer[] matchFramesRender;
	public Renderer[] quadTextos;
	
	/// <summary>
	/// Entries 0 to 6 pair with matchFramesRender 0 to 6, and entry 7 plays the Glow animation, so
	/// at least eight entries are needed.
	/// </summary>
	public Animation[] helpAnimation;
	
	private Vector2 positionToHit = new Vector2();
	
	enum toggleState
	{
		Off,
		On
	}
	toggleState currentToggleState;
	
	enum LineState
	{
		None,
		LineOne,
		LineTwo,
		LineThree,
		LineFour,
		LineFive,
		End
	}
	LineState currentLineState;
	
	enum animPlayState
	{
		Stop,
		LineOnePlay,
		LineTwoPlay,
		LineThreePlay,
		LineFourPlay,
		LineFivePlay
	}
	animPlayState currentAnimPlayState;
	
	enum animStopState
	{
		AllStop,
		LineOneStop,
		LineTwoStop,
		LineThreeStop,
		LineFourStop,
		LineFiveStop
		
	}
	animStopState currentAnimStopState;
	
	void Start () 
	{
		currentLineState = LineState.None;
		currentAnimPlayState = animPlayState.Stop;
		currentAnimStopState = animStopState.AllStop;
		
		backgroundAnimated["Menu"].speed = animSpeed;
		
		// All frames are hidden first, so StartScene can reveal them one at a time.
		for (int i=0;i < matchFramesRender.Length; i++) 
		{
			matchFramesRender[i].renderer.enabled = false;
		}
		
		StartCoroutine(StartScene());
	}
	
	void Update () 
	{
		Ray ray;
    	ray = myCamera.ScreenPointToRay(Input.mousePosition);
    	RaycastHit hit;
    	
    	
	}
	
	IEnumerator StartScene()
	{
		// Timeline: the paper appears at 1 s, the glow and title at 2.3 s, and the first line at
		// 3.8 s.
		yield return new WaitForSeconds(1.0f);
		matchFramesRender[0].renderer.enabled = true;
		helpAnimation[0].Play("PaperOn");
		yield return new WaitForSeconds(1.3f);
		helpAnimation[7].Play("Glow");
		matchFramesRender[1].renderer.enabled = true;
		helpAnimation[1].Play("TutorialText");
		yield return new WaitForSeconds(1.5f);
		currentLineState = LineState.LineOne;
		// The play state must name LineOne before LineOne starts; otherwise its check fails and
		// that line is never shown.
		currentAnimPlayState = animPlayState.LineOnePlay;
		StartCoroutine(LineOne());
	}
	
	IEnumerator LineOne()
	{
		if (currentAnimPlayState == animPlayState.LineOnePlay)
		{
			matchFramesRender[2].renderer.enabled = true;
			helpAnimation[2].Play("Linha01");
			// The state advances before the wait, so LineTwo's check passes when LineTwo is
			// started 3.5 s later.
			currentLineState = LineState.LineTwo;
			currentAnimPlayState = animPlayState.LineTwoPlay;
		
			yield return new WaitForSeconds (3.5f);
			StartCoroutine(LineTwo());
			currentAnimStopState = animStopState.LineOneStop;
		}
		else if (currentAnimStopState == animStopState.LineOneStop)
		{
			// This branch runs only when LineOne is entered after its own run has finished. It
			// forwards straight to LineTwo, which applies the same test in turn.
			StartCoroutine(LineTwo());
		}
	}
	IEnumerator LineTwo()
	{
		if (currentAnimPlayState == animPlayState.LineTwoPlay)
		{
			matchFramesRender[3].renderer.enabled = true;
			helpAnimation[3].Play("Linha02");
			currentLineState = LineState.LineThree;
			currentAnimPlayState = animPlayState.LineThreePlay;
		
			yield return new WaitForSeconds (4.5f);
			StartCoroutine(LineThree());
			currentAnimStopState = animStopState.LineTwoStop;
		}
		else if (currentAnimStopState == animStopState.LineTwoStop)
		{
			StartCoroutine(LineThree());
		}
	}
	IEnumerator LineThree()
	{
		if (currentAnimPlayState == animPlayState.LineThreePlay)
		{
			matchFramesRender[4].renderer.enabled = true;
			helpAnimation[4].Play("Linha03");
			currentLineState = LineState.LineFour;
			currentAnimPlayState = animPlayState.LineFourPlay;
		
			yield return new WaitForSeconds (4.5f);
			StartCoroutine(LineFour());
			currentAnimStopState = animStopState.LineThreeStop;
		}
		else if (currentAnimStopState == animStopState.LineThreeStop)
		{
			StartCoroutine(LineFour());
		}
	}
	IEnumerator LineFour()
	{
		if (currentAnimPlayState == animPlayState.LineFourPlay)
		{
			matchFramesRender[5].renderer.enabled = true;
			helpAnimation[5].Play("Linha04");
			currentLineState = LineState.LineFive;
			currentAnimPlayState = animPlayState.LineFivePlay;
		
			yield return new WaitForSeconds (4.5f);
			StartCoroutine(LineFive());
			currentAnimStopState = animStopState.LineFourStop;
		}
		else if (currentAnimStopState == animStopState.LineFourStop)
		{
			StartCoroutine(LineFive());
		}
	}
	IEnumerator LineFive()
	{
		if (currentAnimPlayState == animPlayState.LineFivePlay)
		{
			matchFramesRender[6].renderer.enabled = true;
			helpAnimation[6].Play("Linha05");
			currentLineState = LineState.End;
			// Stop matches no line, so no further line coroutine passes its check.
			currentAnimPlayState = animPlayState.Stop;
			
			yield return new WaitForSeconds (5.0f);
			currentAnimStopState = animStopState.LineFiveStop;
			// The lines start at 3.8, 7.3, 11.8, 16.3 and 20.8 s, so the scene changes at about
			// 25.8 s.
			Application.LoadLevel("GameMenu5BT");
		}
	}
}
