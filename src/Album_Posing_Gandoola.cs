/*
 * Drives a posing model: Start puts three five-clip sets on separate mixing transforms and layers,
 * and LateUpdate cross-fades a random clip from each set every three seconds while bobbing the
 * object around its starting height.
 */
using UnityEngine;
	
public class Album_Posing_Gandoola : MonoBehaviour {
	
	public Transform[] mixTransform;
	public float[] animSpeed;
	
	private float nextPoseTime;
	private float iniYPos;
	
	void Start () {
        
        iniYPos = transform.position.y;
		int i;
		string load;
		// Runs for i from 1 to 5, so clips Base1 to Base5, Testa1 to Testa5 and Tronco1 to Tronco5
		// must exist, and mixTransform and animSpeed need at least three entries.
		for(i = 1; i < 6; i++){
			load = "Base" + i;
			animation[load].AddMixingTransform(mixTransform[0]);
			animation[load].speed = animSpeed[0];
			animation[load].layer = 1;
			
			load = "Testa" + i;
			animation[load].AddMixingTransform(mixTransform[1]);
			animation[load].speed = animSpeed[1];
			animation[load].layer = 2;
			
			load = "Tronco" + i;
			animation[load].AddMixingTransform(mixTransform[2]);
			animation[load].speed = animSpeed[2];
			animation[load].layer = 3;
		}
		
		nextPoseTime = Time.time + 3;
	}
	void LateUpdate () {
		if( Time.time > nextPoseTime ){
			nextPoseTime = Time.time + 3;
			ChangePose();
		}
        // The offset (sin - 0.5) * 0.01 swings between -0.015 and 0.005 around the height read in
        // Start.
        Vector3 myPosition = new Vector3(transform.position.x,iniYPos + (Mathf.Sin(Time.time)-0.5f)*0.01f,transform.position.z);
        transform.position = myPosition;
	}
	
	void ChangePose(){
		// The int overload of Range excludes its upper bound, so each set picks clip 1 to 5.
		string load = "Base" + Random.Range(1, 6);
		animation.CrossFade(load);
		
		load = "Testa" + Random.Range(1, 6);
		animation.CrossFade(load);
		
		load = "Tronco" + Random.Range(1, 6);
		animation.CrossFade(load);
	}
}
