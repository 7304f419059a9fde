/*
 * Overrides the global fog setting only while this camera renders, then restores the scene's value
 * afterwards.
 */
using UnityEngine;
public class OffFog : MonoBehaviour 
{
	public bool renderFog;
	private bool sceneFog;

	void OnPreRender() 
	{
		// The current value is saved here so OnPostRender can put it back for other cameras.
		sceneFog = RenderSettings.fog;
		RenderSettings.fog = renderFog;
	}

	void OnPostRender() 
	{
		RenderSettings.fog = sceneFog;
	}
}
