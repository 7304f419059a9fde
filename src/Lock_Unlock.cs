/*
 * Holds values that other scripts share through statics. flipCardID is the facing-card index that
 * Zoom and Down_Cards_Flip compute. originalTouchPosition is refreshed at the start of every
 * touch. The lock and unlock methods for cards, players and gandoolas each set a state entry to 0
 * or 1, swap the renderer to lockedMaterial or to that index's own material, and save the state to
 * PlayerPrefs under "Card", "Player" or "Gandoola" plus ID.
 */
using UnityEngine;

public class Lock_Unlock : MonoBehaviour 
{
	public static int flipCardID;
	public static Vector2 originalMousePosition;
	public static Vector2 originalTouchPosition;
	
	public string cardID;
	
	public Material lockedMaterial;
	
	public int[] frontMunnyCardState;
	public Renderer[] frontMunnyCardsRenderer;
	public Material[] frontMunnyCardsMaterial;

	public int[] frontMascotCardState;
	public Renderer[] frontMascotCardsRenderer;
	public Material[] frontMascotCardsMaterial;

	public int[] playersStates;
	public Renderer[] playersRenderer;
	public Material[] playersMaterial;

	public int[] gandoolasStates;
	public Renderer[] gandoolasRenderer;
	public Material[] gandoolasMaterials;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
			// This is written on every instance's Update, so with several instances the static
			// simply holds the latest begin position.
			originalTouchPosition = Input.GetTouch(0).position;
       	}
	}

	void OnGUI()
	{
	}

	void LockCard(int ID)
	{
		// A single card ID locks both the Munny face and the Mascot face, so both sets of arrays
		// need at least ID + 1 entries.
		frontMunnyCardState[ID] = 0;
		frontMascotCardState[ID] = 0;
		
		frontMunnyCardsRenderer[ID].material = lockedMaterial;
		frontMascotCardsRenderer[ID].material = lockedMaterial;
		
		string informationName = "Card" + ID.ToString();
		
		PlayerPrefs.SetInt(informationName, 0);
	}

	void UnlockCard(int ID)
	{
		frontMunnyCardState[ID] = 1;
		frontMascotCardState[ID] = 1;
		
		// Unlocking restores the material at the same index, so the material arrays must line up
		// with the renderer arrays.
		frontMunnyCardsRenderer[ID].material = frontMunnyCardsMaterial[ID];
		frontMascotCardsRenderer[ID].material = frontMascotCardsMaterial[ID];
		
		string informationName = "Card" + ID.ToString();
		
		PlayerPrefs.SetInt(informationName, 1);
	}

	void LockPlayer(int ID)
	{
		playersStates[ID] = 0;
		
		playersRenderer[ID].material = lockedMaterial;
		
		string informationName = "Player" + ID.ToString();
		
		PlayerPrefs.SetInt(informationName, 0);
	}

	void UnlockPlayer(int ID)
	{
		playersStates[ID] = 1;

		playersRenderer[ID].material = playersMaterial[ID];
		
		string informationName = "Player" + ID.ToString();
		
		PlayerPrefs.SetInt(informationName, 1);
	}

	void LockGandoola(int ID)
	{
		gandoolasStates[ID] = 0;
		
		gandoolasRenderer[ID].material = lockedMaterial;
		
		string informationName = "Gandoola" + ID.ToString();
		
		PlayerPrefs.SetInt(informationName, 0);
	}
	
	void UnlockGandoola(int ID)
	{
		gandoolasStates[ID] = 1;

		gandoolasRenderer[ID].material = gandoolasMaterials[ID];
		
		string informationName = "Gandoola" + ID.ToString();
		
		PlayerPrefs.SetInt(informationName, 1);
	}
}
