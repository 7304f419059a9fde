/*
 * Keeps a camera, two button textures and text-quad references for a story button. On and Off only
 * flip the component's enabled flag, which starts or stops Update.
 */
using UnityEngine;

public class GameStoryBT : MonoBehaviour
{

    public Camera myCamera;
    public Texture onButton;
    public Texture offButton;
    private Vector2 positionToHit = new Vector2();
    public Renderer quadTextos;
    public int[] textureReference;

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
