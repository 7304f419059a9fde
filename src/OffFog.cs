using UnityEngine;
public class OffFog : MonoBehaviour 
{
	public bool renderFog;

	/// <summary>
	/// Runs per camera just before it renders, so fog follows this camera's setting only.
	/// </summary>
	void OnPreRender() 
	{
		RenderSettings.fog = renderFog;
	}
}
