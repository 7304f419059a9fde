/*
 * Drives a character's idle posing. Start ties each numbered clip to one body part's mixing
 * transform and layer, then plays Idle. LateUpdate calls ChangePose every one or two loopSpeed
 * intervals to crossfade random clips per part, and it sways the column's yaw every frame. A GUI
 * button cycles the renderer's material through munnySkin.
 */
using UnityEngine;

public class Posing : MonoBehaviour {
	
	public Transform column;
	public Transform[] waistPart;
	
	public float  rotationOffset = 0;
	
	public Transform[] animPart;
	
	public float loopSpeed;
	
	private float nextPoseTime  ;
	
	public Renderer munnyRend;
	public Material[] munnySkin;
	private int curMat  ;
	
	
	void  Start (){
		
		string animName;
		
		// Pose clips are named by the part's name plus 0–7. Each part j gets its own layer j+1, so
		// parts blend independently above the waist clips on layer 0.
		for (int i = 0; i < 8; i++)
		{
			for (int j = 0; j < animPart.Length; j++)
			{
				animName = animPart[j].name + i;
				animation[animName].AddMixingTransform(animPart[j]);
				animation[animName].layer = j+1;
			}
		}
		
		for (int i = 0; i < waistPart.Length; i++)
		{
			for (int j = 0; j < 8; j++)
			{
				animName = "Waist" + j;
				animation[animName].AddMixingTransform(waistPart[i]);
				animation[animName].layer = 0;
			}
		}
		
		// Looping clips use the suffix L0–L3 and play at loopSpeed.
		for (int j = 0; j < animPart.Length; j++)
		{
			for (int i = 0; i < 4; i++)
			{
				animName = animPart[j].name + "L" + i;
				animation[animName].AddMixingTransform(animPart[j]);
				animation[animName].layer = j+1;
				animation[animName].speed = loopSpeed;
			}
		}
		
		for (int i = 0; i < waistPart.Length; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				animName = "WaistL" + j;
				animation[animName].AddMixingTransform(waistPart[i]);
				animation[animName].layer = 0;
				animation[animName].speed = loopSpeed;
			}
		}
		
		animation.Play("Idle");
		
		// Random.Range with integers excludes the upper bound, so the delay is 1 or 2 times
		// loopSpeed. With loopSpeed 2 that is 2 or 4 seconds.
		nextPoseTime  = Time.time + loopSpeed * Random.Range(1, 3);
		
		curMat = 0;
	}
	
	
	void LateUpdate()
	{
		if (Time.time > nextPoseTime)
		{		
			nextPoseTime  = Time.time + loopSpeed * Random.Range(1, 3);
			ChangePose();
		}
		
		// Sin keeps the sway within ±5 degrees around rotationOffset plus this object's own yaw.
		float columnRot = Mathf.Sin(Time.time)*5 + rotationOffset + transform.eulerAngles.y;
		column.eulerAngles = new Vector3( column.eulerAngles.x, columnRot, column.eulerAngles.z );
		
	}
	
	void ChangePose()
	{
		string animName = string.Empty;	
		
		if (Random.value < 0.5f)
			animName  = "WaistL" + Random.Range(0, 4);
		else
			animName  = "Waist" + Random.Range(0, 8);
		
		animation[animName].speed = loopSpeed * Random.Range(1, 3);
		animation.CrossFade(animName, 0.5f);		
		
		// One random part plays a looping clip. The loop below skips that part so its loop is not
		// replaced by a pose clip.
		string isLoop = animPart[Random.Range(0,animPart.Length)].name;
		
		animName = isLoop + "L" + Random.Range(0, 4);
		animation[animName].speed = loopSpeed * Random.Range(1, 3);
		animation.CrossFade(animName, 0.5f);
		
		
		for (int j = 0; j < animPart.Length; j++)
		{			
			animName = animPart[j].name + Random.Range(0, 8);
			if(animPart[j].name != isLoop)
			{
				animation[animName].speed = loopSpeed * Random.Range(1,3);
				animation.CrossFade(animName);
			}
		}
	}
	
	
	
	
	
	void  OnGUI (){
		if (GUI.Button( new Rect (0, 0, 100, 30), "Change"))
		{
			ChangeSkin();
		}
	}
	
	void  ChangeSkin (){
		// Wraps back to the first material after the last one.
		curMat ++;
		if (curMat == munnySkin.Length)
			curMat = 0;
		
		munnyRend.material = munnySkin[curMat];
	}
	
}
