/*
 * Runs a summoned minion's life: Init loads its data row, sets its lifetime timer and spawns its
 * model, then Start plays "debut" (or "move" if no debut clip exists). Update walks it forward
 * while "move" plays until the timer ends, then plays "die" or calls Die directly. Animation-end
 * callbacks chain debut to move and die to Die, which spawns the death effect and destroys the
 * object. Init must run before Start, since Start uses the timer and animation set up there.
 */
using UnityEngine;

public class LittleCallAI : MonoBehaviour
{
    public LITTLECALLINFO info;
    public MYTIME mytime_continue = new MYTIME();
    public MyAnimation	myanimation;

    public LittleCallSound _littlecallsound;

    /// <summary>
    /// Returns null if the model prefab for this id cannot be created, so callers must check the
    /// result before using the minion.
    /// </summary>
    public virtual LittleCallAI Init(int id){
        info = LITTLECALLINFO.GetData(id);
        mytime_continue.Set_Block(info.time_continue);

        GameObject model = RoleCreate.Model("Prefab/role/call/", ""+id, transform);
        if(model==null){ return null; }

        myanimation = (MyAnimation)GetComponentInChildren(typeof(MyAnimation));
        // Registers the callback through which clip completions drive the debut, move and die
        // state changes.
        if(myanimation){ myanimation.Set_EndCall(onAnimationEnd); }
        
        _littlecallsound = (LittleCallSound)GetComponentInChildren(typeof(LittleCallSound));

        return this;
    }

    public virtual void Start(){
        mytime_continue.Start();
        // A random yaw gives each minion a random walking direction, since Update moves it along
        // transform.forward.
        transform.eulerAngles = new Vector3(0, Random.Range(0, 360), 0);

        if(myanimation){
            if(myanimation.AnimationCheck(0, "debut", "littleCallAI Start")){
                myanimation.Play("debut");
            }else{
                myanimation.Play("move");
            }
        }
    }

    public virtual void Update(){
        if(mytime_continue.CheckEnd(false) == MyTimeState.End){
            
            if(myanimation && myanimation.AnimationCheck(0, "die", "littleCallAI continue end")){
                myanimation.Play("die");
            }else{
                Die();
            }

        }else if(myanimation != null && myanimation.IsPlaying("move")){
            // Movement happens only while "move" plays, so the minion stays still during debut and
            // die; deltaTime keeps the speed independent of frame rate.
            transform.position += transform.forward * info.speed * Time.deltaTime;
        }
    }

    public virtual void onAnimationEnd(int index, string clip_name){
        switch(clip_name)
        {
            case "debut":
                if(myanimation.AnimationCheck(0, "move", "littleCallAI debut end")){
                    myanimation.Play("move");
                }

                if(_littlecallsound && _littlecallsound.debut_sound){
                    SoundManager.CreateOnceAudio(_littlecallsound.debut_sound, SoundManager.vol_sound, "LittleCallDebutSound");
                }
            break;

            case "die":
                Die();
            break;

            default:
                // Any other clip that finishes is played again, which makes it loop.
                myanimation.Play(clip_name);
            break;
        }

    }

    public virtual void CreateEffect(int effect_id){
        EFFECTINFO effectinfo = EFFECTINFO.GetData(effect_id);
        if(effectinfo != null){
            // Effect prefabs are looked up by the id padded to three digits, e.g. id 7 becomes
            // "007".
            EffectAI effect = ManagerEffect.Self.Create(effect_id.ToString("000"));
            effect.Init(effectinfo.id, null, transform, false, false, effectinfo.rotate);
        }
        
    }

    // 死亡效果 //
    public virtual void Die(){
        CreateEffect(info.effect);
        Destroy(gameObject);
    }

    public virtual void Main()
    {        
    }
}
