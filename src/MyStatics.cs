/*
 * Static fields shared across scenes, holding vectors and IDs for player and gandoola.
 */
using UnityEngine;

public class MyStatics : MonoBehaviour 
{
    public static Vector2 myPlayerVector;
    public static Vector2 myGandoolaVector;

    public static int myPlayerID;
    public static int myGandoolaID;
}
