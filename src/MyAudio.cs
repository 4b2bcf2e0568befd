/*
 * Wraps the AudioSource on the same object and tracks when its sound ends. Play records a
 * real-time start, and IsEnd compares the elapsed real time against the clip length, running the
 * registered end callbacks whenever it finds the sound over. While Time.timeScale is zero, Update
 * pauses the source; on resume it shifts startTime forward by the paused span, so only audible
 * time is counted. When bOnceForDel is set, Update destroys the object once IsEnd reports true.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
[AddComponentMenu("Sound/MyAudio")]
public class MyAudio : MonoBehaviour
{
	public float startTime;
	public bool bOnceForDel;
	private bool bPause;
	private bool bPausePlaying;
	private float pauseTime;
	
	/// <summary>
	/// EndCall runs these in the order they were added, and none are removed. Every IsEnd call that
	/// finds the sound ended runs them again.
	/// </summary>
	private List<System.Action> list_endcall = new List<System.Action>();

	public virtual void Awake()
	{
	}
	
	#region 不做事的 play   僅做播放
	public virtual void Play(AudioClip clip)
	{
		Play(clip,audio.loop);
	}
	public virtual void Play(AudioClip clip, bool loop)
	{
		audio.clip = clip;
		if(audio.loop!=loop)
			audio.loop = loop;
		Play();
	}
	public virtual void Play()
	{
		audio.Play();
		// Real time is used so the measure ignores Time.timeScale. Stop sets -1, which IsEnd
		// treats as ended.
		startTime = Time.realtimeSinceStartup;
	}
	public virtual void Stop()
	{
		audio.Stop();
		startTime = -1;
	}
	public virtual bool IsEnd()
	{
		if(audio.clip)
		{
			// A sound counts as ended if startTime is below 0 or elapsed time reaches clip.length.
			// For example, a 2.5 s clip started at 10.0 is ended from 12.5 on. The loop flag is
			// not consulted.
			if (!((startTime >= 0f) && ((Time.realtimeSinceStartup - startTime) < audio.clip.length)))
			{
				if(list_endcall.Count>0)	EndCall();
				return true;
			}
		}else
			return true;
		
		return false;
	}
	#endregion
	
	public virtual AudioSource Get_AudioSource()
	{
		return audio;
	}
	public virtual void Set_Vol(float vol)
	{
		audio.volume = vol;
	}
	public virtual float Get_Vol()
	{
		return audio.volume;
	}
	
	public virtual void Update()
	{
		if (Time.timeScale == 0f)
		{//遊戲靜止，聲音也暫停
			if(!bPause)
			{
				// Remembers whether the sound was playing, so that only a playing sound is
				// restarted on resume.
				bPausePlaying = audio.isPlaying;
				pauseTime = Time.realtimeSinceStartup;
				audio.Pause();
				bPause = true;
			}
		}
		else
		{
			if (bPause)
			{
				bPause = false;
				if(bPausePlaying)
				{
					// Paused at 20 and resumed at 23 moves startTime from 18 to 21, so the elapsed
					// time stays 2, as it was before the pause.
					startTime += Time.realtimeSinceStartup - pauseTime;
					audio.Play();
				}
			}
			
			//2012/07/31
			if(bOnceForDel && IsEnd()) Delete();
		}
	}
	
	/// <summary>
	/// Stops the sound and clears the clip, then destroys the whole object. A Unity null check on
	/// any held reference is false afterwards.
	/// </summary>
	public virtual void Delete()
	{
		audio.Stop();
		audio.clip=null;
   		Destroy(gameObject);
   	}
	
	
	public virtual void Set_EndCall(System.Action fun)
	{
		list_endcall.Add(fun);
	}
	public virtual void EndCall()
	{
		for(int i=0;i<list_endcall.Count;i++)
			list_endcall[i]();
	}
}
