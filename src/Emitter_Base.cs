/*
 * Shared base for emitters. It stores the data row and the transforms that bullets come from,
 * decides from the first creation id what kind of thing the emitter spawns, and keeps the spawned
 * objects so that Release can end them. Subclasses call Init first and add what they spawn to
 * list_create.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Boo.Lang.Runtime;

[System.Serializable]
public class Emitter_Base
{
  public int type_create;
  public MyEmitter emitter;
  public Transform shoot_bullet;
  public Transform shoot_role;
  public cBulletNeed bulletneed;
  public EMITTERINFO info;
  public List<GameObject> list_create;
  public Emitter_Base() : base()
  {
    list_create = new List<GameObject>();
  }
  public virtual void Init(EMITTERINFO info, MyEmitter emitter, cBulletNeed bulletneed, Transform shoot_role, Transform shoot_bullet)
  {
    this.info = info;
    this.emitter = emitter;
    this.shoot_bullet = shoot_bullet;
    this.shoot_role = shoot_role;
    this.bulletneed = bulletneed;
    // Id ranges pick the kind: 2000000–2999999 bullet, 6000000–6999999 role, 1000–9999 item,
    // 100–499 little enemy, 0 none. Any other id leaves type_create unchanged.
    if (info.id_create[0] >= 2000000 && info.id_create[0] < 3000000)
    {
      type_create = (int)EM_EMITTERCREATETYPE.bullet;
    }
    else if (info.id_create[0] >= 6000000 && info.id_create[0] < 7000000)
    {
      type_create = (int)EM_EMITTERCREATETYPE.role;
    }
    else if (info.id_create[0] >= 1000 && info.id_create[0] < 10000)
    {
      type_create = (int)EM_EMITTERCREATETYPE.item;
    }
    else if (info.id_create[0] >= 100 && info.id_create[0] < 500)
    {
      type_create = (int)EM_EMITTERCREATETYPE.littleenemy;
    }
    else if (info.id_create[0] == 0)
    {
      type_create = (int)EM_EMITTERCREATETYPE.none;
    }
    // The notice sound is queued only while a player exists. notice_type 1 uses HeapSound slot 0,
    // and notice_type 2 uses slot 2.
    if (PlayerAI.self)
    {
      if (info.notice_type == 0)
      {
        return;
      }
      if (info.notice_type == 1)
      {
        PlayerAI.self.HeapSound(0, info.notice_value);
      }
      else if (info.notice_type == 2)
      {
        PlayerAI.self.HeapSound(2, info.notice_value);
      }
    }
  }
  public virtual void Release()
  {
    // Destroyed entries are skipped, and only bullets are told to die; other spawned kinds are
    // left alone.
    for (int i = 0; i < list_create.Count; i = checked(i + 1))
    {
      if (list_create[i])
      {
        switch (type_create)
        {
          case (int)EM_EMITTERCREATETYPE.bullet:
          {
            BulletAI bulletAI = ((BulletAI) list_create[i].GetComponent(typeof(BulletAI)));
            if (bulletAI)
            {
              bulletAI.GoDie();
            }
            break;
          }
        }
      }
    }
  }
}
