/*
 * Runs the album tutorial as a timed chain of coroutines. StartScene shows the paper and intro
 * text. LineOne to LineFive each reveal one frame and play its Linha animation before handing over
 * to the next, and LineFive loads the Album scene. The three state fields are shared between the
 * coroutines and Update, which lets a touch start the next line early instead of waiting out the
 * current pause. The Renderer and Animation arrays are addressed by fixed indices, so their
 * inspector order matters.
 */
using UnityEngine;
using System.Collections;

public class MatchHelpAlbumScript : MonoBehaviour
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

    /// <summary>
    /// Names the line a touch should start next. Each coroutine advances it before its pause, and
    /// None and End start nothing.
    /// </summary>
    private enum LineState { None, LineOne, LineTwo, LineThree, LineFour, LineFive, End };
    private LineState currentLineState;

    /// <summary>
    /// A line coroutine does its work only when this matches its own value, which keeps the same
    /// line from running twice.
    /// </summary>
    private enum animPlayState { Stop, LineOnePlay, LineTwoPlay, LineThreePlay, LineFourPlay, LineFivePlay };
    private animPlayState currentAnimPlayState;

    /// <summary>
    /// Set by each line after its pause. A line called again once its own Stop value is set just
    /// forwards to the next line.
    /// </summary>
    private enum animStopState { AllStop, LineOneStop, LineTwoStop, LineThreeStop, LineFourStop, LineFiveStop };
    private animStopState currentAnimStopState;

    private Vector2 positionToHit = new Vector2();

    // Use this for initialization
    void Start()
    {
        currentLineState = LineState.None;
        currentAnimPlayState = animPlayState.Stop;
        currentAnimStopState = animStopState.AllStop;

        // animSpeed scales the background's Menu clip; for example, 0.5 plays it at half speed.
        backgroundAnimated["Menu"].speed = animSpeed;

        for (int i = 0; i < matchFramesRender.Length; i++)
        {
            matchFramesRender[i].renderer.enabled = false;
        }

        // Touches before StartScene reaches LineOne do nothing, since currentLineState is still
        // None.
        StartCoroutine(StartScene());
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = myCamera.ScreenPointToRay(Input.mousePosition);

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                positionToHit = Input.GetTouch(0).position;
            }
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                RaycastHit hit;
                float distance = Vector2.Distance(positionToHit, Input.GetTouch(0).position);

                // Both branches start the same coroutine, so a tap and a drag act alike. A move of
                // exactly 1 pixel matches neither and is ignored.
                if (distance > 1.0)
                {
                    if (currentLineState == LineState.LineOne)
                    {
                        StartCoroutine(LineOne());
                    }
                    else if (currentLineState == LineState.LineTwo)
                    {
                        StartCoroutine(LineTwo());
                    }
                    else if (currentLineState == LineState.LineThree)
                    {
                        StartCoroutine(LineThree());
                    }
                    else if (currentLineState == LineState.LineFour)
                    {
                        StartCoroutine(LineFour());
                    }
                    else if (currentLineState == LineState.LineFive)
                    {
                        StartCoroutine(LineFive());
                    }
                }
                else if (distance < 1.0)
                {
                    if (currentLineState == LineState.LineOne)
                    {
                        StartCoroutine(LineOne());
                    }
                    else if (currentLineState == LineState.LineTwo)
                    {
                        StartCoroutine(LineTwo());
                    }
                    else if (currentLineState == LineState.LineThree)
                    {
                        StartCoroutine(LineThree());
                    }
                    else if (currentLineState == LineState.LineFour)
                    {
                        StartCoroutine(LineFour());
                    }
                    else if (currentLineState == LineState.LineFive)
                    {
                        StartCoroutine(LineFive());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Without touches, the whole tutorial lasts 1 + 1.3 + 1.5 + 3.5 + 4.5 × 3 + 5 = 25.8 seconds
    /// before Album loads. Needs at least seven frame renderers and eight animations, since Glow
    /// plays on index 7.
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
        // Example: a touch 1 s into this 3.5 s pause finds currentLineState at LineTwo and starts
        // LineTwo at once. When this pause ends, the LineTwo started here finds LineThreePlay and
        // a stop state other than LineTwoStop, so it does nothing.
        if (currentAnimPlayState == animPlayState.LineOnePlay)
        {
            matchFramesRender[2].renderer.enabled = true;
            helpAnimation[2].Play("Linha01");
            // Advanced before the pause, so a touch during it starts LineTwo rather than repeating
            // this line.
            currentLineState = LineState.LineTwo;
            currentAnimPlayState = animPlayState.LineTwoPlay;
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(LineTwo());
            currentAnimStopState = animStopState.LineOneStop;
        }
        else if (currentAnimStopState == animStopState.LineOneStop)
        {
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

    /// <summary>
    /// State moves to End and Stop before the 5 second pause, so touches then start nothing and
    /// only the scene load remains.
    /// </summary>
    IEnumerator LineFive()
    {
        if (currentAnimPlayState == animPlayState.LineFivePlay)
        {
            matchFramesRender[6].renderer.enabled = true;
            helpAnimation[6].Play("Linha05");
            currentLineState = LineState.End;
            currentAnimPlayState = animPlayState.Stop;
            yield return new WaitForSeconds(5.0f);
            currentAnimStopState = animStopState.LineFiveStop;
            Application.LoadLevel("Album");
        }
    }
}
