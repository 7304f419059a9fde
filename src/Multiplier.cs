/*
 * Changes the ball's shared multiplier by one, down when Ball.multiplierChange is -1 and up
 * otherwise, then shows it as upward-facing text coloured from multColor (x1 uses index 0, x5 and
 * above index 4) and plays its animation.
 */
using UnityEngine;

public class Multiplier : MonoBehaviour
{

    public Color[] multColor;
    TextMesh txtMesh;

    public void DisplayMultiplier()
    {
        txtMesh = GetComponent<TextMesh>();
        string animName = "MultiplierUp";
        Vector3 shortcutRot = new Vector3(90, 0, 0);
        transform.parent.eulerAngles = shortcutRot; //point score upward
        
        if (Ball.multiplierChange == -1)
        {
            Ball.currMultiplier--;
            animName = "MultiplierUp";
        }
        else
            Ball.currMultiplier++;

        txtMesh.text = "x" + Ball.currMultiplier.ToString();
        txtMesh.color = multColor[Mathf.Clamp(Ball.currMultiplier - 1, 0, 4)];

        animation.Play(animName);
    }
}
