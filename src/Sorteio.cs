/*
 * Hides every front and back card at start. Each press of the on-screen button hides them again
 * and shows one random front card together with the back card at the same index.
 */
using UnityEngine;

public class Sorteio : MonoBehaviour 
{
	public GameObject[] fcards;
	public GameObject[] bcards;
	
	void Start () 
	{
		for (int i=0; i<fcards.Length; i++)
		{
			fcards[i].SetActive(false);
		}
		for (int i=0; i<bcards.Length; i++)
		{
			bcards[i].SetActive(false);
		}
	}
	
	void Update () 
	{
	
	}
	void OnGUI()
	{
		if (GUI.Button(new Rect(10, 10, 75, 20), "SORTEIO"))
		{
			for (int i=0; i<fcards.Length; i++)
			{
				fcards[i].SetActive(false);
			}
			for (int i=0; i<bcards.Length; i++)
			{
				bcards[i].SetActive(false);
			}
			// Integer Random.Range excludes its upper bound, so with 5 front cards, rand runs from
			// 0 to 4.
			int rand = Random.Range(0, fcards.Length);
			fcards[rand].SetActive(true);
			int id = rand;
			bcards[id].SetActive(true);
		}
	}
}
