/*
 * On every left click or tap, each emitter releases its matching numParticles count and the first
 * sound plays, scaled by GameManager.soundVolume.
 */
using UnityEngine;

public class ParticleFX : MonoBehaviour {
	
	public ParticleEmitter[] emitter;
	public int[] numParticles;
	public AudioClip[] soundFX;
	public float[] soundVolume;
	
	void Update () {
        if(Input.GetMouseButtonDown(0))
	    {	EmitParticles();	}
	}
	
	
	
	void EmitParticles()
	{
		for(int i = 0; i < emitter.Length; i++)
		{
			emitter[i].Emit(numParticles[i]);
		}
				
		audio.clip = soundFX[0]; audio.volume = soundVolume[0]  * GameManager.soundVolume; audio.Play();
	}
}
