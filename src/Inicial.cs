using UnityEngine;

/// <summary>
/// Holds the language texture sets and survives scene loads, so later scenes can look it up.
/// </summary>
public class Inicial : MonoBehaviour {
	
	// Objetos globais para uso em todas as cenas
	
	public ObjGlobal currentLanguage;
	public ObjGlobal english; 
    public ObjGlobal portugues; 
	
	void Awake(){
		
		// cria o objeto global e o protege de ser destruido
		
		DontDestroyOnLoad (gameObject);
		
		// muda para a lingua default do jogo
		
		currentLanguage = english;
	}
	
	/// <summary>
	/// Any value besides "portugues" falls back to English.
	/// </summary>
	public void SetLanguage( string language ){
        if (language == "portugues")
        {
			currentLanguage = portugues;
		} else {
			currentLanguage = english; 	
		}
	}

    void Update()
    {
        // The E and P keys switch language at run time; this only affects scripts that read the
        // language afterwards.
        if (Input.GetKeyDown("e"))
        {
            SetLanguage("english");
        }
        if (Input.GetKeyDown("p"))
        {
            SetLanguage("portugues");
        }
    }
}
