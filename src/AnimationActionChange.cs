/*
 * Drives two Animation components found under AnimationObj, treating the second as the upper body
 * and the first as the lower body, from an on-screen button list. Update rebuilds the clip lists
 * whenever AnimationObj is swapped and keeps each body half looping its current clip. OnGUI draws
 * one button per clip and forwards clicks to PlayAnimation, which stores the choice in
 * nowPlayAction so Update replays it.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MyClipSpeed {
	public string statename;
	public float speed;

	public MyClipSpeed() {
		speed=1;
	}
}

[System.Serializable]
public class AnimationActionChange : MonoBehaviour {
	public GameObject AnimationObj;
	public float moveSpeed;
	private GameObject PreAnimationObj;
	private Animation[] anims;
	public List<MyClipSpeed> Top_ActionSpeed=new List<MyClipSpeed>();
	public List<MyClipSpeed> Bottom_ActionSpeed=new List<MyClipSpeed>();
	/// <summary>
	/// Index 0 is the lower-body Animation and index 1 the upper-body one, matching anims and
	/// crossfade.
	/// </summary>
	public string[] nowPlayAction = new string[2];
	public string[] prePlayAction = new string[2];
	public Camera mycamera;
	private Vector2 scrollPosition;
	private bool[] crossfade=new bool[2];
	/// <summary>
	/// The camera property is this GameObject's own Camera; when none is attached, the object named
	/// Main Camera is looked up instead.
	/// </summary>
	public void Awake() {
		mycamera 	= camera;
		if (mycamera == null)
			mycamera 		= GameObject.Find("Main Camera").GetComponent<Camera>();
	}

	public void Start () {
		
	}
	
	public void Update () {
		// Comparing against the last seen object makes the rebuild run once per swap, including a
		// swap to null, which leaves both lists empty.
		if (PreAnimationObj != AnimationObj){
			PreAnimationObj=AnimationObj;
			Top_ActionSpeed.Clear();
			Bottom_ActionSpeed.Clear();
			if (AnimationObj==null) return;
            anims = AnimationObj.GetComponentsInChildren<Animation>();
			if (anims.Length<2){
				Debug.LogWarning(AnimationObj+" no top animation or bottom animation");
				return;
			}
			Top_ActionSpeed=GetClipList(anims[1]);
			Bottom_ActionSpeed=GetClipList(anims[0]);
			nowPlayAction[0]=anims[0].clip.name;
			nowPlayAction[1]=anims[1].clip.name;
		}
		if (AnimationObj == null || anims == null || anims.Length<2) return;
		// Restarting whichever half has stopped makes a clicked clip keep repeating until another
		// button is pressed.
		if (!anims[0].isPlaying)
			anims[0].Play(nowPlayAction[0]);
		if (!anims[1].isPlaying)
			anims[1].Play(nowPlayAction[1]);
	}
	public void PlayAnimationWithWeight(){
		if (prePlayAction[0].Length>0){
			// Weight moves by 5 per second, so at 60 frames per second about 0.083 shifts each
			// frame and a full swap from 1 to 0 takes roughly 12 frames.
			anims[0][prePlayAction[0]].weight-=Time.deltaTime*5;
			anims[0][nowPlayAction[0]].weight+= Time.deltaTime*5;              	
		}
		if (prePlayAction[1].Length>0){
			anims[1][prePlayAction[1]].weight-=Time.deltaTime*5;
			anims[1][nowPlayAction[1]].weight+= Time.deltaTime*5;              	
	      	if (anims[1][prePlayAction[1]].weight<=0){
	      		anims[1][prePlayAction[1]].weight=0;
	      		prePlayAction[1]=string.Empty;
	      		anims[1][nowPlayAction[1]].weight=1;
	      	}
		}
	}
	
	public void LateUpdate () {
	}
	
	
	public List<MyClipSpeed> GetClipList(Animation anim) {
		List<MyClipSpeed> clipList = new List<MyClipSpeed>();
		foreach(AnimationState state in anim){
			MyClipSpeed clipSpeed = new MyClipSpeed();
			clipSpeed.statename = state.name;
			clipList.Add(clipSpeed);
		}
		return clipList;
	}
	
	public void OnGUI(){
		 scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(100), GUILayout.Height(300));
		 crossfade[1]=GUILayout.Toggle(crossfade[1], "CrossFade");
		 GUILayout.Label("上半身: ");
         int i;
         for (i = 0; i < Top_ActionSpeed.Count; i++)
            if(GUILayout.Button(Top_ActionSpeed[i].statename))
               PlayAnimation(1,Top_ActionSpeed[i].statename,Top_ActionSpeed[i].speed);
         crossfade[0]=GUILayout.Toggle(crossfade[0], "CrossFade");
		 GUILayout.Label("下半身: ");
         for (i = 0; i < Bottom_ActionSpeed.Count; i++)
	         if(GUILayout.Button(Bottom_ActionSpeed[i].statename))
	            PlayAnimation(0,Bottom_ActionSpeed[i].statename,Bottom_ActionSpeed[i].speed);
		 GUILayout.EndScrollView();
	}
	
	public void PlayAnimation(int index, string clip_name, float speed){
		if (crossfade[index])
      		anims[index].CrossFade(clip_name);
      	else
      		anims[index].Play(clip_name);
      	anims[index][clip_name].speed=speed;
      	nowPlayAction[index]=clip_name;
	}
}
