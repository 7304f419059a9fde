/*
 * Hides every dossier renderer at start. While no dossier is open, it broadcasts On every frame to
 * the listed objects and their children, so any On receivers there keep being enabled. When
 * dossieCloseButton is set, OnGUI draws an X button. Clicking it maps the rotator's Y angle to a
 * dossier index, stores that index in Lock_Unlock.flipCardID, hides that renderer and clears the
 * flag.
 */
using UnityEngine;
using System.Xml.Serialization; 

public class GandoolaDossie : MonoBehaviour
{
    public GameObject downObjectRotation;
    public Camera myCamera;

    public Renderer[] gandoolaDossieRenderer;

    public GameObject[] scriptsToTurnOnAndOff;

    private Vector2 positionToHit = new Vector2();
    private bool dossieCloseButton = false;

    void Start()
    {
        for (int i = 0; i < gandoolaDossieRenderer.Length; i++)
        {
            gandoolaDossieRenderer[i].renderer.enabled = false;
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
            if (GUI.Button(new Rect(Screen.width * 0.5f - 25, Screen.height - 50, 100, 50), "X"))
            {
                // eulerAngles.y lies in [0, 360), so this gives 0 to 4. Odd values round up, so
                // pieces 0 to 4 give index 0, 1, 1, 2 or 2. For example, 150 degrees gives piece
                // 2, then index 1. The array needs at least three renderers.
                float piece = (int)((downObjectRotation.transform.eulerAngles.y) / 72);

                if (piece % 2 != 0)
                {
                    piece = piece + 1;
                }

                Lock_Unlock.flipCardID = (int)(piece / 2);

                gandoolaDossieRenderer[Lock_Unlock.flipCardID].renderer.enabled = false; 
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
