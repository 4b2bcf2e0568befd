/*
 * A level marker that reacts when a collider tagged "role_0" enters its trigger. It plays its
 * animation, reports itself to ManagerLevel.self, and plays its sound if one is set. Clip slot 1
 * loops, while the end of slot 0 asks ManagerLevel to fade out.
 */
using UnityEngine;

[System.Serializable]
public class LevelAI : MonoBehaviour
{
	public MyAnimation myanimation;
	public TransparentToDelete fadeout;
	public int level;
	public AudioClip soundclip;
	
	
	public virtual void Awake()
	{
		fadeout.enabled = false;
		// The trigger stays off until Enable is called.
		collider.enabled = false;
	}
	
	public virtual void Start()
	{
		myanimation.Set_EndCall(0, onAnimationEnd);
		myanimation.Set_EndCall(1, onAnimationEnd);
		myanimation.Play(1);
	}
	
	public virtual void Update()
	{
		
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if(other.tag == "role_0")
		{
			myanimation.Play();
			ManagerLevel.self.Trigger( this );
			if( soundclip ) 
				SoundManager.CreateOnceAudio(soundclip, SoundManager.vol_sound, "LevelSound");
		}
	}
	
	public virtual void OnDestroy()
	{
		ManagerLevel.self.Destroy(this);
	}

/*  動畫相關事件 */
	public virtual void onAnimationEnd(int index, string clip_name)
	{
		if(index == 1) myanimation.Play(1, clip_name);
		else ManagerLevel.self.FadeOut();
	}
	
	
/*  動畫相關操作 */
	//  碰撞消失
	public virtual void Enable(){ 	collider.enabled = true; }
	public virtual void FadeOut(){ 
		fadeout.enabled = true;
		// The fade-out lasts as long as animation slot 0.
		fadeout.DestroyTime = myanimation.Get_AnimationLength(0);
	}
}
