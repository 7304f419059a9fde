/*
 * Cycles random poses on three Legacy Animation layers. Start binds clips Base1-5, Testa1-5 and
 * Tronco1-5 to mixTransform[0], [1] and [2], with speeds animSpeed[0], [1] and [2] and layers 1 to
 * 3, then picks a first pose. LateUpdate picks new poses every three seconds.
 */
using UnityEngine;

public class Posing_Changed_Gandoola : MonoBehaviour
{
	
	public Transform[] mixTransform;
	public  float[] animSpeed;
	float nextPoseTime ;
	
	
	void Start ()
    {
    
    	for(int i = 1; i < 6; i++)
		{
			string animClipName = "Base" + i.ToString();
	        animation[animClipName].AddMixingTransform(mixTransform[0]);
			animation[animClipName].speed = animSpeed[0];
			animation[animClipName].layer = 1;
			animClipName = "Testa" + i.ToString();
	        animation[animClipName].AddMixingTransform(mixTransform[1]);
			animation[animClipName].speed = animSpeed[1];
			animation[animClipName].layer = 2;
			animClipName = "Tronco" + i.ToString();
	        animation[animClipName].AddMixingTransform(mixTransform[2]);
			animation[animClipName].speed = animSpeed[2];
			animation[animClipName].layer = 3;
			
			
		}

        nextPoseTime = Time.time + 3;
        ChangePose();
    }

    void LateUpdate ()
    {
        if(Time.time > nextPoseTime)
        {
            nextPoseTime  = Time.time + 3;
            ChangePose();
        }
    }
	
    void ChangePose ()
    {
       // Random.Range with int bounds excludes the top value, so each group picks a number from 1
       // to 5, matching the clips set up in Start.
       string pose = "Base" +  Random.Range(1, 6);
       animation.CrossFade(pose);
	   
       pose = "Testa" + Random.Range(1, 6);
       animation.CrossFade(pose);
	   
	   pose = "Tronco" + Random.Range(1, 6);
       animation.CrossFade(pose);
    }
	
	public void  AnimationOn (){
		enabled = true;
	}
	
	public void  AnimationOff (){
		enabled = false;
	}
}
