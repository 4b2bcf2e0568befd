/*
 * Drives one spawned effect through its life. Awake starts an optional start sound and disables
 * any child TransparentToDelete, Start hooks MyAnimation's end callback, and Init places, scales
 * and optionally attaches the effect to a creator. Clip endings move it from "start" to "loop" to
 * "end", or into TimeToDie when a non-looping clip finishes. Once bAnimationEnd is set, Update
 * polls EndDelayTime each frame and calls DeleteAnimation, whose action depends on endType.
 */
using UnityEngine;

public class EffectAI : MonoBehaviour 
{
public BaseAI Creater;
public bool bAnimationEnd;
public MyAnimation animationCtr; // 애니메이션 클래스

private int ID;

public bool bFollow; // 트랜스폼 추적 여부
public MYTIME EndDelayTime = new MYTIME(); // 오브젝트 지우는 타임
public Transform FollowTransform;
    public bool bRotaion; // 트랜스폼의 회전값

public bool bLoop = false; // 남아있는 모습이 있는가?

public EM_EffectEndType endType = EM_EffectEndType.del ;
public float Delay = 0;//시작 딜레이 

public AudioClipInfo info_startsound = new AudioClipInfo();
public AudioClipInfo info_endsound = new AudioClipInfo();

/// <summary>
/// Set only when a start sound exists; TimeToDie reuses it for the end sound.
/// </summary>
private MyAudio myaudio = null ;

//페이드 아웃시 사용할 스크립트
public TransparentToDelete fadeout;

public void Awake()
{
    animationCtr = GetComponent("MyAnimation") as MyAnimation;
    if ( info_startsound.clip )
    {
        myaudio = SoundManager.CreateAudio(true,info_startsound.loop , SoundManager.vol_sound ,"EffectSound#"+info_startsound.clip.name ) ;
        myaudio.Play(info_startsound.clip);
        myaudio.bOnceForDel=!info_startsound.loop ;
    }
    
    // Kept disabled until TimeToDie turns it on, with its duration taken from the "end" clip when
    // there is one.
    fadeout = GetComponentInChildren(typeof(TransparentToDelete)) as TransparentToDelete;
    if(fadeout)fadeout.enabled = false ;
}

public void Start () 
{
    if ( animationCtr ) animationCtr.Set_EndCall ( onAnimationEnd );
}

public void Update () 
{
    if ( bAnimationEnd )
    {
        // Polled only after the end timer has been started; DeleteAnimation clears the flag, so
        // deletion runs once.
        var endState =	EndDelayTime.CheckEnd(false);
        if ( endState == MyTimeState.End || endState == MyTimeState.NoLoop )
            DeleteAnimation();
    }
    // Rotation is copied before position each frame, and only while FollowTransform is set; Init
    // assigns it only when bFollow is true, so bRotaion alone keeps just the rotation copied from
    // the creator at Init.
    if ( bRotaion )if ( FollowTransform ) transform.rotation = FollowTransform.rotation;
    if ( bFollow ) if ( FollowTransform ) transform.position = FollowTransform.position;
}

/// <summary>
/// Runs the basic Init with rotation off, then moves the effect onto the creator's collider surface
/// along the line toward ForwardTarget.
/// </summary>
public void Init ( int id, BaseAI Creater, Transform CreateLoc, bool bLoop, bool bFollow, Transform ForwardTarget ) 
{
    Init(id,Creater,CreateLoc,bLoop,bFollow,false);
    
    var createPos = CreateLoc.position;//발사 시키는 쪽의 위치
    var forward = ForwardTarget.position - createPos;    //상대 위치 - 발사시키는 곳의 위치 -> 방향
    float tinyNumber = 0.01f;
    // Skips the snap when the target is within 0.01 of the spawn point on every axis, where no
    // direction can be derived.
    if ( Mathf.Abs( forward.x ) > tinyNumber || Mathf.Abs( forward.y ) > tinyNumber || Mathf.Abs( forward.z ) > tinyNumber )  // 거의 0
    {
        // The ray starts 10 units past the spawn point toward the target and points back, and its
        // reach of 11 lets it cross back to the creator. Example: forward (0,0,4) gives origin
        // createPos+(0,0,10) and direction (0,0,-4), so the hit lands on the collider's face
        // toward the target.
        var ray = new Ray( createPos + (forward.normalized * 10 ) , - forward  );
        RaycastHit hit ; 
         
        // On a miss the position stays at CreateLoc.
        if ( Creater.transform.collider.Raycast(ray , out hit, 11) )
            transform.position = hit.point ;
    }

}
public void Init ( int id, BaseAI Creater, Transform CreateLoc, bool bLoop, bool bFollow, bool Rotaion ) 
{
    ID = id ;

    transform.position = CreateLoc.position;

    this.bLoop = bLoop;
    this.Creater = Creater ;

    this.bFollow = bFollow;

    this.bRotaion = Rotaion;
    // Rotation is copied from the creator once here; Update keeps copying only from
    // FollowTransform.
    if ( this.bRotaion ) if ( Creater ) transform.rotation = Creater.transform.rotation;
    
    if (bFollow) this.FollowTransform = CreateLoc;

    if ( Creater )
    { 
        // Multiplies the current scale by info_now.size on every axis, e.g. (1,1,1) with size 1.5
        // becomes (1.5,1.5,1.5); each call multiplies again.
        Vector3 scale = transform.localScale;
        scale.x *= Creater.info_now.size;
        scale.y *= Creater.info_now.size;
        scale.z *= Creater.info_now.size;
        transform.localScale = scale;
    }

    bAnimationEnd = false;
    // Passes the start Delay to EndDelayTime; counting begins only at EndDelayTime.Start.
    EndDelayTime.Set_Block(Delay );        
}

public int Get_ID()	{	return ID;	}

/// <summary>
/// Registered in Start as MyAnimation's end callback, receiving the finished clip's name.
/// </summary>
public void onAnimationEnd( int index, string clip_name )
{
    switch ( clip_name )
    {
        case "start":
        animationCtr.Play("loop");
        break;
        case "end":
        EndDelayTime.Start();//시간 세기 시작
        bAnimationEnd = true;
    	break;
        default:
        // Any other clip repeats when bLoop is set, or starts the ending.
        if ( bLoop )
            animationCtr.Play();
        else
            TimeToDie();
        break;
    }

}

/// <summary>
/// Begins the ending: plays "end" when animationCtr has that clip, otherwise fades out through
/// TransparentToDelete or starts the end timer directly, then switches the sound.
/// </summary>
public void TimeToDie()
{
    // With no controller or no "end" clip, onAnimationEnd will never see "end", so the ending is
    // started here.
    if ( animationCtr==null || !animationCtr.AnimationClipNameCheck(0,"end","EffectAI "+ID+" TimeToDie") )
    {
        if ( fadeout ) 
        {
            fadeout.enabled = true ;
        }
        else
        {            
            EndDelayTime.Start();//시간 세기 시작
            bAnimationEnd = true;
        }
    }
    else
    {
        if ( fadeout ) 
        {
            // The fade lasts as long as the "end" clip; when that clip finishes, onAnimationEnd
            // starts the end timer.
            fadeout.DestroyStartTime = 0;
            fadeout.DestroyTime = animationCtr.Get_AnimationLength(0,"end");
            fadeout.enabled = true ;
         }
        animationCtr.Play("end");
    }

    if ( info_endsound.clip )
    {
        // Without a start-sound source the end sound plays as a separate one-shot; otherwise the
        // existing source switches to it.
        if ( myaudio == null )
            SoundManager.CreateOnceAudio( info_endsound.clip,SoundManager.vol_sound ,"EffectSoundEnd#"+ID ) ;
        else
        {
            myaudio.Play(info_endsound.clip,false);
            myaudio.bOnceForDel=true ;
        }
    }
    else   if (myaudio) myaudio.bOnceForDel=true ;


}

/// <summary>
/// Only del destroys the GameObject; none and close leave it in place, and clearing the flag stops
/// Update from calling this again.
/// </summary>
public void DeleteAnimation()
{
    switch ( endType )
    {
    case EM_EffectEndType.none:
        break;
    case EM_EffectEndType.close:
    	break;
    case EM_EffectEndType.del:
    	Destroy(this.gameObject);
        break;

    }

    bAnimationEnd = false;
}
}
