using UnityEngine;

/// <summary>
/// Each language object keeps its textures at the same indexes, so one index picks the same slot in
/// either language.
/// </summary>
public class ObjGlobal : MonoBehaviour {
	// Usado para guardar os objetos texturas globais

	public Texture2D[] textures;
}
