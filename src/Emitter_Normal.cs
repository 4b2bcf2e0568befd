/*
 * Fires a whole volley per Create. For bullets, array_type chooses between a row across the
 * shooting bullet and a fan of angles; for role and little-enemy kinds, info.count of them spawn
 * at the shooting point. Bullet counts grow with level, but role and little-enemy counts do not.
 */
using System;
using UnityEngine;

using Boo.Lang.Runtime;

[System.Serializable]
public class Emitter_Normal : Emitter_Base, IEmitter
{
  public Emitter_Normal() : base()
  {
  }
  public virtual void SideBySide()
  {
    Vector3 startPos = default(Vector3);
    int bulletCount = (info.count + (bulletneed.lv * info.lvup_count));
    if (bulletCount % 2 == 0)
    {
      // Centres the row by starting at the rightmost slot and stepping left by array_blank. With 4
      // bullets and spacing 1, the start is 0.5 + 1 = 1.5 to the right, giving offsets 1.5, 0.5,
      // -0.5 and -1.5. With 3 bullets the start is 1, giving 1, 0 and -1.
      startPos = (shoot_bullet.position + (shoot_bullet.right * (info.array_blank / 2) + shoot_bullet.right * info.array_blank * checked(bulletCount / 2 - 1)));
    }
    else
    {
      startPos = (shoot_bullet.position + shoot_bullet.right * info.array_blank * checked((bulletCount - 1) / 2));
    }
    int id_bullet = info.id_create[Mathf.Min(bulletneed.lv, checked(info.id_create.Length - 1))];
    checked
    {
      for (int i = 0; i < bulletCount; i++)
      {
        // Each bullet gets shoot_bullet as its father bullet, so rotate type 4 bullets face its
        // forward.
        BulletAI bulletAI = ManagerBullet.Create(id_bullet, startPos - shoot_bullet.right * info.array_blank * i, bulletneed, shoot_role, shoot_bullet, emitter);
        list_create.Add(bulletAI.gameObject);
      }
    }
  }
  public virtual void Sector()
  {
    float startAngle = default(float);
    int bulletCount = (info.count + (bulletneed.lv * info.lvup_count));
    if (bulletCount % 2 == 0)
    {
      // Same centring in yaw: 3 bullets 15 degrees apart, from a yaw of 90, fly at 105, 90 and 75.
      startAngle = (shoot_bullet.eulerAngles.y + info.array_angle / 2 + info.array_angle * checked(bulletCount / 2 - 1));
    }
    else
    {
      startAngle = (shoot_bullet.eulerAngles.y + info.array_angle * checked((bulletCount - 1) / 2));
    }
    int id_bullet = info.id_create[Mathf.Min(bulletneed.lv, checked(info.id_create.Length - 1))];
    checked
    {
      for (int i = 0; i < bulletCount; i++)
      {
        BulletAI bulletAI = ManagerBullet.Create(id_bullet, shoot_bullet.position, startAngle - info.array_angle * i, bulletneed, shoot_role, emitter);
        list_create.Add(bulletAI.gameObject);
      }
    }
  }
  public virtual void Create()
  {
    switch (type_create)
    {
      case (int)EM_EMITTERCREATETYPE.bullet:
      {
        switch (info.array_type)
        {
          case (int)EMITTERARRAYTYPE.sidebyside:
          {
            SideBySide();
            break;
          }
          case (int)EMITTERARRAYTYPE.sector:
          {
            Sector();
            break;
          }
        }
        break;
      }
      case (int)EM_EMITTERCREATETYPE.role:
      {
        checked
        {
          for (int i = 0; i < info.count; i++)
          {
            // Here array_type is passed to the wave manager instead of choosing a layout.
            ManagerEnemyWave.self.SetEnemyCreateInfo(info.id_create[0], info.array_type, shoot_bullet.position, null, -1);
          }
        }
        break;
      }
      case (int)EM_EMITTERCREATETYPE.item:
      {
        return;
      }
      case (int)EM_EMITTERCREATETYPE.littleenemy:
      {
        checked
        {
          for (int i = 0; i < info.count; i++)
          {
            RoleCreate.LittleCall(info.id_create[0], shoot_bullet.position);
          }
        }
        break;
      }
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
