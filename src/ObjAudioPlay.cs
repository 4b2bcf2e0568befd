/*
 * Plays info_startsound on its own audio object when this object starts, using the global sound
 * volume and the clip's loop flag. The audio object is deleted when this component is destroyed.
 */
using UnityEngine;


//掛在物件，物件會在 Start 撥放聲音
[System.Serializable]
public class ObjAudioPlay : MonoBehaviour
{
	public AudioClipInfo info_startsound; 
	public AudioClipInfo info_endsound; 
	private MyAudio myaudio;
	
	public ObjAudioPlay():base()
	{
   		info_startsound = new AudioClipInfo();
   		info_endsound = new AudioClipInfo();
    }

	//---------------------------
	public virtual void Start()
	{
		if(info_startsound.clip)
		{
			myaudio = SoundManager.CreateAudio(true,info_startsound.loop,SoundManager.vol_sound,"AudioPlay#"+info_startsound.clip.name);
			myaudio.Play(info_startsound.clip);
		}
	}
	
	public virtual void Update()
	{
   	}
	
	public virtual void OnDestroy()
	{
		if(myaudio) myaudio.Delete();
	}
}
