/*
 * Gives units timed status behaviors as MonoBehaviour components built on RB_Base: growth, squash,
 * freeze, stone, dashes, jumps, model swaps, spinning and forced animations. It also defines
 * RoleArea, which collects a unit's effect anchor children. Each behavior's Init binds it to a
 * BaseAI, routes that unit's animation-end callback to onAnimEnd, and calls ResetAll, which arms
 * the MYTIME duration and sets state to 0. Update then runs a small phase machine or polls the
 * timer, while clip-end callbacks advance multi-phase behaviors such as dash and jump. Finishing
 * goes through EndCall, which disables the component and reports the behavior type to the callback
 * given by Set_EndCall.
 */
using UnityEngine;
using System;
using System.Collections;
/// <summary>
/// RoleArea holds effect anchor points in a Hashtable and a link to the unit's BaseAI; subclasses
/// fill in Init and Main.
/// </summary>
[Serializable]
public class RoleArea : MonoBehaviour
{
    #region 사용 변수
    public int area;
    public Hashtable ht_EffectPoints; //roleff02,roleff03 , 뭐 이런식.
    public BaseAI baseAI;     //BaseAI는 각 객체의 근간이되는 클래스이다.
    #endregion

    #region MonoBehaviour
    //-------
    public RoleArea()
    {
        // The table is created in the constructor so it exists before Init adds to it.
        ht_EffectPoints= new Hashtable();
    }
    public virtual void Awake()
    {
    }
    //-------
    #endregion
    
    #region virtual
    public virtual void Init()
    {
        // Passes this object, the "roleff" filter and the table to
        // Utility.Find_ChildGameObject_Contains; whatever that call stores ends up in
        // ht_EffectPoints, so Init has to run before any lookup.
        Utility.Find_ChildGameObject_Contains(gameObject, "roleff", ht_EffectPoints);
    }
    public virtual void Main()
    {
    }
    #endregion
}
// RB_Base by itself waits for duration and then ends; subclasses override Update, ResetTime,
// onAnimEnd or EndCall to add visible effects around that wait.
[Serializable]
#region RB_Base : public class RB_Base : MonoBehaviour
public class RB_Base : MonoBehaviour
{    
	public BaseAI baseAI;
	/// <summary>
	/// Phase of the default Update: 0 arms the timer, 1 waits for it, 2 ends the behavior, 3 idles
	/// until ResetAll sets 0 again.
	/// </summary>
	public int state=0;
	public EM_SKILL_BEHAVIOR type;
	public MyAnimation roleanimation;
	/// <summary>
	/// Created in the constructor so ResetTime can configure it as soon as Init runs.
	/// </summary>
	public MYTIME duration;
    /// <summary>
    /// Receives the behavior type when EndCall runs; Init clears it to null.
    /// </summary>
    public MyDele.BehaviorEndCall fun_end;

    public RB_Base()
    {
        duration = new MYTIME();
    }
    //---RB_Base Init
    public virtual void Init( BaseAI baseAI, float time)
    {
        this.baseAI = baseAI;
        this.roleanimation = baseAI.myanimation;
        // Routes the unit's clip ends to this behavior's onAnimEnd. fun_end is cleared right
        // after, so an end callback has to be set after Init.
        roleanimation.Set_EndCall(onAnimEnd);
        fun_end = null;        
        ResetAll(time);
    }
    /// <summary>
    /// Rearms the timer with the new length and returns to phase 0, so Update runs its opening step
    /// again.
    /// </summary>
    public virtual void ResetAll(float time)
    {
        ResetTime(time);
        state = 0;
    }
    public virtual void ResetTime(float time){
    	// Set_Block takes the length passed to Init or ResetAll, and Start begins counting from
    	// this call.
    	duration.Set_Block(time);
        duration.Start();    
	}
    //--------
    //---RB_Base Update
    public virtual void Update()
    {
        // Phase 0 starts the timer once more, so the count runs from the first frame the component
        // updates rather than from the ResetTime call.
        switch (state)
        {
            case 0:
                duration.Start();
                state = 1;
                break;
            case 1:
                // CheckEnd(false) is polled every frame; only an End result moves on, and any
                // other result keeps waiting.
                MyTimeState myt_state = duration.CheckEnd(false);
                if (myt_state == MyTimeState.End)
                    state = 2;
                break;
            case 2:
                // The phase becomes 3 before EndCall, so a later frame on a still-enabled
                // component does nothing.
                state=3;
                EndCall();
                break;
        }
    }
    public virtual EM_SKILL_BEHAVIOR Get_RBType()
    {
        return type;
    }
    /// <summary>
    /// Empty hook; subclasses react here to clip ends reported by the MyAnimation registered in
    /// Init.
    /// </summary>
    public virtual void onAnimEnd(int index, string name_anim)
    {
    }
    /// <summary>
    /// Call this after Init, because Init resets fun_end to null.
    /// </summary>
    public virtual void Set_EndCall(MyDele.BehaviorEndCall fun)
    {
        fun_end = fun;
    }       
    public virtual void EndCall()
    {
		// Disabling the component stops Update before the owner is told which type finished.
		enabled = false;			
			
        if (fun_end != null)
            fun_end(type);        
    }
}
[Serializable]
#region 커짐 : public class RB_Huge : RB_Base
public class RB_Huge : RB_Base
{    
    public RB_Huge() : base()
    {

    }
    //--
    public override void Init(BaseAI baseAI, float time)
    {
        base.Init(baseAI, time);
        // type is set after base.Init, so during the ResetAll inside base.Init it still holds its
        // previous value.
        type = EM_SKILL_BEHAVIOR.huge;
    }
    public override void Update()
    {
        switch (state)
        {
            case 0:
                // Phase 0 doubles the scale when the timer is armed; phase 2 sets it to (1,1,1),
                // not to the scale held before.
                transform.localScale = new Vector3(2f, 2f, 2f);
                duration.Start();
                state = 1;
                break;
            case 1:
                MyTimeState myt_state = duration.CheckEnd(false);
                if (myt_state == MyTimeState.End)
                    state = 2;
                break;
            case 2:
                transform.localScale = new Vector3(1f, 1f, 1f);
                state = 3;
                EndCall();
                break;
        }
    }
}
#endregion
[Serializable]
#region 무적 : public class RB_Invincible : RB_Base
public class RB_Invincible : RB_Base
{
    public RB_Invincible() : base()
    {

    }
    //--
    public override void Init(BaseAI baseAI, float time)
    {
        base.Init(baseAI, time);
        type = EM_SKILL_BEHAVIOR.invincible;
    }
}
#endregion
[Serializable]
#region 쌩뚱맞음   : public class RB_Squash : RB_Base
public class RB_Squash : RB_Base
{
    public RB_Squash() : base()
    {

    }
    public override void Init(BaseAI baseAI, float time)
    {
        base.Init(baseAI, time);
        type = EM_SKILL_BEHAVIOR.squash;
    }
    public override void Update()
    {
        switch (state)
        {
            case 0:
                Vector3 squashed = transform.localScale;
                // Flattens only the height to 0.01 and keeps x and z; at the end y is set to 1
                // while x and z stay as they are.
                squashed.y = 0.01f;
                transform.localScale = squashed;
                duration.Start(); state = 1;break;
            case 1:
                MyTimeState myt_state = duration.CheckEnd(false);
                if (myt_state == MyTimeState.End)   state = 2; break;
            case 2:
                Vector3 restored = transform.localScale;
                restored.y = 1;
                transform.localScale = restored; 
                state = 3; 
                EndCall();break;
        }
    }
}
#endregion
[Serializable]
#region 빙결 : public class RB_Freeze : RB_Base
public class RB_Freeze : RB_Base
{
    public RB_Freeze()
        : base()
    {

    }
    //--
    public override void Init(BaseAI baseAI, float time)
    {
        base.Init(baseAI, time);
        type = EM_SKILL_BEHAVIOR.freeze;
    }
    public override void Update()
    {
        // No phase machine here: the timer armed by ResetTime is polled directly. Nothing on the
        // unit changes in this class, so only the type passed to the end callback marks the
        // freeze.
        MyTimeState myt_state = duration.CheckEnd(false);
        if (myt_state == MyTimeState.End)
            EndCall();            
    }
}
#endregion
[Serializable]
#region 마비 : public class RB_Palsy : RB_Base
public class RB_Palsy : RB_Base
{
    public RB_Palsy()
        : base()
    {

    }
    //--
    public override void Init(BaseAI baseAI, float time)
    {
        base.Init(baseAI, time);
        type = EM_SKILL_BEHAVIOR.palsy;
    }
    public override void Update()
    {
        // Same timer polling as RB_Freeze; the palsy is marked only by its type.
        MyTimeState myt_state = duration.CheckEnd(false);
        if (myt_state == MyTimeState.End)
            EndCall();
    }
}
#endregion
[Serializable]
#region 박제 : public class RB_Stone : RB_Base
public class RB_Stone : RB_Base
{
    public RB_Stone()
        : base()
    {

    }
    //--
    public override void Init(BaseAI baseAI, float time)
    {
        base.Init(baseAI, time);
        type = EM_SKILL_BEHAVIOR.stone;
        // Pausing after base.Init freezes whatever clip is playing when the behavior starts, until
        // Continue runs at the end.
        roleanimation.Pause();
    }
    public override void Update()
    {
        MyTimeState myt_state = duration.CheckEnd(false);
        if (myt_state == MyTimeState.End)
        {
            // Animation resumes before EndCall, so the unit is animated again when the owner
            // receives the end callback.
            roleanimation.Continue();
            EndCall();
        }
    }
}
#endregion
[Serializable]
#region 재빠름 : public class RB_Dash : RB_Base
public class RB_Dash : RB_Base
{
    /// <summary>
    /// Starts true so the ResetAll inside the first Init runs. Init then sets it false, so later
    /// ResetAll calls take effect only while the component is disabled, and a running dash is not
    /// restarted.
    /// </summary>
    public bool bFirst =true;
    public int start_count; //시작 Anim횟수세기
    /// <summary>
    /// The effect attached for the current dash phase; it is replaced when the loop starts and
    /// retired in EndCall.
    /// </summary>
    public EffectAI effectai;
    public RB_Dash()
        : base()
    {

    }
    //--
    public override void Init(BaseAI baseAI, float time)
    {
        base.Init(baseAI, time);
        type = EM_SKILL_BEHAVIOR.dash;
        bFirst = false;
    }
    public override void ResetAll(float time)
    {
        if (bFirst || enabled==false)
        {
            base.ResetAll(time);
            // This arms the timer, but the dash waits in phase 0 until dash_start finishes;
            // onAnimEnd then restarts the timer and moves to phase 1.
            roleanimation.Play("dash_start");
            start_count = 0;
            effectai = baseAI.CreateEffect(0,"023", false);            
        }
    }
    public override void Update()
    {
        switch (state)
        {
            case 0:
                // While the start clip plays, the unit keeps turning toward its target. Zeroing y
                // keeps the turn a pure yaw: a target 2 above and 2 ahead gives LookAt forward
                // (0,0.707,0.707), which becomes (0,0,1) after flattening and normalising.
                transform.LookAt(baseAI.myTarget.transform);
                Vector3 forward = transform.forward;
                forward.y = 0;
                transform.forward = forward;
                break;
            case 1:
                MyTimeState myt_state = duration.CheckEnd(false);
                // While the timer runs, the unit moves along its facing at speed_run per second;
                // with speed_run 6 and a 0.02 s frame that is 0.12 units.
                if (myt_state == MyTimeState.Run)
                {
                
                    transform.position = transform.position+transform.forward*baseAI.info_now.speed_run * Time.deltaTime;
                }
                else if (myt_state == MyTimeState.End)
                {
                    // On timeout the movement stops, dash_end plays and the loop effect is
                    // retired; EndCall waits until dash_end finishes.
                    state = 2;
                    roleanimation.Play("dash_end");
                    effectai.TimeToDie();
                }
                break;
            case 2:
                break;
        }
    }
    public override void onAnimEnd(int index, string name_anim)
    {
        // Clip ends keep arriving after EndCall has disabled the component, because the callback
        // stays registered; they are ignored then.
        if (!enabled)
            return;

        switch (name_anim)
        {
            case "dash_start":
                baseAI.myanimation.Play("dash_loop");
                // The dash duration is counted from the end of the start clip, not from ResetAll.
                duration.Start();            
                state = 1;           
                // The start effect is retired before the loop effect replaces it, so only one
                // effect stays referenced.
                if (effectai) effectai.TimeToDie();
                effectai =baseAI.CreateEffect(0,"077", true);
                break;
            case "dash_loop":		
                // Replays the loop clip each time it ends, until phase 1 switches to dash_end.
                baseAI.myanimation.Play("dash_loop");
                break;
            case "dash_end":
                baseAI.myanimation.Play("move");
                // Restores the move clip at the unit's current move speed before reporting the
                // end.
                baseAI.myanimation.Set_AnimationSpeed(0, "move", baseAI.info_now.speed_move, 1);
                EndCall();
                break;
        }
    }   
    public override void EndCall()
    {
        // Retires whichever effect is still referenced before the base EndCall disables the
        // component.
        if (effectai) effectai.TimeToDie();
        base.EndCall();
    }
}
#endregion
// RB_OrcDash follows RB_Dash step for step, differing only in its type and in the effect id used
// for the loop.
[Serializable]
#region 몬스터 재빠름 : public class RB_OrcDash : RB_Base
public class RB_OrcDash : RB_Base
{
    public bool bFirst = true;
    public int start_count; //시작 Anim횟수세기
    public EffectAI effectai;
    public RB_OrcDash()
        : base()
    {

    }
    //--
    public override void Init(BaseAI baseAI, float time)
    {
        base.Init(baseAI, time);
        type = EM_SKILL_BEHAVIOR.orcdash;
        bFirst = false;
    }
    public override void ResetAll(float time)
    {
        if (bFirst || enabled == false)
        {
            base.ResetAll(time);
            roleanimation.Play("dash_start");
            start_count = 0;
            effectai = baseAI.CreateEffect(0,"023", false);
        }
    }
    public override void Update()
    {
        switch (state)
        {
            case 0:
                transform.LookAt(baseAI.myTarget.transform);
                Vector3 forward = transform.forward;
                forward.y = 0;
                transform.forward = forward;
                break;
            case 1:
                MyTimeState myt_state = duration.CheckEnd(false);
                if (myt_state == MyTimeState.Run)
                    transform.position = transform.position+transform.forward*baseAI.info_now.speed_run * Time.deltaTime;
                else if (myt_state == MyTimeState.End) 
                {
                    state = 2;
                    roleanimation.Play("dash_end");
                    effectai.TimeToDie();
                }
                break;
            case 2:
                break;
        }
    }
    public override void onAnimEnd(int index, string name_anim)
    {
        if (!enabled)
            return;

        switch (name_anim)
        {
            case "dash_start":
                baseAI.myanimation.Play("dash_loop");
                duration.Start();
                state = 1;
                if (effectai) effectai.TimeToDie();
                effectai = baseAI.CreateEffect(0, "112", true);
                break;
            case "dash_loop":
                baseAI.myanimation.Play("dash_loop");
                break;
            case "dash_end":
                baseAI.myanimation.Play("move");
                baseAI.myanimation.Set_AnimationSpeed(0, "move", baseAI.info_now.speed_move, 1);
                EndCall();
                break;
        }
    }
    public override void EndCall()
    {
        if (effectai) effectai.TimeToDie();
        base.EndCall();
    }
}
#endregion
[Serializable]
#region 슬라임 : public class RB_SlimeJump : RB_Base
public class RB_SlimeJump : RB_Base
{
    /// <summary>
    /// Same start-only-once rule as RB_Dash.bFirst.
    /// </summary>
    public bool bFirst = true;
    public int start_count; //시작 Anim횟수세기
    //--
    public float total_movedis;
    /// <summary>
    /// Distance covered so far; compared with total_movedis to get the curve parameter.
    /// </summary>
    public float now_movedis;
    //--
    public Vector3[] cp;
    /// <summary>
    /// Progress per second, in the same units as total_movedis.
    /// </summary>
    public float speed;
    public RB_SlimeJump()
        : base()
    {
        // cp holds three control points: the start, a raised midpoint and the target.
        cp = new Vector3[3];
        speed = 8f;
    }
    //--
    public override void Init(BaseAI baseAI, float time)
    {
        base.Init(baseAI, time);
        type = EM_SKILL_BEHAVIOR.slimejump;
        bFirst = false;
    }
    public override void ResetAll(float time)
    {
        if (bFirst || enabled == false)
        {
            base.ResetAll(time);
            // The jump waits in phase 0, facing the target, while jump_start plays; flight begins
            // from onAnimEnd.
            roleanimation.Play("jump_start");
            start_count = 0;
        }
    }
    public override void Update()
    {
        switch (state)
        {
            case 0:
                // Facing uses the direction to the target with y removed, so the unit turns only
                // around the vertical axis.
                Vector3 dir = baseAI.myTarget.transform.position - transform.position;
                dir.y = 0;
                transform.forward = dir;
                break;
            case 1:
                // Progress clamps at total_movedis, so the last frame lands exactly at rate 1.
                // That frame plays jump_end and shakes the camera once, and state 2 then stops
                // further movement.
                now_movedis += speed * Time.deltaTime;
                if (now_movedis >= total_movedis)
                {
                    now_movedis = total_movedis;
                    state = 2;
                    roleanimation.Play("jump_end");
                    ManagerStage.self.CameraShock();
                }
                // rate is the fraction covered; with total 7.2 and now 3.6 it is 0.5, which is
                // passed with the control points to MyMath.PointOnCubic2.
                float rate = now_movedis / total_movedis;
				transform.position = MyMath.PointOnCubic2(cp, rate);
                break;
            case 2:
                break;
        }
    }
    public override void onAnimEnd(int index, string name_anim)
    {
        switch (name_anim)
        {
            case "jump_start":
                // The start clip plays four times before takeoff: the first three completions
                // replay it, and the fourth (start_count 4) begins the jump.
                if (++start_count > 3)
                {
                    duration.Start();
                    //
                    cp[0] = transform.position;
                    // The landing point is the target's position at takeoff; later target movement
                    // is not followed.
                    cp[2] = baseAI.myTarget.transform.position;
                    cp[1] = (cp[0] + cp[2]) / 2;
                    // The apex is the midpoint lifted 6 units, so a jump from (0,0,0) to (8,0,0)
                    // gives cp[1] = (4,6,0).
                    cp[1].y += 6;
                    //
                    total_movedis = (cp[0] - cp[1]).magnitude;
                    // total_movedis measures only start to apex, not the full arc: about 7.21
                    // (√52) for that example. At speed 8 the flight therefore takes about 0.9 s.
                    now_movedis = 0;
                    //
                    state = 1;
                }
                else 
					roleanimation.Play();
                break;
            case "jump_loop":
                break;
            case "jump_end":
                // The move clip restarts at the unit's move speed before the end is reported.
                baseAI.AnimationPlay(0, "move", baseAI.info_now.speed_move, true);
                EndCall();
                break;
        }
    }
    public override void EndCall()
    {
        // Landing snaps the height to 0, so the jump ends on the ground plane whatever the
        // target's height was.
        Vector3 position = transform.position;
        position.y = 0;
        transform.position = position;
        base.EndCall();
    }
}
#endregion
// RB_OrcJump flies the same arc as RB_SlimeJump but takes off after the first jump_start and plays
// jump_loop in the air. On landing it restores the clip recorded in apinfo_now.
[Serializable]
#region 몬스터 : public class RB_OrcJump : RB_Base
public class RB_OrcJump : RB_Base
{
    public bool bFirst = true;
    public int start_count; //시작 Anim횟수세기
    //--
    public float total_movedis;
    public float now_movedis;
    //--
    public Vector3[] cp;
    public float speed;
    public RB_OrcJump()
        : base()
    {
        cp = new Vector3[3];
        speed = 8f;
    }
    //--
    public override void Init(BaseAI baseAI, float time)
    {
        base.Init(baseAI, time);
        type = EM_SKILL_BEHAVIOR.orcjump;
        bFirst = false;
    }
    public override void ResetAll(float time)
    {
        if (bFirst || enabled == false)
        {
            base.ResetAll(time);
            roleanimation.Play("jump_start");
            start_count = 0;
        }
    }
    public override void Update()
    {
        switch (state)
        {
            case 0:
                Vector3 dir = baseAI.myTarget.transform.position - transform.position;
                dir.y = 0;
                transform.forward = dir;
                break;
            case 1:
                now_movedis += speed * Time.deltaTime;
                if (now_movedis >= total_movedis)
                {
                    now_movedis = total_movedis;
                    state = 2;
                    roleanimation.Play("jump_end");
                    ManagerStage.self.CameraShock();
                }
                float rate = now_movedis / total_movedis;
                transform.position = MyMath.PointOnCubic2(cp, rate);
                break;
            case 2:
                break;
        }
    }
    public override void onAnimEnd(int index, string name_anim)
    {
        switch (name_anim)
        {
            case "jump_start":
                duration.Start();
                //
                cp[0] = transform.position;
                cp[2] = baseAI.myTarget.transform.position;
                cp[1] = (cp[0] + cp[2]) / 2;
                cp[1].y += 6;
                //
                total_movedis = (cp[0] - cp[1]).magnitude;
                now_movedis = 0;
                //
                state = 1;
                roleanimation.Play("jump_loop");
                break;
            case "jump_loop":
                roleanimation.Play("jump_loop"); 
                break;
            case "jump_end":
                // apinfo_now supplies the clip name, speed and depend flag to replay, returning
                // the unit to what it was playing before.
                baseAI.AnimationPlay(0, baseAI.apinfo_now.name, baseAI.apinfo_now.speed, baseAI.apinfo_now.depend);
                EndCall();
                break;
        }
    }
    public override void EndCall()
    {
        Vector3 position = transform.position;
        position.y = 0;
        transform.position = position;
        base.EndCall();
    }
}
#endregion
[Serializable]
#region chicken : public class RB_Chicken : RB_Base
public class RB_Chicken : RB_Base
{
    /// <summary>
    /// The substitute model's animation, cached so later uses reactivate it instead of
    /// instantiating another copy.
    /// </summary>
    public MyAnimation tmp_myanimation;
    /// <summary>
    /// Prefab name under Prefab/role/common/ for the substitute model; Init sets it.
    /// </summary>
    public string become_name;
    public RB_Chicken()
        : base()
    {

    }
    public override void ResetTime(float time)
    {
        // Every timer reset also reruns the swap, so ResetAll both rearms the duration and shows
        // the substitute model.
        base.ResetTime(time);
        Init();
    }
    public virtual void Init()
    {
        // Hides the original model first; roleanimation holds org_myanimation here.
        roleanimation.gameObject.SetActiveRecursively(false);
        if (tmp_myanimation == null)
        {
            // The first swap instantiates the model as a child of this object and routes its clip
            // ends to onAnimEnd. baseAI.myanimation then points at it, so code that drives the
            // unit's animation drives the substitute.
            GameObject chicken = RoleCreate.Model("Prefab/role/common/", become_name, transform);
            baseAI.myanimation = (MyAnimation)chicken.GetComponent(typeof(MyAnimation));
            baseAI.myanimation.Set_EndCall(onAnimEnd);
            tmp_myanimation = baseAI.myanimation;
        }
        else
        {
            tmp_myanimation.gameObject.SetActiveRecursively(true);
            baseAI.myanimation = tmp_myanimation;
        }
        // This effect plays on each swap, and EndCall plays it again on the way back.
        baseAI.CreateEffect(0,"024", false);
    }
    public override void Init(BaseAI baseAI, float time)
    {
        // Unlike base Init, this does not register onAnimEnd on the original animation; only the
        // substitute model gets it.
        this.baseAI = baseAI;
        this.roleanimation = baseAI.org_myanimation;
        fun_end = null;
        become_name = "chicken";
        type = EM_SKILL_BEHAVIOR.modelchange;
        // ResetAll reaches ResetTime and, through it, the model swap.
        ResetAll(time);
    }
    public override void EndCall()
    {
        baseAI.CreateEffect(0,"024", false);
        // Reverts to the original model and animation and hides the substitute, which stays cached
        // in tmp_myanimation for the next use.
        baseAI.org_myanimation.gameObject.SetActiveRecursively(true);
        baseAI.myanimation = baseAI.org_myanimation;
        tmp_myanimation.gameObject.SetActiveRecursively(false);
        base.EndCall();
    }
    public override void onAnimEnd(int index, string name_anim)	{
        if (!enabled)
            return;
		
        // The substitute's wait and move clips are replayed when they end, so they loop for the
        // whole effect.
        switch (name_anim) {
		case "wait":
		case "move":	
			baseAI.myanimation.Play(name_anim);
			break;
		}
	}  
    public override void Update()
    {
        MyTimeState myt_state = duration.CheckEnd(false);
        if (myt_state == MyTimeState.End)
            EndCall();
    }
}
#endregion
// RB_Pig reuses RB_Chicken's swap, revert and looping, but with the pig prefab.
[Serializable]
#region pig : public class RB_Pig : RB_Chicken
public class RB_Pig : RB_Chicken
{
    public RB_Pig()
        : base()
    {

    }
    //--
    public override void Init(BaseAI baseAI, float time)
    {
        // Repeats RB_Chicken.Init rather than calling it, so no "chicken" name is set before
        // ResetAll performs the swap.
        this.baseAI = baseAI;
        this.roleanimation = baseAI.org_myanimation;
        fun_end = null;
        become_name = "pig";
        type = EM_SKILL_BEHAVIOR.modelchange;
        ResetAll(time);
    }
    //--
    public override void Update()
    {
        MyTimeState myt_state = duration.CheckEnd(false);
        if (myt_state == MyTimeState.End)
            EndCall();
    }
}
#endregion	
// RB_ModelChange performs the same swap as RB_Chicken, but the caller has to set become_name
// before Init.
[Serializable]
#region modelschange : public class RB_ModelChange : RB_Base
public class RB_ModelChange : RB_Base
{
    public MyAnimation tmp_myanimation;
    public string become_name;
    public RB_ModelChange() : base()
    {

    }
    public override void ResetTime(float time)
    {		
        base.ResetTime(time);
        Init();
    }
    public virtual void Init()
    {		
        roleanimation.gameObject.SetActiveRecursively(false);
        if (tmp_myanimation == null)
        {
            GameObject model = RoleCreate.Model("Prefab/role/common/", become_name, transform);
            baseAI.myanimation = (MyAnimation)model.GetComponent(typeof(MyAnimation));
            baseAI.myanimation.Set_EndCall(onAnimEnd);
            tmp_myanimation = baseAI.myanimation;
        }
        else
        {
            tmp_myanimation.gameObject.SetActiveRecursively(true);
            baseAI.myanimation = tmp_myanimation;
        }
        baseAI.CreateEffect(0,"024", false);
    }
    public override void Init(BaseAI baseAI, float time)
    {
        this.baseAI = baseAI;
        this.roleanimation = baseAI.org_myanimation;
        fun_end = null;
        ResetAll(time);
        // become_name serves as both prefab name and behavior type, so it has to parse as an
        // integer, or int.Parse throws FormatException. For example, "12" loads
        // Prefab/role/common/12 and sets type to enum value 12, and the swap in ResetAll happens
        // before type is assigned.
        type = (EM_SKILL_BEHAVIOR)int.Parse(become_name);
    }
    public override void EndCall()
    {
        baseAI.CreateEffect(0,"024", false);
        baseAI.org_myanimation.gameObject.SetActiveRecursively(true);
        baseAI.myanimation = baseAI.org_myanimation;
        tmp_myanimation.gameObject.SetActiveRecursively(false);
        base.EndCall();
    }
    public override void onAnimEnd(int index, string name_anim)
    {
        if (!enabled)
            return;

        switch (name_anim)
        {
            case "wait":
            case "move":
                baseAI.myanimation.Play(name_anim);
                break;
  
        }
    }
    public override void Update()
    {
        MyTimeState myt_state = duration.CheckEnd(false);
        if (myt_state == MyTimeState.End)
            EndCall();
    }
}
#endregion
[Serializable]
#region 혼란 : public class RB_Reversedir : RB_Base
public class RB_Reversedir : RB_Base
{
    public RB_Reversedir() : base()
    {

    }
    //--
    public override void Init(BaseAI baseAI, float time)
    {
        base.Init(baseAI, time);
        type = EM_SKILL_BEHAVIOR.reversedir;
    }
    /// <summary>
    /// Besides rearming the timer, makes sure the move clip built by
    /// GetAnimationCombineName("move") is playing, without restarting it if it already is.
    /// </summary>
    public override void ResetTime(float time)
    {
        base.ResetTime(time);
        string combine_name = baseAI.GetAnimationCombineName("move");
        if (!baseAI.myanimation.IsPlaying(combine_name))
            baseAI.AnimationPlay(0, combine_name, baseAI.info_now.speed_move, false);
    }
    public virtual void Set_Dir(Vector3 dir)
    {
		// LookAt takes a world position, so dir is faced as a point.
		transform.LookAt(dir);
    }
    public override void Update()
    {
        MyTimeState myt_state = duration.CheckEnd(false);
        // While the timer runs, the unit walks along its facing at speed_move per second.
        if (myt_state == MyTimeState.Run)
            transform.position = transform.position+transform.forward*baseAI.info_now.speed_move * Time.deltaTime;
        else if (myt_state == MyTimeState.End)
            EndCall();
    }
    public override void onAnimEnd(int index, string clip_name)
    {
        if (!enabled)
            return;
        // Any clip whose name contains "move" is restarted at move speed, which keeps the walk
        // looping.
        if (clip_name.Contains("move"))
            baseAI.AnimationPlay(0, clip_name, baseAI.info_now.speed_move, false);
    }
}
#endregion
[Serializable]
#region 회오리 : public class RB_Tornado : RB_Base
public class RB_Tornado : RB_Base
{
    public RotateObj rotateobj;
    public RB_Tornado()
        : base()
    {

    }
    //--
    public override void Init(BaseAI baseAI, float time)
    {
        base.Init(baseAI, time);
        // Drops the unit to height 0 before it starts spinning.
        Vector3 position = transform.position;
        position.y = 0;
        transform.position = position;
        type = EM_SKILL_BEHAVIOR.tornado;
    }
    public override void ResetTime(float time)
    {
        base.ResetTime(time);
        if (rotateobj == null)
        {
            // RotateObj is added only on first use; later resets re-enable the same component,
            // which keeps the RotateTime 0.03 and RotateY 10 set here.
            rotateobj = (RotateObj)gameObject.AddComponent(typeof(RotateObj));
            rotateobj.RotateTime = 0.03f;
            rotateobj.RotateY = 10;
        }
        else
            rotateobj.enabled = true;
        //
        string combine_name = baseAI.GetAnimationCombineName("move");
        if (!baseAI.myanimation.IsPlaying(combine_name))
            baseAI.AnimationPlay(0, combine_name, baseAI.info_now.speed_move, false);
    }
    public override void EndCall()
    {
        // Spinning stops by disabling RotateObj, which stays on the object for the next use.
        rotateobj.enabled = false;
        base.EndCall();
    }
    public override void Update()
    {
        MyTimeState myt_state = duration.CheckEnd(false);
        if (myt_state == MyTimeState.End)
            EndCall();
    }
    public override void onAnimEnd(int index, string clip_name)
    {
        if (!enabled)
            return;
        if (clip_name.Contains("move"))
            baseAI.AnimationPlay(0, clip_name, baseAI.info_now.speed_move, false);
    }
}
#endregion
[Serializable]
#region 에일리어스
public class RB_AssignAnimation : RB_Base
{
    public bool bFirst = true;
    /// <summary>
    /// Index into names: it picks the base clip name and offsets type from assignAnimation, so 1
    /// gives "atk01" and assignAnimation + 1.
    /// </summary>
    public int name_idx;
    [NonSerialized]
    static string[] names = { "hurt", "atk01" };
    /// <summary>
    /// Clip names are resolved in each ResetTime; an empty string means that phase is absent.
    /// </summary>
    string name_start = "", name_loop = "", name_end = "", name_begin = "";
    public override void Init(BaseAI baseAI, float time)
    {
        base.Init(baseAI, time);
        type = (EM_SKILL_BEHAVIOR)((int)EM_SKILL_BEHAVIOR.assignAnimation + name_idx);
        bFirst = false;
    }
    //
    public override void ResetTime(float time)
    {
        // bEndType stays true when there is no start_ clip; the plain clip then plays and the
        // timer starts at once.
        bool bEndType = true;
        name_begin = names[name_idx];
        name_start = "start_" + names[name_idx];
        // With a start_ clip, the loop_ and end_ clips are optional and blanked when missing, and
        // the timer is started only when the start clip ends.
        if (roleanimation.AnimationCheck(0, name_start, "RB_AssignAnimation - Init name_start"))
        {
            name_loop = "loop_" + names[name_idx];
            if (!roleanimation.AnimationCheck(0, name_loop, "RB_AssignAnimation - Init name_loop"))
                name_loop = "";
            name_end = "end_" + names[name_idx];
            if (!roleanimation.AnimationCheck(0, name_end, "RB_AssignAnimation - Init name_loop"))
                name_end = "";
            name_begin = name_start;
            bEndType = false;
        }
        else
            name_start = "";

        roleanimation.Play(name_begin);
        // This replaces base ResetTime: Set_Block is applied directly, and Start is deferred while
        // a start clip exists.
        duration.Set_Block(time);
        if (bEndType)
            duration.Start();
    }
    //
    public override void Update()
    {
        // A zero or negative block means no duration, so the behavior ends with its animation
        // rather than the timer.
        if (duration.block <= 0)
            return;
        if (duration.CheckEnd(false) == MyTimeState.End)
        {
            // On timeout an end_ clip plays first and its completion calls EndCall; without one
            // the behavior ends at once.
            if (name_end.Length > 0)
                roleanimation.Play(name_end);
            else
                EndCall();
        }
    }
    //
    public override void onAnimEnd(int index, string name_anim)
    {
        // The start clip has finished: switch to the loop and start counting the duration from
        // here.
        if (name_anim == name_start)
        {
            roleanimation.Play(name_loop);
            duration.Start();
        }
        else if (name_anim == name_loop)
            roleanimation.Play(name_loop);
        else if (name_anim == name_end)
            EndCall();
        else
        {
            // Covers any other clip, such as the plain clip when no start_ exists. With no
            // duration it ends the behavior; otherwise it replays, so "atk01" with time 2 repeats
            // for 2 s until Update calls EndCall.
            if (duration.block <= 0)
                EndCall();
            else
                roleanimation.Play(name_anim);
        }
    }
}
#endregion
#endregion
