/*
 * Chains bullets from one enemy to the next. Init fires the first link from the shooting bullet,
 * and each time a child bullet hits, SonBulletCollide fires the next link from the hit target
 * toward the nearest other live enemy. connect_count counts links against count, which is the base
 * count plus the per-level bonus.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Boo.Lang.Runtime;

[System.Serializable]
public class Emitter_Connect : Emitter_Base, IEmitter
{
  public List<EnemyAI> list_target;
  public int connect_count;
  public int count;
  public Emitter_Connect() : base()
  {
  }
  public override void Init(EMITTERINFO info, MyEmitter emitter, cBulletNeed bulletneed, Transform shoot_role, Transform shoot_bullet)
  {
    base.Init(info, emitter, bulletneed, shoot_role, shoot_bullet);
    // For example, count 3, lvup_count 1 and level 2 give 5 links.
    count = (info.count + (bulletneed.lv * info.lvup_count));
    Lanch(shoot_bullet);
  }
  /// <summary>
  /// Removes null entries met before the match and the first entry whose BaseAI matches, so the
  /// target just hit is not chosen again.
  /// </summary>
  public virtual void DelBaseTargetFromList(BaseAI baseAI)
  {
    if (baseAI == null)
    {
      return;
    }
    int i = 0;
    while (i < list_target.Count)
    {
      if (list_target[i] == null)
      {
        list_target.RemoveAt(i);
      }
      else
      {
        if (baseAI == list_target[i].baseAI)
        {
          list_target.RemoveAt(i);
          break;
        }
        i = checked(i + 1);
      }
    }
  }
  public virtual Transform GetCloseTarget(Transform baseTarget)
  {
    BaseAI baseAI = ((BaseAI) baseTarget.root.GetComponentInChildren(typeof(BaseAI)));
    DelBaseTargetFromList(baseAI);
    Transform result;
    if (list_target.Count <= 0)
    {
      result = null;
    }
    else
    {
      // Search limit on squared distance, about 31.6 units. When no live target is nearer than
      // that, index 0 is kept and returned only if its hp is above zero.
      float closeSqrDis = 1000;
      int closeIdx = 0;
      for (int i = 0; i < list_target.Count; i = checked(i + 1))
      {
        if (list_target[i].baseAI.info_now.list_areainfo[0].hp <= 0)
        {
          continue;
        }
        float sqrMagnitude = (list_target[i].transform.position - baseTarget.position).sqrMagnitude;
        if (closeSqrDis > sqrMagnitude)
        {
          closeSqrDis = sqrMagnitude;
          closeIdx = i;
        }
      }
      Transform closeTransform = list_target[closeIdx].transform;
      result = list_target[closeIdx].baseAI.info_now.list_areainfo[0].hp > 0 ? closeTransform : null;
    }
    return result;
  }
  public virtual void Lanch(Transform collidetarget)
  {
    if (connect_count >= count)
    {
      return;
    }
    // The link is counted even when no target is found below.
    connect_count = checked(connect_count + 1);
    // Takes a fresh copy of the enemy list on every link, so the enemy removed by
    // DelBaseTargetFromList returns as a candidate for later links.
    list_target = new List<EnemyAI>(EnemyAI.ally);
    Transform closeTarget = GetCloseTarget(collidetarget);
    if (!closeTarget)
    {
      return;
    }
    Vector3 dir = (closeTarget.position - collidetarget.position);
    dir.y = 0;
    switch (type_create)
    {
      case (int)EM_EMITTERCREATETYPE.bullet:
      {
        Vector3 firepos = collidetarget.position;
        // Fired from the hit target at a fixed height of 0.5.
        firepos.y = 0.5f;
        checked
        {
          // The bullet id is chosen by level and clamped to the last entry, so levels beyond the
          // table reuse the last id.
          int id_bullet = info.id_create[Mathf.Min(bulletneed.lv, checked(info.id_create.Length - 1))];
          BulletAI bulletAI = ManagerBullet.Create(id_bullet, firepos, dir, bulletneed, shoot_role, emitter);
          list_create.Add(bulletAI.gameObject);
          break;
        }
      }
      case (int)EM_EMITTERCREATETYPE.role:
      {
        return;
      }
      case (int)EM_EMITTERCREATETYPE.item:
      {
        return;
      }
      case (int)EM_EMITTERCREATETYPE.littleenemy:
        break;
    }
  }
  public virtual void Create()
  {
  }
  public virtual void SonBulletCollide(Transform sonbullet, Transform collidetarget)
  {
    Lanch(collidetarget);
  }
  public virtual void FatherBulletCollide(Transform collidetarget)
  {
  }
  public virtual void Update()
  {
  }
}
