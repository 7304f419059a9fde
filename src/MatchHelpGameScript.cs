/*
 * Plays the match tutorial with the same timed coroutine chain as the album version. The paper and
 * intro text come first, then five Linha frames and animations in turn, then the Match scene
 * loads. In this file nothing but the chain itself advances it, so every pause runs in full.
 */
using UnityEngine;
using System.Collections;

public class MatchHelpGameScript : MonoBehaviour
{
    private enum toggleState { Off, On };
    private toggleState currentToggleState;

    public Camera myCamera;

    public Animation backgroundAnimated;
    public float animSpeed;

    public Material toggleMaterial;
    public int saveToggleState;
    public Texture2D[] toggleTexture;

    public Renderer[] matchFramesRender;
    public Renderer[] quadTextos;

    public Animation[] helpAnimation;

    private enum LineState { None, LineOne, LineTwo, LineThree, LineFour, LineFive, End };
    private LineState currentLineState;

    /// <summary>
    /// Each line does its work only when this equals its own value. Every line here is started by
    /// StartScene, or by the line before it after that line set the matching value, so the first
    /// branch is the one taken.
    /// </summary>
    private enum animPlayState { Stop, LineOnePlay, LineTwoPlay, LineThreePlay, LineFourPlay, LineFivePlay };
    private animPlayState currentAnimPlayState;

    private enum animStopState { AllStop, LineOneStop, LineTwoStop, LineThreeStop, LineFourStop, LineFiveStop };
    private animStopState currentAnimStopState;

    private Vector2 positionToHit = new Vector2();

    // Use this for initialization
    void Start()
    {
        currentLineState = LineState.None;
        currentAnimPlayState = animPlayState.Stop;
        currentAnimStopState = animStopState.AllStop;

        // Scales the Menu clip on backgroundAnimated; for example, 2 doubles its playback rate.
        backgroundAnimated["Menu"].speed = animSpeed;

        for (int i = 0; i < matchFramesRender.Length; i++)
        {
            matchFramesRender[i].renderer.enabled = false;
        }

        // The Match scene loads after 25.8 seconds: 1 + 1.3 + 1.5 for the intro, 3.5 for line one,
        // 4.5 for each of lines two to four and 5 for line five.
        StartCoroutine(StartScene());
    }

    // Update is called once per frame
    void Update()
    {
        // The ray is never cast, so touches have no effect.
        Ray ray = myCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
    }

    /// <summary>
    /// Frames 0 and 1 and animations 0, 1 and 7 are used here, and the lines use frames 2 to 6 and
    /// animations 2 to 6. The arrays therefore need seven and eight entries.
    /// </summary>
    IEnumerator StartScene()
    {
        yield return new WaitForSeconds(1f);
        matchFramesRender[0].renderer.enabled = true;
        helpAnimation[0].Play("PaperOn");

        yield return new WaitForSeconds(1.3f);
        helpAnimation[7].Play("Glow"); 
        matchFramesRender[1].renderer.enabled = true;
        helpAnimation[1].Play("TutorialText");
        yield return new WaitForSeconds(1.5f);

        currentLineState = LineState.LineOne;
        currentAnimPlayState = animPlayState.LineOnePlay;
        StartCoroutine(LineOne());
    }

    IEnumerator LineOne()
    {
        if (currentAnimPlayState == animPlayState.LineOnePlay)
        {
            matchFramesRender[2].renderer.enabled = true;
            helpAnimation[2].Play("Linha01");
            currentLineState = LineState.LineTwo;
            currentAnimPlayState = animPlayState.LineTwoPlay;
            // The play state already names LineTwo, so when this pause ends LineTwo passes its
            // check. The stop state is set only after that hand-off.
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(LineTwo());
            currentAnimStopState = animStopState.LineOneStop;
        }
        else if (currentAnimStopState == animStopState.LineOneStop)
        {
            // Taken when this line's stop value is already set while the play state has moved on,
            // forwarding straight to LineTwo.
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
            yield return new WaitForSeconds(4.5f);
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
            yield return new WaitForSeconds(4.5f);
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
            yield return new WaitForSeconds(4.5f);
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
            // End and Stop leave no line that can run again, so the chain ends with the Match
            // scene load after 5 seconds.
            currentLineState = LineState.End;
            currentAnimPlayState = animPlayState.Stop;
            yield return new WaitForSeconds(5.0f);
            currentAnimStopState = animStopState.LineFiveStop;
            Application.LoadLevel("Match");
        }
    }
}
