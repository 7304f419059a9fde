/*
 * At start, reads the keys "album0" upward, one per albumState entry, and loads AlbumTutorial when
 * any stored value is 0. Keys never saved are skipped, so a fresh install does not trigger the
 * tutorial here.
 */
using UnityEngine;

public class FirstTimePlaying : MonoBehaviour 
{
	public int[] albumState;
	
	void Start () 
	{
		for (int i = 0; i < albumState.Length; i++) 
		{
			string informationName = "album" + i.ToString();
			
			if(PlayerPrefs.HasKey(informationName))
			{
				albumState[i] = PlayerPrefs.GetInt(informationName);
								
				if(albumState[i] == 0)
				{
					Application.LoadLevel("AlbumTutorial");
				}
			}
		}
	}
	
	void Update () 
	{	
	}
	
	void FirstAlbumTime(int ID)
	{
		albumState[ID] = 0;
		
		string informationName = "album" + ID.ToString();
		
		PlayerPrefs.SetInt(informationName, 0);
	}
	
	void SecondAlbumTime(int ID)
	{		
		albumState[ID] = 1;
		string informationName = "album" + ID.ToString();
		
		PlayerPrefs.SetInt(informationName, 1 );
	}
}
