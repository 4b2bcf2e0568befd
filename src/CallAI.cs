/*
 * Drives a summoned companion that rises out of the ground, chases the nearest enemy for a fixed
 * time, then sinks away and destroys itself. Init loads the data, model, sound and UI, and it must
 * run before Unity's Start, because Start reads info and baseAI to spawn the optional bullet,
 * start the timers and place the body at y = -5. Update then steps through four states: 0 rising,
 * 1 tracing, 2 a one-frame teardown, 3 sinking. onAnimationEnd can also move the state to 1, and
 * ResetTime extends a running summon.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CallAI : MonoBehaviour
{
  public CALLINFO info;
  public MYTIME mytime_continue;
  /// <summary>
  /// Vertical speed in units per second for both rising and sinking. At the default of 5, the trip
  /// between y = -5 and y = 0 takes one second.
  /// </summary>
  public float up_down_speed;
  private BaseAI baseAI;
  /// <summary>
  /// 0 rising, 1 tracing, 2 teardown, 3 sinking, as handled in Update.
  /// </summary>
  private int state;
  private MyAudio myaudio;
  private MYTIME mytime_sound;
  private MYTIME mytime_check_delay;
  private BulletAI mybullet;
  private GM2GUITouchAI sprite_time;
  public CallAI() : base()
  {
    mytime_continue = new MYTIME();
    up_down_speed = 5;
    mytime_sound = new MYTIME();
    mytime_check_delay = new MYTIME();
  }
  public virtual CallAI Init(int id)
  {
    info = CALLINFO.GetData(id);
    baseAI = (BaseAI) gameObject.GetComponent(typeof(BaseAI));
    baseAI.Init(id, 0);
    CallAI result;
    // When the model cannot be created, Init returns null and skips the animation, audio and UI
    // setup, so callers must check the result.
    if (RoleCreate.Model("Prefab/role/call/", id.ToString(), transform) == null)
    {
      result = null;
    }
    else
    {
      baseAI.AnimationInit();
      baseAI.AreaInit();
      baseAI.myanimation.Set_EndCall(0, this.onAnimationEnd);
      // Scales relative to the current scale, so a size of 2 on a unit-scale prefab gives a scale
      // of 2.
      this.transform.localScale = this.transform.localScale * baseAI.info_now.size;
      myaudio = SoundManager.CreateOnceAudio(SoundPlay.Self.Get_Sound(info.sound_name), SoundManager.vol_sound, "CallSound#" + id);
      myaudio.bOnceForDel = false;
      sprite_time = ManagerStage.self.mgrinfo_ui.list_sprite[52];
      sprite_time.SetVisible(true);
      Utility.ResetGM2SpriteWidth(sprite_time, sprite_time.GetOrgRect(), 1);
      // Player invincibility lasts as long as the summon's duration, the same call_continue value
      // that Start gives mytime_continue.
      PlayerAI.self.Set_InvincibleTime(info.call_continue);
      ManagerStage.self.mgrinfo_ui.list_sprite[51].SetVisible(true);
      result = this;
    }
    return result;
  }
  public virtual void Start()
  {
    if (info.id_bullet > 0)
    {
      mybullet = ManagerBullet.Create(info.id_bullet, this.transform.position, baseAI.Get_BulletNeed(), this.transform, null, null);
    }
    mytime_check_delay.Set_Block(0.50f);
    mytime_check_delay.Start();
    mytime_continue.Set_Block(info.call_continue);
    mytime_continue.Start();
    mytime_sound.Set_Block(2);
    mytime_sound.Start();
    baseAI.CreateEffect(0, "020", false);
    Vector3 position = this.transform.position;
    // Starts below ground so that state 0 can raise it to y = 0.
    position.y = -5;
    this.transform.position = position;
    baseAI.myanimation.Stop(0);
    state = 0;
    SoundPlay.Self.PlayMusic(1);
  }
  public virtual void Update()
  {
    switch (state)
    {
      case 0:
      {
        float new_y = this.transform.position.y + up_down_speed * Time.deltaTime;
        Vector3 position = this.transform.position;
        position.y = new_y;
        this.transform.position = position;
        // Once the rise reaches or passes y = 0, it snaps to exactly 0 before tracing begins.
        if (!(this.transform.position.y < 0))
        {
          Vector3 landed = this.transform.position;
          landed.y = 0;
          this.transform.position = landed;
          state = 1;
          baseAI.myanimation.Play("move");
        }
        break;
      }
      case 1:
      {
        Trace();
        if (mytime_continue.CheckEnd(false) == MyTimeState.End)
        {
          state = 2;
        }
        // The loop sound is replayed whenever the 2-second sound timer reports End.
        if (mytime_sound.CheckEnd(true) == MyTimeState.End)
        {
          myaudio.Play();
        }
        ManagerStage.self.CheckCD(sprite_time, mytime_continue, mytime_check_delay, 0, false);
        break;
      }
      case 2:
      {
        // Runs for a single frame: removes the bullet, plays the exit effect, restores music 0,
        // notifies the player and resets the manager's count, then hands off to sinking.
        if (mybullet)
        {
          mybullet.DeleteObj();
        }
        baseAI.CreateEffect(0, "041", false);
        baseAI.myanimation.Stop(0);
        myaudio.Delete();
        SoundPlay.Self.MusicSmoothEnd();
        SoundPlay.Self.PlayMusic(0);
        PlayerAI.self.onSummonEnd();
        ManagerCall.self.count = 0;
        state = 3;
        break;
      }
      case 3:
      {
        float new_y = this.transform.position.y - up_down_speed * Time.deltaTime;
        Vector3 position = this.transform.position;
        position.y = new_y;
        this.transform.position = position;
        // When y reaches -5, the UI sprites shown in Init are hidden and the object is destroyed.
        if (!(this.transform.position.y > -5))
        {
          ManagerStage.self.mgrinfo_ui.list_sprite[51].SetVisible(false);
          sprite_time.SetVisible(false);
          UnityEngine.Object.Destroy(this.gameObject);
        }
        break;
      }
    }
  }
  public virtual void Trace()
  {
    // A target is looked up only when there is none, and the search is centred on the player
    // rather than on the summon.
    if (baseAI.myTarget == null && PlayerAI.self)
    {
      baseAI.myTarget = EnemyAI.FindClosest(PlayerAI.self.transform.position, 100);
    }
    if (baseAI.myTarget == null)
    {
      if (!baseAI.myanimation.IsPlaying("wait"))
      {
        baseAI.myanimation.Play("wait");
      }
    }
    else
    {
      Vector3 to_target = baseAI.myTarget.transform.position - this.transform.position;
      to_target.y = 0;
      float trace_rate = info.trace_rate;
      // Blends the current heading with the unnormalized offset to the target. With trace_rate
      // 0.2, the direction is 0.8 of forward plus 0.2 of the offset, so a far target pulls harder
      // than a near one. The step length does not depend on this, because dir is normalized below.
      Vector3 dir = (this.transform.forward * (1 - trace_rate) + to_target * trace_rate);
      Vector3 look_pos = this.transform.position + dir;
      this.transform.LookAt(look_pos);
      float speed_move = baseAI.info_now.speed_move;
      this.transform.position = this.transform.position + dir.normalized * speed_move * Time.deltaTime;
      if (!baseAI.myanimation.IsPlaying("move"))
      {
        baseAI.myanimation.Play("move");
      }
    }
  }
  /// <summary>
  /// Extends a running summon: restarts the duration timer, refreshes the UI cooldown, restarts the
  /// bullet's lifetime timer and renews invincibility.
  /// </summary>
  public virtual void ResetTime()
  {
    mytime_continue.Start();
    ManagerStage.self.CheckCD(sprite_time, mytime_continue, mytime_check_delay, 0, true);
    if (mybullet)
    {
      mybullet.mytime_exist.Start();
    }
    PlayerAI.self.Set_InvincibleTime(info.call_continue);
  }
  public virtual void onAnimationEnd(int index, string clip_name)
  {
    // Ending the debut clip also enters tracing. Any other clip that ends is played again on its
    // own layer, so clips loop.
    if (clip_name == "debut")
    {
      state = 1;
      baseAI.myanimation.Play(0, "move");
    }
    else
    {
      baseAI.myanimation.Play(index, clip_name);
    }
  }
  public virtual void Main()
  {
  }
}
