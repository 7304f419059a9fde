/*
 * Plays randomly chosen poses on a Legacy Animation rig. At Start, MunnyAnimation binds each clip
 * named after an animPart plus a number to that part on its own layer, and binds "Waist0" to
 * "Waist7" to every waist part on layer 10. It then plays "Idle". While enabled, LateUpdate
 * cross-fades to a new random set of poses at random intervals of up to five seconds and sways
 * animPart[0] around the column.
 */
using UnityEngine;

public class Posing_Changed : MonoBehaviour
{
	public Transform column;
	public Transform[] waistPart;
	public float rotationOffset;
		
	public Transform[] animPart;
	public int animNum;
	float nextPoseTime ;
	
	void Start () {
		MunnyAnimation();
		enabled = false;
	}

    void LateUpdate ()
    {
        if(Time.time > nextPoseTime)
        {
            nextPoseTime  = Time.time + Random.value * 5;
            ChangePose();
        }
		
		// Yaw sways by up to 5 degrees around the object's own yaw plus rotationOffset, keeping
		// the column's pitch and roll. Because this is set in LateUpdate, it overrides the
		// animated rotation for this frame.
		float rotationAnim = Mathf.Sin(Time.time) * 5 + rotationOffset + transform.eulerAngles.y;
		animPart[0].eulerAngles = new Vector3(column.eulerAngles.x, rotationAnim, column.eulerAngles.z);
    }
	
    void ChangePose ()
    {
       string pose ;
       for(int i = 0; i < animPart.Length; i++)
       {
        pose = animPart[i].name + Random.Range(0, animNum).ToString();
        animation.CrossFade(pose,0.5f);
       }
       
       pose = "Waist" + Random.Range(0, animNum).ToString();
       animation.CrossFade(pose, 0.5f);
    }


	void MunnyAnimation (){	
			
	for(int j=0; j<animNum; j++){
		for(int i = 0; i < animPart.Length; i++)
		{
			string animClipName = animPart[i].name + j.ToString();
	         animation[animClipName].AddMixingTransform(animPart[i]);
	         animation[animClipName].layer = i + 1;
	        animation[animClipName].wrapMode = WrapMode.ClampForever;
		}
	}
         for(int k = 0; k < waistPart.Length; k++)
			{
				for(int l=0; l<8; l++){
					
					string animClipName = "Waist" + l.ToString();
	  			    animation[animClipName].AddMixingTransform(waistPart[k]);
		            animation[animClipName].layer = 10;
                    animation[animClipName].wrapMode = WrapMode.ClampForever;
				}
			}
         animation["Idle"].wrapMode = WrapMode.ClampForever;
         animation.Play("Idle");
		
         nextPoseTime = Time.time + Random.value * (5.0F);
	}
	
	public void  AnimationOn (){
		enabled = true;
	}
	
	public void  AnimationOff (){
		enabled = false;
	}
}
