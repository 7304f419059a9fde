/*
 * A help button that, while enabled, loads the LeaderBoard scene when two things hold: a touch
 * starts and ends within 1 pixel of the same point, and the camera ray hits an object named
 * LeaderBoardHelp_BT. Its quad textures are set once from the current language at Start.
 */
using System.Xml.Serialization;
using UnityEngine;

public class LeaderBoardHelp_BT : MonoBehaviour
{
    public Camera myCamera;
    private Vector2 positionToHit = new Vector2();
    public Renderer[] quadTextos;
    public int[] textureReference;

    void Start()
    {
        ApplyLanguage();  
    }

    void Update()
    {
        Ray ray = myCamera.ScreenPointToRay(Input.mousePosition);

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // Start point of the first touch, compared on release to tell a tap from a drag.
                positionToHit = Input.GetTouch(0).position;
            }
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                RaycastHit hit;
                float distance = Vector2.Distance(positionToHit, Input.GetTouch(0).position);

                // The ray reaches 500 units. A drag of 1 pixel or more, or a hit on any other
                // object, loads nothing.
                if (distance < 1.0 && Physics.Raycast(ray, out hit, 500.0f) && hit.transform.name == "LeaderBoardHelp_BT") //localiza o objeto que vai trigar a cena
                {
                    Application.LoadLevel("LeaderBoard"); //carrega a cena
                }
            }
        }
    }

    void On()
    {
        enabled = true;
    }

    void Off()
    {
        enabled = false;
    }

    void ApplyLanguage()
    {
        // Getting language

        GameObject texturesToChange = GameObject.Find("TexturesToChange");
        Inicial language = texturesToChange.GetComponent<Inicial>();
        ObjGlobal currentTextures = language.currentLanguage;

        for (int i = 0; i < quadTextos.Length; i++)
        {
            quadTextos[i].material.mainTexture = currentTextures.textures[textureReference[i]];
        }
    }

}
