/*
 * Holds a minion's audio clips and plays sound_clip once on start; LittleCallAI plays debut_sound.
 */
using UnityEngine;

public class LittleCallSound : MonoBehaviour
{
	public AudioClip sound_clip;
	public AudioClip debut_sound;

	public virtual void Start(){
		if(sound_clip){
			SoundManager.CreateOnceAudio(sound_clip, SoundManager.vol_sound, "LittleCallSound");
		}
	}

	public virtual void Update(){
	}
	
	public virtual void Main()
	{		
	}
}
