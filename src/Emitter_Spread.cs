using System;
using System.Collections;
using UnityEngine;

using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class Emitter_Spread : Emitter_Base, IEmitter
{
  [NonSerialized]
  public static GameObject pre_spread;
  public Emitter_Spread() : base()
  {
  }
  public virtual void Lanch()
  {
    if (pre_spread == null)
    {
      pre_spread = ((GameObject) Resources.Load("Prefab/bullet/SpreadPos", typeof(GameObject)));
    }
    float x = shoot_bullet.position.x;
    float y = 0.5f;
    Vector3 v = shoot_bullet.position;
    Vector3 position = new Vector3(x, y, v.z);
    GameObject gameObject = ((GameObject) UnityEngine.Object.Instantiate(pre_spread, position, Quaternion.identity));
    gameObject.transform.forward = shoot_bullet.forward;
    int num = (checked(info.count + bulletneed.lv * info.lvup_count));
    if (num > gameObject.transform.childCount)
    {
      Debug.LogError(RuntimeServices.op_Addition(RuntimeServices.op_Addition("*Emitter_Spread Lanch error : emitter id = ", ((object) info.id)), " create count is too big."));
      num = gameObject.transform.childCount;
    }
    Vector3[] array = new Vector3[gameObject.transform.childCount];
    int num2 = 0;
    IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(gameObject.transform);
    while (enumerator.MoveNext())
    {
      Transform transform = null;
      object obj = enumerator.Current;
      if (!(obj is Transform))
      {
        obj = RuntimeServices.Coerce(obj, typeof(Transform));
      }
      transform = ((Transform) obj);
      {
        array[num2] = transform.position;
      }
      UnityRuntimeServices.Update(enumerator, transform);
      checked
      {
        num2++;
      }
    }
    int id_bullet = info.id_create[Mathf.Min(bulletneed.lv, checked(((System.Array) info.id_create).Length - 1))];
    checked
    {
      num2 = 0;
      while (num2 < num)
      {
        BulletAI bulletAI = ManagerBullet.Create(id_bullet, position, shoot_bullet.forward, bulletneed, shoot_role, emitter);
        array[num2].y = 0;
        bulletAI.Set_CurveEnd(array[num2]);
        list_create.Add(((Component) bulletAI).gameObject);
        num2++;
      }
    }
  }
  public virtual void Create()
  {
    Lanch();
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
