/*
 * Builds bullet objects from bullet data. CreateInit loads and caches the model prefab,
 * instantiates it, and attaches and initialises BulletAI. The Create overloads then set the facing
 * from the rotate type, a fixed yaw or a direction. Every overload returns null when the model is
 * missing.
 */
using System;
using System.Collections;
using UnityEngine;

using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class ManagerBullet : MonoBehaviour
{
  [NonSerialized]
  public static GameObject prefab_bullet;
  public ManagerBullet() : base()
  {
  }
  [NonSerialized]
  public static Hashtable ht_bullet_model = new Hashtable();
  public static BulletAI CreateInit(int id_bullet, Vector3 firepos, cBulletNeed bulletneed, Transform shooter, MyEmitter emitter)
  {
    BULLETINFO info = BULLETINFO.GetData(id_bullet);
    string modelName = info.id_model;
    // A model id of "0" means the bullet uses the prefab named nomodel.
    if (modelName == "0")
    {
      modelName = "nomodel";
    }
    // A failed load stores null, so the load is tried again on the next request for that name.
    if (RuntimeServices.EqualityOperator(ht_bullet_model[modelName], null))
    {
      ht_bullet_model[modelName] = ((GameObject) Resources.Load("Prefab/bullet/" + modelName, typeof(GameObject)));
    }
    GameObject model = (ht_bullet_model[modelName] as GameObject);
    BulletAI bulletAI;
    if (model == null)
    {
      Debug.LogError("*ManagerBullet Create error : bullet model " + info.id_model + " doesn\'t exist.");
      bulletAI = null;
    }
    else
    {
      GameObject bulletObj = ((GameObject) UnityEngine.Object.Instantiate(model, firepos, Quaternion.identity));
      bulletObj.name = "bullet#" + id_bullet;
      BulletAI newBulletAI = ((BulletAI) bulletObj.AddComponent(typeof(BulletAI)));
      newBulletAI.Init(info, bulletneed, shooter, emitter);
      // Each direct child of the bullet gets a LookAtCameraPlus component; deeper children are not
      // visited.
      if (info.look_camera)
      {
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(bulletObj.transform);
        while (enumerator.MoveNext())
        {
          Transform child = null;
          object current = enumerator.Current;
          if (!(current is Transform))
          {
            current = RuntimeServices.Coerce(current, typeof(Transform));
          }
          child = ((Transform) current);
          child.gameObject.AddComponent(typeof(LookAtCameraPlus));
          UnityRuntimeServices.Update(enumerator, child);
        }
      }
      bulletAI = newBulletAI;
    }
    return bulletAI;
  }
  public static BulletAI Create(int id_bullet, Vector3 firepos, cBulletNeed bulletneed, Transform shooter, Transform fatherbullet, MyEmitter emitter)
  {
    BulletAI bulletAI = ManagerBullet.CreateInit(id_bullet, firepos, bulletneed, shooter, emitter);
    if (!bulletAI)
    {
      return bulletAI;
    }
    // rotate_type 0 faces the shooter's forward, 1 a random yaw, and 4 the father bullet's forward
    // or else the shooter's. Other types keep the identity rotation from Instantiate.
    if (bulletAI.info.rotate_type == 0)
    {
      if (shooter)
      {
        bulletAI.transform.forward = shooter.forward;
      }
    }
    else if (bulletAI.info.rotate_type == 1)
    {
      bulletAI.transform.eulerAngles = new Vector3(0, UnityEngine.Random.Range(0, 360), 0);
    }
    else if (bulletAI.info.rotate_type == 4)
    {
      if (fatherbullet)
      {
        bulletAI.transform.forward = fatherbullet.forward;
      }
      else if (shooter)
      {
        bulletAI.transform.forward = shooter.forward;
      }
    }
    return bulletAI;
  }
  public static BulletAI Create(int id_bullet, Vector3 firepos, float angle, cBulletNeed bulletneed, Transform shooter, MyEmitter emitter)
  {
    BulletAI bulletAI = ManagerBullet.CreateInit(id_bullet, firepos, bulletneed, shooter, emitter);
    if (bulletAI)
    {
      Vector3 eulerAngles = bulletAI.transform.eulerAngles;
      // Only the yaw is replaced; the x and z angles of the new instance are kept.
      bulletAI.transform.eulerAngles = new Vector3(eulerAngles.x, angle, eulerAngles.z);
    }
    return bulletAI;
  }
  public static BulletAI Create(int id_bullet, Vector3 firepos, Vector3 dir, cBulletNeed bulletneed, Transform shooter, MyEmitter emitter)
  {
    BulletAI bulletAI = ManagerBullet.CreateInit(id_bullet, firepos, bulletneed, shooter, emitter);
    // A zero direction leaves the identity rotation.
    if (bulletAI && dir != Vector3.zero)
    {
      bulletAI.transform.forward = dir;
    }
    return bulletAI;
  }
  public virtual void Main()
  {
  }
}
