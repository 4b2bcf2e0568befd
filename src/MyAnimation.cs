/*
 * Plays legacy Animation clips and reports when they finish. MyAnimation holds a list of
 * AnimationInfo entries: Awake initialises each one, and Update polls each entry once per frame to
 * fire its end callbacks and replay looping clips. Callers choose an entry by index; the short
 * overloads use entry 0. Set_Event attaches AnimationEvents to clips; these call onAnimationEvent,
 * and AnimEvent answers by reading the event's "index,clip,function" string and sending that
 * function to the target object. EventList records every attached event, so duplicates are refused
 * and Del_Event can find them again.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Receives the entry's position in MyAnimation.List_Animationinfo and the clip name held in
/// clip_nowPlay at the moment the end is reported.
/// </summary>
public delegate void AnimationEndCall(int index, string clipName);

[System.Serializable]
public class AnimEvent : MonoBehaviour
{
	/// <summary>
	/// Handles events created by MyAnimation.Set_Event. The message is forwarded only when this
	/// transform is callObj's transform or lies anywhere below it.
	/// </summary>
	public virtual void onAnimationEvent (  AnimationEvent  @event  )
	{
		if (@event.objectReferenceParameter == null) return;
		var callObj = @event.objectReferenceParameter as GameObject;
		if (transform.IsChildOf(callObj.transform))
        {
			// The third comma-separated field is the function name, so "0,attack,OnHit" sends
			// OnHit to callObj with the whole event.
			var funName = @event.stringParameter.Split(","[0])[ 2];
			callObj.SendMessage(funName,@event);
		}
	}

	public virtual void onAtkAnimationEvent (  AnimationEvent  @event  )
	{
		var callObj = @event.objectReferenceParameter as GameObject;
		if (callObj == null) return;
		if (transform.IsChildOf(callObj.transform))
		{
			callObj.SendMessage("onAtkAnimationEvent",@event);
		}
	}
	public virtual void onEffectEvent (  AnimationEvent  @event  )
	{
		var callObj = @event.objectReferenceParameter as GameObject;
		if (callObj == null) return;
		if (transform.IsChildOf(callObj.transform))
		{
			callObj.SendMessage("onEffectEvent",@event);
		}
	}
}

/// <summary>
/// Holds the clip and speed saved by Pause, so that Continue can restore them.
/// </summary>
[System.Serializable]
public class PauseInfo
{
	public string animeName ;
	public float speed ;
	public bool use ;
}

[System.Serializable]
public class AnimationInfo
{
	public Animation animation ;
	/// <summary>
	/// Play sets this flag. MyAnimation.Update clears it when it reports the end, and
	/// MyAnimation.Stop clears it too, so the end callbacks fire at most once per Play.
	/// </summary>
	public bool bSendAnimationEnd ;
	public bool bAutoReplay ;
	public bool PlayOnAwake ;
	public string clip_nowPlay ;
	public PauseInfo pauseinfo ;
	public List<AnimationEndCall> List_EndCall = new List<AnimationEndCall>();
	public List<string> List_ClipName = new List<string>();
	/// <summary>
	/// Takes the starting clip from the component's default clip and clears any callbacks added so
	/// far. Callbacks must therefore be registered after MyAnimation.Awake has run.
	/// </summary>
	public virtual void Init (  GameObject gameObject  )
	{
		if (animation == null)
		{
			Debug.LogError(( gameObject  + " AnimationInfo Init Error : no animation"));
		}
		else
		{
			clip_nowPlay = animation.clip.name;
			bSendAnimationEnd = false;
			pauseinfo = new PauseInfo();
			List_EndCall.Clear();
			// Play also sets bSendAnimationEnd, so a clip started on awake reports its end like
			// any other.
			if (PlayOnAwake) Play(clip_nowPlay);
			else Stop();
			// Records every clip name the component holds; SetAnimationSpeed matches against this
			// list.
			foreach (AnimationState state  in animation)
			{
				List_ClipName.Add(state.name);
			}
		}
	}
	public virtual void Play (  )
	{
		Play(clip_nowPlay);
	}
	public virtual void Play (  string clip_name  )
	{
		animation.Play(clip_name);
		bSendAnimationEnd = true;
		clip_nowPlay = clip_name;
	}
	public virtual void Stop (  )
	{
		animation.Stop();
	}
	/// <summary>
	/// Continue runs first, so pausing twice restores the earlier speed before saving it again.
	/// Without it, a speed of 1.5 would be saved as 0 on the second call and lost.
	/// </summary>
	public virtual void Pause (  )
	{
		Continue();
		pauseinfo.animeName = clip_nowPlay;
		pauseinfo.speed =animation[clip_nowPlay].speed;
		pauseinfo.use =true;
		animation[clip_nowPlay].speed = 0;
	}
	public virtual void Continue (  )
	{
		// Does nothing unless paused. It restores the clip saved at pause time, even if
		// clip_nowPlay has changed since.
		if (pauseinfo.use)
		{
			animation[pauseinfo.animeName].speed = pauseinfo.speed;
			pauseinfo.use = false;
		}
	}
	public virtual bool IsPlaying (  )
	{
		return IsPlaying(clip_nowPlay);
	}
	public virtual bool IsPlaying (  string clip_name  )
	{
		return animation.IsPlaying(clip_name);
	}
	/// <summary>
	/// Calls every registered callback in the order it was added; a delegate added twice runs
	/// twice.
	/// </summary>
	public virtual void CallEnd (  int index  )
	{
		foreach (AnimationEndCall endCall  in List_EndCall)
		{
			endCall.Invoke(index,clip_nowPlay);
		}
	}
	public virtual float GetAnimationLength (  string clip_name  )
	{
		return animation[clip_name].length;
	}
	/// <summary>
	/// Matches by substring, so "run" changes both "run" and "run_fast". A clip already at the
	/// target speed is skipped.
	/// </summary>
	public virtual void SetAnimationSpeed (  string containName  ,  float speed  )
	{
		for (int i = 0; i < List_ClipName.Count; ++i)
		{
			if (List_ClipName[i].Contains(containName))
			{
				if (animation[List_ClipName[i]].speed == speed)
				{
					continue;
				}
				animation[List_ClipName[i]].speed = speed;
			}
		}
	}
}

[System.Serializable]
public class MyAnimation : MonoBehaviour
{
	/// <summary>
	/// Awake copies b_NoPlay into b_OrgNoPlay; neither flag changes playback in this class.
	/// </summary>
	public bool b_NoPlay;
	public bool b_OrgNoPlay;
	public List<AnimationInfo>List_Animationinfo = new List<AnimationInfo>();
	public List<AnimationEvent>EventList = new List<AnimationEvent>();
	public virtual void Awake (  )
	{
		b_OrgNoPlay = b_NoPlay;
		for (int i = 0; i < List_Animationinfo.Count; i++)
		{
			List_Animationinfo[i].Init(gameObject);
		}
	}
	public virtual void OnEnable (  )
	{
	}
	public virtual void Start (  )
	{
	}

    /// <summary>
    /// When an entry has stopped, its end callbacks fire once if Play had set the flag. If
    /// bAutoReplay is set, the entry then replays, which sets the flag again, so every loop reports
    /// its end. An entry stopped through Stop(index) fires no callbacks but still replays when
    /// bAutoReplay is set.
    /// </summary>
    public virtual void Update()
    {
        for (int i = 0; i < List_Animationinfo.Count; ++i)
        {
            if (List_Animationinfo[i].IsPlaying() == false)
            {
                if (List_Animationinfo[i].bSendAnimationEnd)
                {
                    List_Animationinfo[i].bSendAnimationEnd = false;
                    List_Animationinfo[i].CallEnd(i);
                }

                if (List_Animationinfo[i].bAutoReplay) 
                {
                    List_Animationinfo[i].Play();
                }
            }
        }
    }


	/// <summary>
	/// Returns true when index is below the list count.
	/// </summary>
	public virtual bool AnimationIndexCheck (  int index  ,  string whocheck  )
	{
		return index < List_Animationinfo.Count;
	}
	public virtual bool AnimationClipNameCheck (  int index  ,  string clip_name  ,  string whocheck  )
	{
        // Indexing an Animation with a clip name it lacks returns null, so unknown clip names fail
        // this check.
        return (AnimationIndexCheck(index, "AnimationClipNameCheck") && List_Animationinfo[index].animation[clip_name] != null);
	}
	public virtual bool AnimationCheck ( int index, string clip_name, string whocheck )
	{
        return (AnimationIndexCheck(index, whocheck) && AnimationClipNameCheck(index, clip_name, whocheck) == true);
	}
	/// <summary>
	/// The two numbers are multiplied first: speed 1.2 at rate 0.5 sets 0.6 on every matching clip
	/// of entry 0.
	/// </summary>
	public virtual void Set_AnimationSpeed (  string clip_name  ,  float speed  ,  float rate  )
	{
		Set_AnimationSpeed(0,clip_name,speed,rate);
	}
	public virtual void Set_AnimationSpeed (  int index  ,  string clip_name  ,  float speed  ,  float rate  )
	{
		if (AnimationIndexCheck(index ,"Set_AnimationSpeed")==false ) return;
		List_Animationinfo[index].SetAnimationSpeed(clip_name,(speed*rate));
	}
	public virtual void Set_EndCall(  AnimationEndCall fun )
	{
		Set_EndCall(0,fun);
	}
	/// <summary>
	/// Callbacks accumulate, and nothing in this class removes them.
	/// </summary>
	public virtual void Set_EndCall (  int index  ,  AnimationEndCall fun )
	{
		if (AnimationIndexCheck(index ,"Set_EndCall")==false ) return;
		List_Animationinfo[index].List_EndCall.Add(fun);
	}
	public virtual void Set_EndCallAll (  AnimationEndCall fun )
	{
		for (int i =  0; i < List_Animationinfo.Count; i++)
		{
			List_Animationinfo[i].List_EndCall.Add(fun);
		}
	}
	public virtual void Set_Event (  string clip_name  ,  string fun_name  ,  int eventFrame  ,  GameObject callObj  )
	{
		Set_Event(0,clip_name,fun_name,eventFrame,callObj);
	}
	/// <summary>
	/// The event is added only if the clip exists and no earlier entry matches all five arguments.
	/// The event fires at 0.03 s per frame, so frame 10 fires at 0.3 s. Unity delivers it to the
	/// GameObject that holds the Animation, where AnimEvent.onAnimationEvent must be present to
	/// forward it.
	/// </summary>
	public virtual void Set_Event (  int index  ,  string clip_name  ,  string fun_name  ,  int eventFrame  ,  GameObject callObj  )
	{
		var animationclip = List_Animationinfo[index].animation.GetClip(clip_name);
		if (animationclip )
		{
			foreach (AnimationEvent evt  in EventList)
			{
				string[] param  =  (evt.stringParameter.Split(","[0]));
				if (int.Parse(param[0]) == index && param[1] == clip_name && param[2] == fun_name && evt.intParameter == eventFrame &&
				    evt.objectReferenceParameter == callObj)
					return;
			}
			var   e = new AnimationEvent();
			e.functionName ="onAnimationEvent";
			e.objectReferenceParameter =callObj;
			e.intParameter =eventFrame;
			// This is the "index,clip,function" string that the duplicate check and
			// onAnimationEvent split on commas.
			e.stringParameter =string.Empty + index + "," + clip_name + "," + fun_name;
			e.time =0.03f * eventFrame;
			animationclip.AddEvent(e);
			EventList.Add(e);
		}
	}
	/// <summary>
	/// Rebuilds the same string key to find the first matching entry. It strips that event from the
	/// clip, removes it from EventList, and then stops.
	/// </summary>
	public virtual void Del_Event (  int index  ,  string clip_name  ,  string fun_name  ,  int eventFrame  ,  GameObject callObj  )
	{
		for(int i = 0;i<EventList.Count;i++)
		{
			var stringparameter  =string.Empty + index + "," + clip_name + "," + fun_name;
			if (stringparameter ==EventList[i].stringParameter &&
			    EventList[i].intParameter ==eventFrame &&
			    EventList[i].objectReferenceParameter == callObj)
			{
				var animationclip = List_Animationinfo[index].animation.GetClip(clip_name);
				// Assigning events replaces the clip's whole array. Only events that match the
				// key, the frame and the target object are dropped.
				animationclip.events = Array.FindAll(animationclip.events, e => e.stringParameter != stringparameter ||
					e.intParameter != eventFrame || e.objectReferenceParameter != callObj);
				EventList.RemoveAt(i);
				break;
			}
		}
	}

	public virtual void Play ()
    {
		Play(0,null);
	}
	public virtual void Play (  int index  )
    {
		Play(index,null);
	}
	public virtual void Play (  string clip_name  )
    {
		Play(0,clip_name);
	}
	/// <summary>
	/// Each entry replays its own current clip.
	/// </summary>
	public virtual void PlayAll (  )
    {
		for (int i = 0; i < List_Animationinfo.Count; i++)
			Play(i);
	}
	public virtual void PlayAll (  string clip_name  )
    {
		for (int i = 0; i < List_Animationinfo.Count; i++)
			Play(i,clip_name);
	}
	/// <summary>
	/// A null or empty name falls back to the entry's current clip. It returns false without
	/// playing when the index or the clip check fails.
	/// </summary>
	public virtual bool Play (  int index  ,  string clip_name  )
    {
		if (clip_name ==null || clip_name.Length ==0)
			clip_name = List_Animationinfo[index].clip_nowPlay;
		if (AnimationCheck(index,clip_name, "Play") ==false)
        {
			return false;
		}
		List_Animationinfo[index].Play(clip_name);
		return true;
	}
	public virtual bool IsPlaying (  )
    {
		return IsPlaying(0);
	}
	public virtual bool IsPlaying (  string clip_name  )
    {
		return IsPlaying(0,clip_name);
	}
	public virtual bool IsPlaying (  int index  )
    {
		return (AnimationIndexCheck(index,"IsPlaying(no clip name)" )) ? List_Animationinfo[index].IsPlaying() : false ;
	}
	public virtual bool IsPlaying (  int index  ,  string clip_name  )
    {
		return (AnimationCheck(index,clip_name,"IsPlaying")) ?  List_Animationinfo[index].IsPlaying(clip_name) : false;
	}
	public virtual string Get_PlayingAnime (  int index  )
    {
		return (AnimationIndexCheck(index, "Get_PlayinAnime")) ? List_Animationinfo[index].clip_nowPlay : string.Empty;
	}
	/// <summary>
	/// Clearing the flag stops Update from reporting the end of a clip that was stopped on purpose.
	/// </summary>
	public virtual void Stop (  int index  )
	{
		if (AnimationIndexCheck(index ,"Stop")==false ) return;
		List_Animationinfo[index].animation.Stop();
		List_Animationinfo[index].bSendAnimationEnd =false;
	}
	public virtual void Pause ()
    {
        Pause(0);
	}

	public virtual void Pause (  int index  )
	{
		if (AnimationIndexCheck(index ,"Pause")==false ) return;
		List_Animationinfo[index].Pause();
	}
	public virtual void Continue ()
    {
		Continue(0);
	}
	public virtual void Continue (  int index  )
	{
		if (AnimationIndexCheck(index ,"Continue")==false ) return;
		List_Animationinfo[index].Continue();
	}
	/// <summary>
	/// Uses the entry's current clip; an index that is out of range gives an empty name, and the
	/// result is then 0.
	/// </summary>
	public virtual float Get_AnimationLength (  int index  )
	{
		return Get_AnimationLength (index,Get_PlayingAnime(index));
	}
	public virtual float Get_AnimationLength (  int index  ,  string clip_name  )
	{
		// Returns 0 when either the index check or the clip check fails.
		return (AnimationIndexCheck(index,"Get_AnimationLength")) ? 
			(AnimationCheck(index,clip_name,"Get_AnimationLength")) ? List_Animationinfo[index].GetAnimationLength(clip_name) : 0 :0;
	}
}
