/*
 * Fades the same object's AudioSource toward its remembered full volume or toward zero, running
 * only while enabled.
 */
using UnityEngine;
using System.Collections.Generic;

//這樣會有掛awake的問題，所以用Initialized來初始化吧。
[System.Serializable]
[AddComponentMenu("Sound/SmoothAudioVol")]
public class SmoothAudioVol : MonoBehaviour
{
	private bool bLoud;
	private float org_vol;
	private float dest_vol;
	private float velocity;
	private float time_need;			//時間
	
	private List<System.Action<float>> list_endcall = new List<System.Action<float>>();

	/// <summary>
	/// Must run before Begin, because the current volume becomes the full level. It disables the
	/// component so no fade runs yet.
	/// </summary>
	public virtual void Init()
	{
   		org_vol = audio.volume;
	   	enabled=false;
   	}
   	
   	public virtual void Set_OrgVol(float volume)
   	{
   		org_vol = volume;
   	}
   	
	public virtual void Begin(bool bLoud,float time_need)
	{
		if(bLoud) dest_vol=org_vol;
		else   dest_vol=0;
		// Starts playback so that a fade up from silence can be heard.
		if(!audio.isPlaying) audio.Play();
		
		this.time_need = time_need;
		enabled=true;
	}
	
	public virtual void Set_EndCall(System.Action<float> fun)
	{
		if(fun!=null)
			list_endcall.Add(fun);
	}
	public virtual void EndCall()
	{
		for(int i=0;i<list_endcall.Count;i++)
			list_endcall[i](audio.volume);
	}
	
	public virtual void Update()
	{
		// time_need acts as SmoothDamp's approximate smoothing time, not an exact duration.
		// velocity carries over between fades.
		audio.volume = Mathf.SmoothDamp(audio.volume, dest_vol, ref velocity, time_need);
		// Fading from 0.8 to 0 stops here once the volume falls below 0.05.
		if(Mathf.Abs(dest_vol-audio.volume)<0.05f) GoEnd();
	}
	
	public virtual void GoEnd()
	{
		audio.volume = dest_vol;
		// A fade to zero pauses the source. The volume has just been set, so the exact compare
		// holds.
		if(audio.volume==0) audio.Pause();
		EndCall();
		enabled=false;
	}
}
