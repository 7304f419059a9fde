/*
 * Holds a camera and a touch-start field. On and Off only toggle the enabled flag that governs
 * Update.
 */
using UnityEngine;

public class MatchHelpBT : MonoBehaviour
{

    public Camera myCamera;
    private Vector2 positionToHit = new Vector2();

    void Start()
    {


    }

    void Update()
    {
        Ray ray = myCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
    }

    void On()
    {
        enabled = true;
    }

    void Off()
    {
        enabled = false;
    }

}
