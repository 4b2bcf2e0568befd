/*
 * Wraps one emitter row. Init picks the emitter class from the data type and sets an optional
 * interval timer. Update fires Create on that timer, or on every call when there is no timer.
 * Collision and release calls pass through to the chosen emitter.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MyEmitter
{
  public MYTIME mytime_blank;
  public IEmitter iemitter;
  public Emitter_Base base_emitter;
  public MyEmitter() : base()
  {
  }
  public virtual void Init(int id, cBulletNeed bulletneed, Transform shoot_role, Transform shoot_bullet)
  {
    EMITTERINFO data = EMITTERINFO.GetData(id);
    // A negative blanktime means no timer, so Update creates on every call. The interval scales
    // per level: 1.0 with lvup_blanktime 0.9 at level 2 gives 0.81.
    if (data.blanktime >= 0)
    {
      mytime_blank = new MYTIME();
      mytime_blank.Set_Block(data.blanktime * Mathf.Pow(data.lvup_blanktime, bulletneed.lv));
    }
    switch (data.type)
    {
      case (int)EMITTERTYPE.normal:
      {
        base_emitter = new Emitter_Normal();
        break;
      }
      case (int)EMITTERTYPE.lightning:
      {
        base_emitter = new Emitter_Lightning();
        break;
      }
      case (int)EMITTERTYPE.connect:
      {
        base_emitter = new Emitter_Connect();
        break;
      }
      case (int)EMITTERTYPE.spread:
      {
        base_emitter = new Emitter_Spread();
        break;
      }
      case (int)EMITTERTYPE.rotate:
      {
        base_emitter = new Emitter_Rotate();
        break;
      }
      case (int)EMITTERTYPE.spray:
      {
        base_emitter = new Emitter_Spray();
        break;
      }
    }
    base_emitter.Init(data, this, bulletneed, shoot_role, shoot_bullet);
    iemitter = ((IEmitter) base_emitter);
  }
  public virtual void Update()
  {
    if (mytime_blank != null)
    {
      MyTimeState myTimeState = mytime_blank.CheckEnd(true);
      // The first Update starts the timer and fires at once; later fires happen each time the
      // timer reports End.
      if (myTimeState == MyTimeState.NoStart)
      {
        mytime_blank.Start();
        iemitter.Create();
      }
      else if (myTimeState == MyTimeState.End)
      {
        iemitter.Create();
      }
    }
    else
    {
      iemitter.Create();
    }
  }
  public virtual void FatherBulletCollide(Transform collidetarget)
  {
    if (iemitter != null)
    {
      iemitter.FatherBulletCollide(collidetarget);
    }
  }
  public virtual void SonBulletCollide(Transform sonbullet, Transform collidetarget)
  {
    if (iemitter != null)
    {
      iemitter.SonBulletCollide(sonbullet, collidetarget);
    }
  }
  public virtual void Release()
  {
    base_emitter.Release();
  }
}
