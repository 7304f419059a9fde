/*
 * Animates a floating character. Start sets up three clip families, Base, Testa and Tronco,
 * numbered 1–5, each mixing only its own transform on layers 1–3 at per-family speeds. LateUpdate
 * crossfades one random clip per family every 3 seconds and bobs the object vertically around its
 * starting height.
 */
using UnityEngine;

public class Posing_Gandoola : MonoBehaviour
{
	public Transform[] mixTransform;
	private float nextPoseTime  ;
	
	private float iniYPos  ;
	public float[] animSpeed;
	
	
	//Play idle animation
	void  Start (){
		iniYPos = transform.position.y;
		
		// Runs 1–5 to match Random.Range(1,6) in ChangePose, which excludes 6. mixTransform and
		// animSpeed each need at least three entries.
		for (int i = 1; i < 6; i++)
		{
			string animName = "Base" + i;
			animation[animName].AddMixingTransform(mixTransform[0]);
			animation[animName].speed = animSpeed[0];
			animation[animName].layer = 1;
			
			animName = "Testa" + i;
			animation[animName].AddMixingTransform(mixTransform[1]);
			animation[animName].speed = animSpeed[1];
			animation[animName].layer = 2;
			
			animName = "Tronco" + i;
			animation[animName].AddMixingTransform(mixTransform[2]);
			animation[animName].speed = animSpeed[2];
			animation[animName].layer = 3;
		}
		
		nextPoseTime  = Time.time + 3;
	}
	
	//Change animation status
	void  LateUpdate (){
		//Change animation
		if ( Time.time  > nextPoseTime) {		
			nextPoseTime  = Time.time + 3;
			ChangePose();
		}
		
		
		//Translate character
		Vector3 pos  = new Vector3( transform.position.x, iniYPos + (Mathf.Sin(Time.time) -0.5f)*0.01f, transform.position.z );
		// Only Y changes. Since sin − 0.5 spans −1.5 to 0.5, the height ranges from 0.015 below to
		// 0.005 above the start.
		transform.position  = pos;
	}
	
	
	//Change animation
	void  ChangePose (){
		
		string animName  = "Base" + Random.Range(1,6);
		animation.CrossFade(animName);
		
		animName = "Testa" + Random.Range(1,6);
		animation.CrossFade(animName);
		
		animName = "Tronco" + Random.Range(1,6);
		animation.CrossFade(animName);
	}
}
