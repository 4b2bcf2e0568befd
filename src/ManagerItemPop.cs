/*
 * Decides which items drop and spawns them. Awake loads the item tables and disables Update until
 * StartPop starts every pop entry. Before that, Set_StagePop and Set_Tree fill list_stage and
 * list_tree from a pop list id. Each frame Check_StagePop polls the stage entries, while TreeAI
 * pulls tree drops through GetTreePop. Pop_Item picks a value, derives its type and checks per-key
 * counters in list_limit. The static Create_Item family then builds gold groups, plain items or
 * mushroom clusters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class ManagerItemPop : MonoBehaviour
{
	[NonSerialized]
	public static ManagerItemPop self;
	public List<cItemPop> list_stage;
	public List<cItemPop> list_tree;
	public List<cItemPoplimit> list_limit;
	[NonSerialized]
	public static List<string> list_GoldPop=new List<string> ();
	[NonSerialized]
	public static Hashtable ht_item=new Hashtable ();
	public ManagerItemPop ()
	{
		list_stage=new List<cItemPop> ();
		list_tree=new List<cItemPop> ();
		list_limit=new List<cItemPoplimit> ();
	}
	virtual public void Awake ()
	{							
		self=this;
		ITEMINFO.Read (); 
		ITEMPOPINFO.Read (); 
		ITEMPOPLIST.Read ();
		enabled=false;
	}	
	public int weapon_index;
	virtual public void  Update ()
	{
		Check_StagePop ();
	}
	virtual public void Set_StagePop ()
	{
		Set_Pop (1, list_stage);	 	 // 1:墓园
	}
	
	virtual public void  Set_Tree (int seed, GameObject tree)//id:30010001
	{
		// Maps tree seed ids onto pop list ids starting at 1008: seed 3001 gives 1008, and seed
		// 3003 gives 1010.
		int idpop=seed - 3001 + 1008;//seed3001=pop1008 (1001-1007 have been used)		
		Set_Pop (idpop, list_tree);						
	}
	
	virtual public void  Set_Pop (int id, List<cItemPop> list_pop)//5001  5002  5003
	{//idpop:1007005  1007006				
		ITEMPOPLIST itemlist=ITEMPOPLIST.GetData (id);
		if (itemlist == null)
			return;
		
		// Each referenced pop info becomes one entry appended to list_pop, so repeated calls add
		// entries rather than replace them.
		for (int i=0; i < itemlist.id_itempopinfo.Length; i++) {
			cItemPop ip=new cItemPop ();
			ip.Init (ITEMPOPINFO.GetData (itemlist.id_itempopinfo [i]));		
			list_pop.Add (ip);									
		}
	}
	virtual public void StartPop ()
	{
		for (int i=0; i < list_tree.Count; i++)
			list_tree [i].Start ();
		for (int i=0; i < list_stage.Count; i++)
			list_stage [i].Start ();				
		enabled=true;
	}

	virtual public void Check_StagePop ()
	{		
		// One create_info is reused for all entries. Pop_Item resets its id to 0 first, so an
		// earlier hit is not created twice.
		cItemCreateInfo create_info=new cItemCreateInfo (); 
		for (int i=0; i < list_stage.Count; i++) {
			ITEMPOPINFO pop=list_stage [i].Get_Pop ();									
			if (pop != null) {
				Pop_Item (pop, create_info);
				if (create_info.id > 0)
					create_info.Add ();										
			}	
		}
	}
	virtual public cItemCreateInfo GetTreePop ()
	{
		// Returns the first tree entry that both fires and passes the limits, or null, which
		// TreeAI logs as a warning.
		for (int i=0; i < list_tree.Count; i++) {
			ITEMPOPINFO pop=list_tree [i].Get_Pop ();									
			if (pop != null) {
				cItemCreateInfo create_info=new cItemCreateInfo ();
				Pop_Item (pop, create_info);
				if (create_info.id > 0)
					return create_info;												
			}	
		}
		return null; 
	}
	
	virtual public void Pop_Item (ITEMPOPINFO popinfo, cItemCreateInfo create_info)
	{		
		create_info.id=0;	
		// Nothing drops before the current wave reaches the entry's pop_wave.
		if (ManagerEnemyWave.self.wave_index < popinfo.pop_wave)
			return;
				
		int value=popinfo.id_pop [UnityEngine.Random.Range (0, popinfo.id_pop.Length)]; 
		
		// The thousands digit gives the type, so 2005 gives type 2. Types 1 to 3 key their limit
		// on the value itself, while types 4, 5, 6 and 8 share one key per type.
		int type=value / 1000;
		bool childCheck=false;
		int key=0;
		int max=popinfo.maxon;
		switch (type) { 
		case 1:
			value=ManagerEnemyWave.self.waveinfo_now.gold_pop;
			key=value;	 		//無限金幣排所有世代包，所以給掉落金幣value1就好
			childCheck=true;
			break;
		case 2: 	
			if (ManagerEnemyWave.self.waveinfo_now.king.group_choose > 0)
				key=-1;			//子世代沒有獸晶，排除
			else
				key=value;		//最大數量不判斷是世界哪一款,常駐獸晶不包含在內
			break;  		
		case 3: 
			key=value;
			break;		
		case 4: 
			if (PlayerAI.self.wpn_category == EM_WEAPONCATEGORY.staff)
				key=type;		//權杖
			else
				key=-1;			//不是權杖
			break;  
		case 5:
			if (PlayerAI.self.wpn_category == EM_WEAPONCATEGORY.bow)
				key=type;		//弓
			else
				key=-1;			//不是弓
			break;  
		case 6: //菇菇
			key=type;
			// Mushrooms use the wave's own cap instead of the entry's maxon.
			max=ManagerEnemyWave.self.waveinfo_now.mushrooms_max;
			break;
		case 8: //武器
			// The weapon drop is a random carried weapon of the player's current category, mapped
			// to an item id through ITEMINFO.GetID_UseValue.
			List<int> list_wpn=SAVEDATA.data.carry_wpn [(int)PlayerAI.self.wpn_category];
			value=ITEMINFO.GetID_UseValue (list_wpn [UnityEngine.Random.Range (0, list_wpn.Count)]);
			key=type;
			break; 
		}				
		// A key of -1 marks a drop that does not apply here, such as a bow for a staff user, and
		// cancels it.
		if (key == -1)
			return;		
		// Returns an existing limit index, -1 to block the drop, or -2 when a new limit entry for
		// this key must be added.
		int index=Check_Limit (key, max, childCheck);
		
		cItemPoplimit limit=null;
		if (index > -1)
			limit=list_limit [index];
		else if (index == -2) {
			limit=new cItemPoplimit ();	
			limit.key=key;
			list_limit.Add (limit);
		}		
		if (limit != null) {
			create_info.limit=limit;
			create_info.id=value;
			create_info.type=type;
			create_info.time=popinfo.time_disappear;	
			if (type == 8) {				
				// weapon_index advances and wraps to 0 at the carried count, so with 3 weapons it
				// runs 0, 1, 2, 0.
				if (++weapon_index >= SAVEDATA.data.carry_wpn [(int)PlayerAI.self.wpn_category].Count)
					weapon_index=0;
			}					
		}						
	}		
	virtual public int Check_Limit (int key, int max, bool child_check)
	{
		// A negative max blocks the drop outright.
		if (max < 0)
			return -1;
		int check_state=0;	
		int limit_index=-2;	
		// The scan stops at the first entry that reports 0, meaning full, which returns -1, or 1,
		// meaning room is left, which returns that entry's index. An empty list returns -2, as
		// does a scan whose last entry reported 2.
		for (int i=0; i < list_limit.Count; i++) {		
			check_state=list_limit [i].Check (key, max, child_check);	
			if (check_state == 0) {
				limit_index=-1;	//key 存在，不派送掉落物
				break;
			} 
			if (check_state == 1) {
				limit_index=i;	//key 存在，還有很多沒撿
				break;
			}			
		}
		if (check_state == 2)
			limit_index=-2;  //key 不存在		
		return limit_index;
	}
		
	virtual public void GameOver ()
	{
		enabled=false; 
		for (int i=0; i < list_limit.Count; i++)
			list_limit [i].DisableAll ();		
		// These caches are static and outlive this object, so they are cleared here.
		ht_item.Clear ();		
		list_GoldPop.Clear ();
		self=null;
	}	
	
	static public Transform Create_Item (int id_pop, int type, float time_disappear)
	{
		Transform obj=null;
		switch (type) { 
		case 1:
			obj=GoldPop (id_pop, time_disappear);
			break;
		case 2:
		case 3:
		case 4:
		case 5:
		case 8:
			obj=NormalPop (id_pop, time_disappear);
			break;					
		case 6:
			obj=MushroomsPop (id_pop);
			break;			
		}
		return obj;
	}		
	static public object Get_ItemPrefab (int id_pop)
	{
		// Prefabs are cached by pop id. A failed load stores null, so the load is tried again on
		// the next call.
		if (ht_item [id_pop] == null) {
			GameObject prefab=Resources.Load ("Prefab/item/Pop_" + id_pop, typeof(GameObject))as GameObject;
			ht_item [id_pop]=prefab;
		}
		return ht_item [id_pop];		
	}
	static public void Init_Item (GameObject obj, int id_pop, float time_disappear)
	{
		PopItemAI thisitem=(PopItemAI)obj.GetComponent (typeof(PopItemAI));
		thisitem.Init (id_pop, time_disappear);					
	}
	
	static public Transform GoldPop (int id_pop, float time_disappear)
	{
		// The pool is registered before it is fetched. GraphItemPop then lays out the coin group
		// from a random start within the map bounds.
		ManagerObjPool.Add_Pool ("Pop_"+id_pop, 0, "Prefab/item/Pop_"+id_pop);
		PoolInfo poolinfo=ManagerObjPool.Get_Pool ("Pop_"+id_pop);			
		//生成金幣專用常用常數	
		Vector3 startPos=MapInfo.self.Get_RandomPos ();				//隨機起始
		float rightBoundX=MapInfo.self.Get_RightBoundX (startPos.z);	//取xz的右邊界
		float leftBoundZ=MapInfo.self.MapBound_RightTop.z;		//左邊界 
		
		cGraphPop graph=GraphItemPop.Pop ("Gold#"+id_pop, list_GoldPop, startPos, rightBoundX, leftBoundZ, poolinfo); 
		foreach (Transform item in graph.list_child) {	
			Init_Item (item.gameObject, id_pop, time_disappear);              		
		}

		ManagerGold managerGold=(ManagerGold)graph.gameObject.AddComponent (typeof(ManagerGold));
		managerGold.Init (graph);
		return graph.transform;
	}
	
	static public Transform MushroomsPop (int id_pop)
	{				
		// Mushroom clusters skip Init_Item. They are placed at a point from
		// Utility.Get_RandomPos_InCamera and spun to a random angle around Y.
		GameObject prefab=Get_ItemPrefab (id_pop) as GameObject;
		Vector3 pos_create=Utility.Get_RandomPos_InCamera (3, 2, Global.TheCamera);
		GameObject one_item=UnityEngine.Object.Instantiate (prefab, pos_create, Quaternion.identity)as GameObject;
		one_item.transform.eulerAngles=new Vector3 (0, UnityEngine.Random.Range (0, 360), 0);
				
		return one_item.transform;
	}	
	static public Transform NormalPop (int id_pop, float time_disappear)
	{
		Vector3 pos=MapInfo.self.Get_RandomPos ();
		return CreateObj (id_pop, time_disappear, pos).transform;		
	} 	   
	static public GameObject CreateObj (int id_pop, float time_disappear, Vector3 pos)
	{								
		GameObject prefab=Get_ItemPrefab (id_pop) as GameObject;
		GameObject go=UnityEngine.Object.Instantiate (prefab, pos, Quaternion.identity)as GameObject;
		Init_Item (go, id_pop, time_disappear);
		return go;
	}
 	 
}
