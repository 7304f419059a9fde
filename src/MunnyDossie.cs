/*
 * Same dossier flow as GandoolaDossie, but driven by upObjectRotation. Renderers are hidden at
 * start, On is broadcast each frame while no dossier is open, and an X button hides the dossier
 * chosen from the Y angle and records its index in Lock_Unlock.flipCardID.
 */
using UnityEngine;
using System.Xml.Serialization; 

public class MunnyDossie : MonoBehaviour
{
    public GameObject upObjectRotation;
    public Camera myCamera;

    public Renderer[] munnyDossieRenderer;

    public GameObject[] scriptsToTurnOnAndOff;

    private Vector2 positionToHit = new Vector2();
    private bool dossieCloseButton = false;

    void Start()
    {
        for (int i = 0; i < munnyDossieRenderer.Length; i++)
        {
            munnyDossieRenderer[i].renderer.enabled = false;
        }
    }

    void Update()
    {
        if (dossieCloseButton == false)
        {
            for (int i = 0; i < scriptsToTurnOnAndOff.Length; i++)
            {
                scriptsToTurnOnAndOff[i].BroadcastMessage("On", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void OnGUI()
    {
        if (dossieCloseButton == true)
        {
            // The 50 by 25 button sits at the bottom edge, with its left edge 25 pixels left of
            // the centre.
            if (GUI.Button(new Rect(Screen.width * 0.5f - 25, Screen.height - 25, 50, 25), "X"))
            {
                // For 300 degrees, 300 / 72 gives piece 4, which is even, so flipCardID becomes 2.
                // For 80 degrees, piece 1 rounds up to 2, giving index 1.
                float piece = (int)((upObjectRotation.transform.eulerAngles.y) / 72);

                if (piece % 2 != 0)
                {
                    piece = piece + 1;
                }

                Lock_Unlock.flipCardID = (int)(piece / 2);

                munnyDossieRenderer[Lock_Unlock.flipCardID].renderer.enabled = false; 
                dossieCloseButton = false;
            }
        }

    }

    public void On()
    {
        enabled = true;
    }

    public void Off()
    {
        enabled = false;
    }
}
