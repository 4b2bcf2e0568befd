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
      case 0:
      {
        return;
      }
      case 1:
      {
        return;
      }
      case 2:
      {
        checked
        {
          for (int i = 0; i < info.count; i++)
          {
            GameObject gameObject = ManagerItemPop.CreateObj(info.id_create[0], 30, shoot_bullet.position);
            Transform transform = gameObject.transform;
            BulletMove_Curve bulletMove_Curve = ((BulletMove_Curve) gameObject.AddComponent(typeof(BulletMove_Curve)));
            Vector3 eulerAngles = transform.eulerAngles;
            transform.eulerAngles = new Vector3((float) 0, (float) UnityEngine.Random.Range(0, 360), (float) 0);
            Vector3 vector = (transform.position + transform.forward * UnityEngine.Random.Range(1.5f, (float) 3));
            vector = MapInfo.self.CorrectPosInMap(vector, 4);
            vector.y = 0;
            bulletMove_Curve.Init(transform.position, vector, UnityEngine.Random.Range(8f, 10f), 5);
            transform.eulerAngles = eulerAngles;
          }
          break;
        }
      }
      case 3:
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
