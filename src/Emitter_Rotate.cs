/*
 * Fires one bullet per Create and turns the yaw by array_angle after each shot, so repeated calls
 * sweep around the shooting bullet.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Emitter_Rotate : Emitter_Base, IEmitter
{
  public float angle_y;
  public Emitter_Rotate() : base()
  {
  }
  public override void Init(EMITTERINFO info, MyEmitter emitter, cBulletNeed bulletneed, Transform shoot_role, Transform shoot_bullet)
  {
    base.Init(info, emitter, bulletneed, shoot_role, shoot_bullet);
    angle_y = shoot_bullet.eulerAngles.y;
    // array_type 1 starts one step ahead of the shooter's yaw.
    if (info.array_type == 1)
    {
      angle_y += info.array_angle;
    }
  }
  public virtual void Create()
  {
    checked
    {
      int id_bullet = info.id_create[Mathf.Min(bulletneed.lv, info.id_create.Length - 1)];
      BulletAI bulletAI = ManagerBullet.Create(id_bullet, shoot_bullet.position, angle_y, bulletneed, shoot_role, emitter);
      list_create.Add(bulletAI.gameObject);
      angle_y += info.array_angle;
    }
  }
  public virtual void SonBulletCollide(Transform sonbullet, Transform collidetarget)
  {
  }
  public virtual void FatherBulletCollide(Transform collidetarget)
  {
  }
  public virtual void Update()
  {
  }
}
