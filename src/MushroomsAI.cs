/*
 * Turns placeholder children into enemies one at a time. A 0.5 s block timer paces the spawns.
 * Each placeholder's name is parsed as an integer for RoleCreate.Enemy, and the new enemy copies
 * the placeholder's position and scale. Its animation takes the placeholder's rotation, and its
 * trigger collider is switched off before the placeholder is destroyed.
 */
using UnityEngine;
using System;

[Serializable]
public class MushroomsAI : MonoBehaviour
{
	public Transform[] childs;	
	public MYTIME mytime_childdelay;	
	public int create_index;
	public MushroomsAI ()
	{
		mytime_childdelay=new MYTIME ();
	}
	virtual public void Awake ()
	{					
		transform.eulerAngles=new Vector3 (0, UnityEngine.Random.Range (0, 360), 0);//生產旋轉		
		mytime_childdelay.Set_Block (0.5f);
	}

	virtual public void Start ()
	{					
		// The children are copied into an array first, because spawned enemies get parented here
		// and placeholders are destroyed during spawning.
		childs=new Transform[transform.childCount];
		int index=0;
		foreach (Transform child in transform) {
			childs [index++]=child;
		}
		mytime_childdelay.Start ();		
	}
	
	virtual public void  Update ()
	{
		if (create_index < childs.Length) {
			if (mytime_childdelay.CheckEnd (true) == MyTimeState.End) {
				EnemyAI ai=RoleCreate.Enemy (int.Parse (childs [create_index].name), 0, childs [create_index].position, 1);
				ai.transform.parent=transform;
				ai.transform.localScale=childs [create_index].localScale;
				ai.transform.localEulerAngles=new Vector3 (0, 0, 0);
				ai.baseAI.ColliderTriggerEnabled (false);
				Animation anim=(Animation)ai.GetComponentInChildren (typeof(Animation));
				anim.transform.localEulerAngles=childs [create_index].localEulerAngles;			
				Destroy (childs [create_index].gameObject);			
				create_index ++;										
			}
		}
	}
}
