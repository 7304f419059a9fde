/*
 * Plays a fixed slide show. Start hides every frame renderer and starts a coroutine that reveals
 * frames 0 through 9 one at a time, half a second each, then loads the GameMenuPerspectivo scene.
 * Two helpers record a per-ID story flag as 0 or 1, both in the gameStoryState array and in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameStoryScript : MonoBehaviour
{
    /// <summary>
    /// Per-ID flag that the two helpers below mirror to PlayerPrefs. An ID outside its bounds
    /// throws before anything is saved, because the array write comes first.
    /// </summary>
    public int[] gameStoryState;
    public Renderer[] gameStoryFramesRender;

    void Start()
    {
        for (int i = 0; i < gameStoryFramesRender.Length; i++)
        {
            gameStoryFramesRender[i].renderer.enabled = false;
        }

        // With wait 0.5, the twelve waits add up to 6 seconds before the scene load.
        StartCoroutine(gameStoryAnimation(0.5f));
    }

    /// <summary>
    /// Needs at least ten entries in gameStoryFramesRender. Each step hides the previous frame
    /// before showing the next, so one frame is visible at a time.
    /// </summary>
    IEnumerator gameStoryAnimation(float wait)
    {
        yield return new WaitForSeconds(wait);
        gameStoryFramesRender[0].renderer.enabled = true;
        yield return new WaitForSeconds(wait);
        gameStoryFramesRender[0].renderer.enabled = false;
        gameStoryFramesRender[1].renderer.enabled = true;
        yield return new WaitForSeconds(wait);
        gameStoryFramesRender[1].renderer.enabled = false;
        gameStoryFramesRender[2].renderer.enabled = true;
        yield return new WaitForSeconds(wait);
        gameStoryFramesRender[2].renderer.enabled = false;
        gameStoryFramesRender[3].renderer.enabled = true;
        yield return new WaitForSeconds(wait);
        gameStoryFramesRender[3].renderer.enabled = false;
        gameStoryFramesRender[4].renderer.enabled = true;
        yield return new WaitForSeconds(wait);
        gameStoryFramesRender[4].renderer.enabled = false;
        gameStoryFramesRender[5].renderer.enabled = true;
        yield return new WaitForSeconds(wait);
        gameStoryFramesRender[5].renderer.enabled = false;
        gameStoryFramesRender[6].renderer.enabled = true;
        yield return new WaitForSeconds(wait);
        gameStoryFramesRender[6].renderer.enabled = false;
        gameStoryFramesRender[7].renderer.enabled = true;
        yield return new WaitForSeconds(wait);
        gameStoryFramesRender[7].renderer.enabled = false;
        gameStoryFramesRender[8].renderer.enabled = true;
        yield return new WaitForSeconds(wait);
        gameStoryFramesRender[8].renderer.enabled = false;
        gameStoryFramesRender[9].renderer.enabled = true;
        yield return new WaitForSeconds(wait);
        // Frame 9 ends up enabled again, so it stays on through a second wait, 1 second in total
        // with wait 0.5.
        gameStoryFramesRender[9].renderer.enabled = false;
        gameStoryFramesRender[9].renderer.enabled = true;
        yield return new WaitForSeconds(wait);
        Application.LoadLevel("GameMenuPerspectivo");

    }
		
    
    void FirstgameStoryTime(int ID)
    {
        gameStoryState[ID] = 0;
        // ID 3 gives the key gameStory3. The second helper writes 1 under the same key,
        // overwriting this 0.
        string referenceValue = "gameStory" + ID.ToString(); 
        PlayerPrefs.SetInt(referenceValue, 0);
    }

    void SecondgameStoryTime(int ID)
    {
        gameStoryState[ID] = 1;
        string referenceValue = "gameStory" + ID.ToString(); 
        PlayerPrefs.SetInt(referenceValue, 1);
    }

}
