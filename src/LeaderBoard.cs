/*
 * Sets the leaderboard text quads' textures once, at Start, from the language object on
 * TexturesToChange. A later language switch does not reach these quads until the scene starts
 * again.
 */
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// LeaderBoard
/// </summary>
public class LeaderBoard : MonoBehaviour
{



    public Camera myCamera;
    private Vector2 positionToHit;
    public Renderer[] quadTextos;
    public int[] textureReference;

    // PLAYER NAMES
    public string firstPlace;
    public string secondPlace;
    public string thirdPlace;
    public string fourthPlace;
    public string fifthPlace;






    void Start()
    {
       ApplyLanguage();

     


    }

    void Update()
    {


    }

    void ApplyLanguage()
    {


        GameObject texturesToChange = GameObject.Find("TexturesToChange");
        Inicial language = texturesToChange.GetComponent<Inicial>();
        ObjGlobal currentTextures = language.currentLanguage;


        for (int i = 0; i < quadTextos.Length; i++)
        {
            // textureReference[i] picks the texture for quad i. It needs at least as many entries
            // as quadTextos, and each value must index into the language's texture array.
            quadTextos[i].material.mainTexture = currentTextures.textures[textureReference[i]];
        }
    }

}
