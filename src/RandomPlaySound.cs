/*
 * Keeps playing clips picked at random from list_sound on one audio object. Update plays a new
 * pick whenever the current one reports ended, and bOnceForDel is cleared so the object is not
 * deleted between clips.
 */
using UnityEngine;

//有效果^^  2013/4/22
//隨機 一個 清單的音效撥放出來
[System.Serializable]
[AddComponentMenu("Sound/RandomPlaySound")]
public class RandomPlaySound : MonoBehaviour
{
	public AudioClip[] list_sound;
	private MyAudio myaudio;
	
	public virtual void Awake()
	{
		// With an empty list no audio object is made, and Update then does nothing.
		if(list_sound.Length>0)
		{
			myaudio = SoundManager.CreateOnceAudio(list_sound[Random.Range(0,list_sound.Length)],SoundManager.vol_sound
			,"RandomSound#"+gameObject.name);
			myaudio.bOnceForDel = false;
		}
	}
	
	public virtual void Update()
	{
		if(myaudio && myaudio.IsEnd())
			myaudio.Play( list_sound[Random.Range(0,list_sound.Length)]);
	}
	
	public virtual void OnDestroy()
	{
		if(myaudio) myaudio.Delete();
	}
}
