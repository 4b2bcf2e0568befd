/*
 * Serializable data holders for enemy waves. ENEMYINFO pairs an id with a level. WAVEENEMYINFO
 * groups candidate enemies with timing and count settings. WAVEINFO bundles two such groups, one
 * king entry and gold settings, and ENEMYCREATEINFO carries what is needed to spawn a single
 * enemy. Each Assign copies a source field by field. SetType picks which candidate slots a wave
 * will use.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ENEMYINFO
{
	public int id;
	public int lv;
	
	public virtual void Assign(ENEMYINFO src)
	{
		id = src.id;
		lv = src.lv;
	}
}

[System.Serializable]
public class WAVEENEMYINFO
{
	public ENEMYINFO[] info;
	public float blank_first;
	public float blank_time;
	public int maxtype;			//repeatly?
	public int oncecount;		//a time total
	public int maxon; 			//max value will exist
	public int maxwavecount;	//max value when combine 
	
	//------------------------- calculate --------------------------->
	public int[] create_idxs;
	
	public virtual void Init(int count)
	{
		info = new ENEMYINFO[count];
		for(int i=0; i<count; ++i) info[i] = new ENEMYINFO();
	}
	
	/// <summary>
	/// Collects the indices of info entries whose id is above zero, then draws up to maxtype of
	/// them at random into create_idxs. For example, ids {5,0,7,9} with maxtype 2 give candidates
	/// {0,2,3} and two distinct picks such as {3,0}. When no id is positive, it logs and returns,
	/// leaving create_idxs unchanged.
	/// </summary>
	public virtual void SetType()
	{
		int real_type = 0;
		List<int> list_oldidx = new List<int>();
		
		for(int i=0; i<info.Length; ++i)
		{
			if(info[i].id > 0)
			{
				++real_type;
				list_oldidx.Add(i);
			}
		}
		
		if( real_type == 0)
		{
			Debug.Log("set type - fail");
			return;
		}
		
		real_type = Mathf.Min(real_type, maxtype);
		create_idxs = new int[real_type];
		
		for(int i=0; i<real_type; ++i)
		{
			// Removing the drawn entry keeps later draws from repeating a slot.
			int idx = Random.Range(0, list_oldidx.Count);
			create_idxs[i] = list_oldidx[idx];
			list_oldidx.RemoveAt(idx);
		}
	}
	
	public virtual void Assign(WAVEENEMYINFO src)
	{
		// Init rebuilds info at the source's length with fresh entries, so the copy holds its own
		// array and objects rather than the source's.
		Init(src.info.Length);
		for(int i=0; i<info.Length; ++i) info[i].Assign(src.info[i]);
		blank_first = src.blank_first;
		blank_time = src.blank_time;
		maxtype = src.maxtype;
		oncecount = src.oncecount;
		maxon = src.maxon;
		maxwavecount = src.maxwavecount;
	}
}

[System.Serializable]
public class WAVEINFO
{
	public float blank_wave;
	public int weather;
	public float speed_add;
	public WAVEENEMYINFO solider;
	public WAVEENEMYINFO sergeant;
	public ENEMYINFO kinginfo;
	public int gold_pop;
	public int gold_bonus;
	public int mushrooms_max;
	
	public WAVEINFO()
	{
		solider = new WAVEENEMYINFO();
		sergeant = new WAVEENEMYINFO();
		kinginfo = new ENEMYINFO();
	}
	
	/// <summary>
	/// Copies into the existing solider, sergeant and kinginfo objects, so it relies on them being
	/// non-null, which the constructor ensures.
	/// </summary>
	public virtual void Assign(WAVEINFO src)
	{
		blank_wave = src.blank_wave;
		weather = src.weather;
		speed_add = src.speed_add;
		
		solider.Assign(src.solider);
		sergeant.Assign(src.sergeant);
		kinginfo.Assign(src.kinginfo);
		
		gold_pop = src.gold_pop;
		gold_bonus = src.gold_bonus;
		mushrooms_max = src.mushrooms_max;
	}
}

[System.Serializable]
public class ENEMYCREATEINFO
{
	public ENEMYINFO enemyinfo;
	public List<EnemyAI> list_type;
	public Vector3 pos;
	public C_SINGLEINFO info;
	public float plus_speed;
	
	public ENEMYCREATEINFO()
	{
		enemyinfo = new ENEMYINFO();
	}
}
