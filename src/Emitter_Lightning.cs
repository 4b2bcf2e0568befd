/*
 * Gathers hit targets and then strikes them. FatherBulletCollide records each transform the parent
 * bullet hits. Create spawns one bullet at each recorded position, nearest to the shooting bullet
 * first, up to count, and then clears the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Emitter_Lightning : Emitter_Base, IEmitter
{
  public List<Transform> list_collide;
  public int count;
  public Emitter_Lightning() : base()
  {
    list_collide = new List<Transform>();
  }
  public override void Init(EMITTERINFO info, MyEmitter emitter, cBulletNeed bulletneed, Transform shoot_role, Transform shoot_bullet)
  {
    base.Init(info, emitter, bulletneed, shoot_role, shoot_bullet);
    count = (info.count + (bulletneed.lv * info.lvup_count));
  }
  /// <summary>
  /// Returns and removes the recorded position nearest to shoot_bullet, dropping null entries on
  /// the way. It needs at least one non-null entry, which Create ensures before calling.
  /// </summary>
  public virtual Vector3 GetClosePos()
  {
    int closeIdx = -1;
    float closeSqrDis = default(float);
    int i = 0;
    while (i < list_collide.Count)
    {
      if (list_collide[i] == null)
      {
        list_collide.RemoveAt(i);
      }
      else
      {
        if (closeIdx == -1)
        {
          closeIdx = i;
          closeSqrDis = (list_collide[i].position - shoot_bullet.position).sqrMagnitude;
        }
        else
        {
          float sqrMagnitude = (list_collide[i].position - shoot_bullet.position).sqrMagnitude;
          if (closeSqrDis > sqrMagnitude)
          {
            closeSqrDis = sqrMagnitude;
            closeIdx = i;
          }
        }
        i = checked(i + 1);
      }
    }
    Vector3 position = list_collide[closeIdx].position;
    list_collide.RemoveAt(closeIdx);
    return position;
  }
  public virtual void Create()
  {
    // Destroyed targets are removed first, so the Count check below reflects usable entries.
    list_collide.RemoveAll(t => t == null);
    checked
    {
      for (int i = 0; i < count; i++)
      {
        if (list_collide.Count <= 0)
        {
          break;
        }
        Vector3 closePos = GetClosePos();
        switch (type_create)
        {
          case (int)EM_EMITTERCREATETYPE.bullet:
          {
            int id_bullet = info.id_create[Mathf.Min(bulletneed.lv, info.id_create.Length - 1)];
            ManagerBullet.Create(id_bullet, closePos, shoot_bullet.forward, bulletneed, shoot_role, emitter);
            break;
          }
          // Non-bullet kinds still use up a position and a step of the count without spawning.
          case (int)EM_EMITTERCREATETYPE.role:
          {
            continue;
          }
          case (int)EM_EMITTERCREATETYPE.item:
          {
            continue;
          }
          case (int)EM_EMITTERCREATETYPE.littleenemy:
          {
            continue;
          }
        }
      }
    }
    // Entries left over when count is reached are discarded.
    list_collide.Clear();
  }
  public virtual void Update()
  {
  }
  public virtual void FatherBulletCollide(Transform collidetarget)
  {
    list_collide.Add(collidetarget);
  }
  public virtual void SonBulletCollide(Transform sonbullet, Transform collidetarget)
  {
  }
}
