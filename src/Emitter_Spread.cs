/*
 * Scatters bullets to fixed landing spots. A SpreadPos prefab is placed at the shooting bullet,
 * facing its forward, and its child transforms give the target points. Each bullet starts at the
 * centre and is given a curve end at one child.
 */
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
    // The prefab is loaded once and kept in a static shared by all spread emitters.
    if (pre_spread == null)
    {
      pre_spread = ((GameObject) Resources.Load("Prefab/bullet/SpreadPos", typeof(GameObject)));
    }
    float x = shoot_bullet.position.x;
    float y = 0.5f;
    Vector3 shootPos = shoot_bullet.position;
    Vector3 position = new Vector3(x, y, shootPos.z);
    GameObject spreadPos = ((GameObject) UnityEngine.Object.Instantiate(pre_spread, position, Quaternion.identity));
    spreadPos.transform.forward = shoot_bullet.forward;
    int createCount = (checked(info.count + bulletneed.lv * info.lvup_count));
    // The count cannot exceed the number of landing spots; any excess is logged and dropped.
    if (createCount > spreadPos.transform.childCount)
    {
      Debug.LogError("*Emitter_Spread Lanch error : emitter id = " + info.id + " create count is too big.");
      createCount = spreadPos.transform.childCount;
    }
    Vector3[] positions = new Vector3[spreadPos.transform.childCount];
    int index = 0;
    // Child positions are read in child order, so the first createCount children are used.
    IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(spreadPos.transform);
    while (enumerator.MoveNext())
    {
      Transform child = null;
      object current = enumerator.Current;
      if (!(current is Transform))
      {
        current = RuntimeServices.Coerce(current, typeof(Transform));
      }
      child = ((Transform) current);
      {
        positions[index] = child.position;
      }
      UnityRuntimeServices.Update(enumerator, child);
      checked
      {
        index++;
      }
    }
    int id_bullet = info.id_create[Mathf.Min(bulletneed.lv, checked(info.id_create.Length - 1))];
    checked
    {
      index = 0;
      while (index < createCount)
      {
        BulletAI bulletAI = ManagerBullet.Create(id_bullet, position, shoot_bullet.forward, bulletneed, shoot_role, emitter);
        // Landing points are put on the ground.
        positions[index].y = 0;
        bulletAI.Set_CurveEnd(positions[index]);
        list_create.Add(bulletAI.gameObject);
        index++;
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
