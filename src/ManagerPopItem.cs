/*
 * Loads comma-separated item pop tables into static lists and provides helpers that time, roll and
 * cap item spawns. ITEMPOPLIST groups ITEMPOPINFO ids for the chosen mission, and cItemPop turns
 * one ITEMPOPINFO into a timed chance. cItemPoplimit tracks spawned transforms under a key and
 * checks them against a maximum. cItemCreateInfo spawns through ManagerItemPop and records the
 * result in its limit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

[Serializable]
public class ITEMPOPINFO
{
	public int id;
	
	public int[] id_pop;
	
	public float time_blank;
	
	public float time_disappear;
	
	public int proability;
	
	public int loc;
	
	public int maxon;
	
	public int pop_wave;
	
	[NonSerialized]
	public static List<ITEMPOPINFO> list = new System.Collections.Generic.List<ITEMPOPINFO>();
	public ITEMPOPINFO()
	{
	}
	/// <summary>
	/// Each row is id, a ';'-separated list of pop ids, time_blank, time_disappear, proability,
	/// loc, maxon and pop_wave. Reading stops at the first empty row, and every call appends to the
	/// static list. Floats parse with the invariant culture, so "1.5" reads the same under any
	/// device locale.
	/// </summary>
	public static void Read()
	{
		string[] rows = TxtReader.Read("GameText/common/", "TotalPopData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < rows.Length; i += 1)
		{
			if (rows[i].Length <= 0)
			{
				break;
			}
			string[] fields = rows[i].Split(new [] {','});
			var info = new ITEMPOPINFO();
			int col = 0;
			info.id = System.Convert.ToInt32(fields[col++]);
			string[] pops = fields[col++].Split(new [] {';'});
			info.id_pop = new int[pops.Length];
			for (int j = 0; j < pops.Length; j += 1)
			{
				info.id_pop[j] = System.Convert.ToInt32(pops[j]);
			}
			info.time_blank = System.Convert.ToSingle(fields[col++], CultureInfo.InvariantCulture);
			info.time_disappear = System.Convert.ToSingle(fields[col++], CultureInfo.InvariantCulture);
			info.proability = System.Convert.ToInt32(fields[col++]);
			info.loc = System.Convert.ToInt32(fields[col++]);
			info.maxon = System.Convert.ToInt32(fields[col++]);
			info.pop_wave = System.Convert.ToInt32(fields[col++]);
			ITEMPOPINFO.list.Add(info);
		}
	}
	/// <summary>
	/// Linear search; an unknown id logs an error and returns null rather than throwing.
	/// </summary>
	public static ITEMPOPINFO GetData(int id)
	{
		for (int i = 0; i < ITEMPOPINFO.list.Count; i += 1)
		{
			if (ITEMPOPINFO.list[i].id == id)
			{
				return ITEMPOPINFO.list[i];
			}
		}
		UnityEngine.Debug.LogError("*ITEMPOPINFO GetData error : " + id + " doesn't exist");
		return null;
	}
}
[Serializable]
public class ITEMPOPLIST
{
	public int id;
	
	public int[] id_itempopinfo;
	
	[NonSerialized]
	public static List<ITEMPOPLIST> list = new System.Collections.Generic.List<ITEMPOPLIST>();
	public ITEMPOPLIST()
	{
	}
	public static void Read()
	{
		// The table file follows the chosen mission, so id_pop 3 reads "Pop3";
		// MISSIONINFO.choose_mission must be set first.
		string name = "Pop" + MISSIONINFO.choose_mission.id_pop;
		string[] rows = TxtReader.Read("GameText/common/", name, (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < rows.Length; i += 1)
		{
			if (rows[i].Length <= 0)
			{
				break;
			}
			string[] fields = rows[i].Split(new [] {','});
			var popList = new ITEMPOPLIST();
			int col = 0;
			popList.id = System.Convert.ToInt32(fields[col++]);
			string[] infos = fields[col++].Split(new [] {';'});
			popList.id_itempopinfo = new int[infos.Length];
			for (int j = 0; j < infos.Length; j += 1)
			{
				popList.id_itempopinfo[j] = System.Convert.ToInt32(infos[j]);
			}
			ITEMPOPLIST.list.Add(popList);
		}
	}
	public static ITEMPOPLIST GetData(int id)
	{
		for (int i = 0; i < ITEMPOPLIST.list.Count; i += 1)
		{
			if (ITEMPOPLIST.list[i].id == id)
			{
				return ITEMPOPLIST.list[i];
			}
		}
		UnityEngine.Debug.LogError("*ITEMPOPLIST GetData error : " + id + " doesn't exist");
		return null;
	}
}
[Serializable]
public class cItemPop
{
	public MYTIME mytime_blank;
	
	public ITEMPOPINFO info;
	public cItemPop()
	{
		this.mytime_blank = new MYTIME();
	}
	public virtual void Init(ITEMPOPINFO info)
	{
		this.info = info;
		this.mytime_blank.Set_Block(info.time_blank);
	}
	public virtual void Start()
	{
		this.mytime_blank.Start();
	}
	/// <summary>
	/// Returns null until the blank timer ends. Then the roll of 0 to 99 must be below proability,
	/// so a value of 30 succeeds for 30 of 100 rolls.
	/// </summary>
	public virtual ITEMPOPINFO Get_Pop()
	{
		if (this.mytime_blank.CheckEnd(true) == MyTimeState.End)
		{
			int roll = UnityEngine.Random.Range(0, 100);
			if (this.info.proability > roll)
			{
				return this.info;
			}
		}
		return null;
	}
}
[Serializable]
public class cItemPoplimit
{
	public int key;
	
	public List<UnityEngine.Transform> list_item;
	public cItemPoplimit()
	{
		this.list_item = new System.Collections.Generic.List<UnityEngine.Transform>();
	}
	/// <summary>
	/// Returns 2 when the key differs, 0 when the limit is reached and 1 when another item may
	/// spawn. Before counting, destroyed entries are dropped, and childless ones are destroyed and
	/// dropped.
	/// </summary>
	public virtual int Check(int key, int max, bool check_child)
	{
		if (this.key == key)
		{
			int i = 0;
			while (i < this.list_item.Count)
			{
				if (this.list_item[i] == null)
				{
					this.list_item.RemoveAt(i);
				}
				else
				{
					if (this.list_item[i].childCount == 0)
					{
						UnityEngine.Object.Destroy(this.list_item[i].gameObject);
						this.list_item.RemoveAt(i);
					}
					else i += 1;
				}
			}
			// A positive max caps the entries, or their total children when check_child is set.
			// Zero means no cap, and a negative max always refuses.
			if (max > 0)
			{
				int count = this.list_item.Count;
				if (check_child)
				{
					count = 0;
					for (int j = 0; j < this.list_item.Count; j += 1)
					{
						count += this.list_item[j].childCount;
					}
				}
				if (count >= max)
				{
					return 0;
				}
			}
			else
			{
				if (max < 0) return 0;
			}
			return 1;
		}
		return 2;
	}
	public virtual void DisableAll()
	{
		for (int i = 0; i < this.list_item.Count; i += 1)
		{
			if (this.list_item[i])
				this.list_item[i].gameObject.SetActiveRecursively(false);
		}
	}
}
[Serializable]
public class cItemCreateInfo
{
	public cItemPoplimit limit;
	
	public int type;
	
	public int id;
	
	public float time;
	public cItemCreateInfo()
	{
	}
	public virtual void Add()
	{
		// The created item goes into limit.list_item so that later Check calls count it; limit
		// must be assigned first.
		this.limit.list_item.Add(ManagerItemPop.Create_Item(this.id, this.type, this.time));
	}
	public virtual UnityEngine.GameObject Add(UnityEngine.Vector3 pos)
	{
		UnityEngine.GameObject item = ManagerItemPop.CreateObj(this.id, this.time, pos);
		this.limit.list_item.Add(item.transform);
		return item;
	}
}
