/*
 * Only item-type emitters act. Each Create pops info.count items at the shooting point, and each
 * one arcs on a curve to a random spot 1.5 to 3 units away in a random direction. The other kinds
 * return without spawning.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Emitter_Spray : Emitter_Base, IEmitter
{
  public Emitter_Spray() : base()
  {
  }
  public override void Init(EMITTERINFO info, MyEmitter emitter, cBulletNeed bulletneed, Transform shoot_role, Transform shoot_bullet)
  {
    base.Init(info, emitter, bulletneed, shoot_role, shoot_bullet);
  }
  public virtual void Create()
  {
    switch (type_create)
    {
      case (int)EM_EMITTERCREATETYPE.bullet:
      {
        return;
      }
      case (int)EM_EMITTERCREATETYPE.role:
      {
        return;
      }
      case (int)EM_EMITTERCREATETYPE.item:
      {
        checked
        {
          for (int i = 0; i < info.count; i++)
          {
            GameObject popObj = ManagerItemPop.CreateObj(info.id_create[0], 30, shoot_bullet.position);
            Transform popTransform = popObj.transform;
            BulletMove_Curve moveCurve = ((BulletMove_Curve) popObj.AddComponent(typeof(BulletMove_Curve)));
            Vector3 orgAngles = popTransform.eulerAngles;
            // The yaw is set only to get a random forward vector, and it is restored once the
            // curve is set.
            popTransform.eulerAngles = new Vector3(0, UnityEngine.Random.Range(0, 360), 0);
            Vector3 endPos = (popTransform.position + popTransform.forward * UnityEngine.Random.Range(1.5f, 3));
            // The landing spot is pulled into the map and put on the ground.
            endPos = MapInfo.self.CorrectPosInMap(endPos, 4);
            endPos.y = 0;
            moveCurve.Init(popTransform.position, endPos, UnityEngine.Random.Range(8f, 10f), 5);
            popTransform.eulerAngles = orgAngles;
          }
          break;
        }
      }
      case (int)EM_EMITTERCREATETYPE.littleenemy:
      {
        return;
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
