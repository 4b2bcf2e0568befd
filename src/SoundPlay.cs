/*
 * Offers one shared sound channel and one shared music channel. The static Init creates each only
 * when it is null, marks it to survive scene loads, and gives the music object a SmoothAudioVol
 * fader. Every volume, fade, play and stop call forwards to these statics, so Init must have run
 * first. Awake publishes the instance as Self.
 */
using UnityEngine;
using System.Collections;
 
[System.Serializable]
[AddComponentMenu("Sound/SoundPlay")]
public class SoundPlay : MonoBehaviour {
	
	[System.NonSerialized]
	public static SoundPlay Self;
   	public AudioClip[] music_clip;
   	
   	/// <summary>
   	/// A name-to-clip cache filled lazily by Get_Sound.
   	/// </summary>
   	public Hashtable ht_sound=new Hashtable();

  	public bool music_loop;
   	
	[System.NonSerialized]
	private static MyAudio MainSound;
	
	[System.NonSerialized]
	private static MyAudio MainMusic;
	[System.NonSerialized]
	private static SmoothAudioVol musicvol_smooth;
	
  	public SoundPlay()
  	{
   		ht_sound = new Hashtable();
  		music_loop = true;
  	}


	//------------------------------------------------------------------------
	//------------------------------------------------------------------------
	public virtual void Awake()
	{
		Self=this;
	}
	
	// Use this for initialization
	public virtual void Start (){}
	
	
	//set vol
	public virtual void Set_SoundVol(float vol){MainSound.Set_Vol(vol);}
	/// <summary>
	/// Also sets the fader's full level, so a later Music_ToLoud returns to this volume.
	/// </summary>
	public virtual void Set_MusicVol(float vol){MainMusic.Set_Vol(vol);musicvol_smooth.Set_OrgVol(vol);}
	public virtual float Get_MusicVol(){  return MainMusic.Get_Vol(); }


	//--- musics
	public virtual void Set_MusicLoop(bool loop){music_loop = loop;}
	
	//music vol smooth change
	public virtual void MusicSmoothEnd(){musicvol_smooth.GoEnd();}
	public virtual void Set_MusicSmoothEndCall(System.Action<float> fun){musicvol_smooth.Set_EndCall(fun);}
	/// <summary>
	/// Fades music to the level from Init or Set_MusicVol; Music_ToLow fades to zero, which pauses
	/// it.
	/// </summary>
	public virtual void Music_ToLoud(float time){	musicvol_smooth.Begin(true,time);}
	public virtual void Music_ToLow(float time){	musicvol_smooth.Begin(false,time);}
	
	/// <summary>
	/// Needs at least one entry in music_clip.
	/// </summary>
	public virtual void PlayMusic(){PlayMusic(music_clip[0]);}
	public virtual void PlayMusic(int index){PlayMusic(music_clip[index]);}
	/// <summary>
	/// music_loop, true from the constructor, sets the loop flag on each play.
	/// </summary>
	public virtual void PlayMusic(AudioClip clip)
	{	MainMusic.Play(clip,music_loop);	}
	public virtual void Stop_Music(){ MainMusic.Stop(); }

	
	//--- sounds
	public virtual void PlaySound(string name)
	{
		AudioClip clip = Get_Sound(name);
		PlaySound(clip);
	}

	public virtual void PlaySound(AudioClip clip)
	{
		// A null clip is ignored. Otherwise the single MainSound source switches to the new clip.
		if(clip) MainSound.Play(clip);
	}
	
	//是否播放結束
	public virtual bool IsPlaySound()
	{
		// True means MainSound has ended or has no clip. The IsEnd call also runs its end
		// callbacks.
		return MainSound.IsEnd();
	}
	
	//從table取得，沒有的話從Resources載入
	public virtual AudioClip Get_Sound(string name)
	{
		// Resources.Load yields null for a missing name, so an unknown name is looked up again on
		// each call.
		if (ht_sound[name] == null)	ht_sound[name] = (AudioClip)Resources.Load("Sound/" + name);
		return ht_sound[name] as AudioClip;
	}
	
	//初始化
  	public static void Init()
  	{
  		//建立主音效
        if(MainSound == null)
        {
			MainSound = SoundManager.CreateAudio(false,false,SoundManager.vol_sound,"MainSound");
			DontDestroyOnLoad(MainSound.gameObject);
		}

  		//建立主音樂
        if(MainMusic == null)
        {
			MainMusic = SoundManager.CreateAudio(false,true,SoundManager.vol_music,"MainMusic");
			DontDestroyOnLoad(MainMusic.gameObject);
			
			// The fader sits on the music object so that it controls MainMusic's AudioSource.
			musicvol_smooth = (SmoothAudioVol)MainMusic.gameObject.AddComponent(typeof(SmoothAudioVol));
   			musicvol_smooth.Init();
   		}
   	}
}
