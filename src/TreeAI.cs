/*
 * Runs a tree that fills a collect bar and drops items. Start gathers the world positions of
 * children whose names contain "item_", and Init sets the first target from the seed upgrade
 * table. Collect feeds SetCollect, and each filled bar asks ManagerItemPop for a tree drop and
 * queues it. The "create" animation spawns one queued drop per cycle at a spawn point and replays
 * until the queue is empty.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System;

[Serializable]
public class TreeAI : MonoBehaviour
{
	public MyAnimation myanimation;
	public Hashtable ht_create_pos;
	public List<cItemCreateInfo> list_create_info;
	List<Vector3> list_create_pos;		
	bool bPlayCreate;
	MyRandomIndex random_idx; 
	
	CL_SEEDUPINFO upInfo;
	float reduceRate;
	int collectCount, collectNow, collectTotal;

	public Transform collectBar;
	
	
	GameObject popItem;
	
	[NonSerialized]
	public static TreeAI self;
	
	public TreeAI ()
	{//必須用New 做初始化，否則沒用
		ht_create_pos=new Hashtable ();
		list_create_info=new List<cItemCreateInfo> ();
		list_create_pos=new List<Vector3> ();
		random_idx=new MyRandomIndex ();
	}
	
	virtual public void Start ()
	{
		myanimation=(MyAnimation)GetComponent (typeof(MyAnimation));
		myanimation.Set_EndCall (0, onAnimationEnd);
		myanimation.Play ("wait");	 				
		
		Utility.Find_ChildGameObject_Contains (gameObject, "item_", ht_create_pos);				
		foreach (GameObject obj in ht_create_pos.Values) {			
			list_create_pos.Add (obj.transform.position);
		}
		random_idx.Init (list_create_pos.Count);		
		self=this;
	}
	
	virtual public void Init (int id, int lv)
	{
		upInfo=CL_SEEDUPINFO.GetData (id);
		
		// A level of 0 or below leaves targets unscaled. Higher levels are clamped to upMaxLv, so
		// level 5 with upMaxLv 3 reads reduceRate[2].
		if (lv <= 0) reduceRate=1;
		else reduceRate=upInfo.reduceRate [Mathf.Min (lv, upInfo.upMaxLv) - 1];
		
		collectCount=0;
		collectTotal=(int)(upInfo.collectValue [0] * reduceRate); 	
		
		Debug.Log ("*Tree init - Total collect : " + collectTotal + ", Reduce rate : " + reduceRate);
	}
	
	virtual public void  SetCollect (int collectValue)
	{
		// No collecting happens while the last spawned drop is still alive.
		if (popItem != null)
			return;
		
		collectNow+=collectValue;
		if (collectNow >= collectTotal) {
		
			// collectCount stops at collectMaxLv - 1, so the last collectValue repeats.
			if (collectCount < upInfo.collectMaxLv - 1)
				collectCount++;
				
			// Overflow carries over: 90 plus 30 against a target of 100 leaves 20 toward the next
			// target. Only one target is crossed per call.
			collectNow-=collectTotal;			
			collectTotal=(int)(upInfo.collectValue [collectCount] * reduceRate);
			Set_CreateInfo (ManagerItemPop.self.GetTreePop ());			
			Debug.Log ("*Set Collect - New Collect : " + collectTotal);
		}
		
		float collectRate=1f*collectNow/collectTotal;
		Vector3 barScale = collectBar.localScale;
		barScale.x = collectRate;					
		collectBar.localScale = barScale;
	} 
		
	
	virtual public void  onAnimationEnd (int index, string clip_name)
	{	
		switch (clip_name) {	
		case "create":						
			// Cleared first so PlayCreate can restart the clip for the next queued drop.
			bPlayCreate=false;		
			if (Create () > 0)
				PlayCreate ();
			else
				myanimation.Play ("wait");			
			break; 			 
		default:			
			myanimation.Play ();			
			break;
		}	
	}
	virtual public void Set_CreateInfo (cItemCreateInfo create_info)
	{	
		if (create_info == null)
			Debug.LogWarning ("* Tree pop warning - no pop item");
		else {
			list_create_info.Add (create_info);
			PlayCreate ();
		}
	}
	
	virtual public void  PlayCreate ()
	{		
		if (!bPlayCreate) {								
			myanimation.Play ("create");
			bPlayCreate=true;
			CreateEffect ("021");
		}
	}
	
	virtual public int Create ()
	{	
		if (list_create_info.Count > 0) {
			// Drops spawn in queue order at a position chosen through random_idx.
			popItem = list_create_info [0].Add (list_create_pos [random_idx.Exclude ()]);
			list_create_info.RemoveAt (0);
		}
		return list_create_info.Count;
	}
	
	virtual public void CreateEffect (string name)
	{			
		EFFECTINFO info=EFFECTINFO.GetData (int.Parse (name));
		if (info != null) {
			EffectAI effect=ManagerEffect.Self.Create (name);		
			effect.Init (info.id, null, transform, false, info.follow, info.rotate);
		}		
	}
	
	static public void Collect (int collectValue)
	{
		// Does nothing until a TreeAI has run Start.
		if (self)			
			self.SetCollect (collectValue);
	}
	
}
