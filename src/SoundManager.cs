/*
 * Creates MyAudio objects, each a new GameObject with a configured AudioSource. vol_sound and
 * vol_music are static defaults read at creation time.
 */
using UnityEngine;

[System.Serializable]
public class AudioClipInfo
{
   	public AudioClip clip;
   	public bool loop;
   	public AudioClipInfo(){}
}

//音效播放
//共有三種
//一：普通  不用宣告、跳過去場景後，不會自動remove
//二：靜態  不用宣告、不會自動remove。
//三：新建的 可撥放、跳場景就會remove

//聲音撥放
//設定持久化 2012/03/31
//把音效分成MainSound and MainMusic

[System.Serializable]
[AddComponentMenu("Sound/SoundManager")]
public class SoundManager : MonoBehaviour
{
	#region  靜態
	[System.NonSerialized]
	public static float vol_sound=0.8f;
	[System.NonSerialized]
	public static float vol_music=0.8f;
	public static MyAudio CreateSoundAudio(){	return CreateAudio(true,true,vol_sound,"Sound#");	}
	public static MyAudio CreateMusicAudio(){	return CreateAudio(true,true,vol_music,"Music#");	}

	/// <summary>
	/// The AudioSource is added before MyAudio, so the audio property MyAudio uses finds a source.
	/// </summary>
	public static MyAudio CreateAudio(bool playawake,bool playloop,float vol , string name)
	{
		var obj = new GameObject(name);
		AudioSource aud = (AudioSource)obj.AddComponent(typeof(AudioSource));
		aud.playOnAwake=playawake;
		aud.loop = playloop;
		aud.volume = vol;
		
		return (MyAudio)obj.AddComponent(typeof(MyAudio));
	}
	
	//建一個只有撥放一次，撥完就消失的物件
	public static MyAudio CreateOnceAudio(AudioClip clip,float vol , string name)
	{
		// A null clip yields null, so callers must check the result. An empty or null name
		// defaults to "sound".
		if(clip==null) return null;
		var str_name = "sound";
		if(!string.IsNullOrEmpty(name)) str_name = name;
		
		var audio = CreateAudio(true,false,vol,str_name);
		// Play(clip) keeps the loop flag set by CreateAudio: false here, true in CreateLoopAudio.
		audio.Play(clip);
		// MyAudio's Update destroys the object once IsEnd reports the clip finished.
		audio.bOnceForDel = true;//時間到清除
   	   	return audio;
	}
	//建一個循環撥放的物件
	public static MyAudio CreateLoopAudio(AudioClip clip,float vol , string name)
	{
		if(clip==null) return null;
		var str_name = "sound";
		if(!string.IsNullOrEmpty(name)) str_name = name;
		
		var audio = CreateAudio(true,true,vol,str_name);
		audio.Play(clip);
   	   	return audio;
	}
	#endregion
}
