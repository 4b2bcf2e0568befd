using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

// One weapon skill an AI rule may pick, with its chance out of 100.
[Serializable]
public class AIACTIONINFO
{
	public int action;
	public int probability;
}

// A condition of an AI rule: term_select 0 always, 1 area hp, 2/3 area hurt rate (3 clears it), 4 status behaviour; symbol 1 =, 2 >=, 3 <=
[Serializable]
public class AITERMINFO
{
	public int term_select;
	public int select_area;
	public float decide_value;
	public int symbol;
}

// Enemy AI rules, GameText/common/AIData:
// id, check_time (EM_ENEMYAI_CHECKTIME), time_value, reply, action (;), probability (;), term_select (;), select_area (;), decide_value (;), symbol (;)
[Serializable]
public class AIINFO
{
	public int id;
	public int check_time;
	public float time_value;
	public int reply;
	public List<AIACTIONINFO> list_action = new List<AIACTIONINFO>();
	public AITERMINFO[] terminfo;

	[NonSerialized]
	public static List<AIINFO> list = new List<AIINFO>();

	/// <summary>
	/// Loads once: later calls return while the list holds anything. The first empty row ends the
	/// read, and rows after it are dropped.
	/// </summary>
	public static void Read()
	{
		if (list.Count > 0)
			return;

		string[] dataset = TxtReader.Read("GameText/common/", "AIData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < dataset.Length; i++)
		{
			if (dataset[i].Length <= 0)
				return;

			string[] values = dataset[i].Split(","[0]);
			AIINFO instance = new AIINFO();
			int idx = 0;
			instance.id = int.Parse(values[idx++]);
			instance.check_time = int.Parse(values[idx++]);
			instance.time_value = float.Parse(values[idx++], CultureInfo.InvariantCulture);
			instance.reply = int.Parse(values[idx++]);
			// Each probability pairs with the action at the same index, so the probability column
			// needs at least as many entries as the action column.
			string[] actions = values[idx++].Split(";"[0]);
			string[] probabilities = values[idx++].Split(";"[0]);
			for (int j = 0; j < actions.Length; j++)
			{
				AIACTIONINFO action = new AIACTIONINFO();
				action.action = int.Parse(actions[j]);
				action.probability = int.Parse(probabilities[j]);
				instance.list_action.Add(action);
			}
			// One term is made per term_select entry. The area, decide and symbol columns need at
			// least as many entries.
			string[] selects = values[idx++].Split(";"[0]);
			string[] areas = values[idx++].Split(";"[0]);
			string[] decides = values[idx++].Split(";"[0]);
			string[] symbols = values[idx++].Split(";"[0]);
			instance.terminfo = new AITERMINFO[selects.Length];
			for (int j = 0; j < selects.Length; j++)
			{
				instance.terminfo[j] = new AITERMINFO();
				instance.terminfo[j].term_select = int.Parse(selects[j]);
				instance.terminfo[j].select_area = int.Parse(areas[j]);
				instance.terminfo[j].decide_value = float.Parse(decides[j], CultureInfo.InvariantCulture);
				instance.terminfo[j].symbol = int.Parse(symbols[j]);
			}
			list.Add(instance);
		}
	}

	/// <summary>
	/// Linear search where the first matching id wins. An unknown id logs an error and returns
	/// null.
	/// </summary>
	public static AIINFO GetData(int id)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].id == id)
				return list[i];
		}
		Debug.LogError("*AIINFO GetData error : " + id + " doesn't exist");
		return null;
	}
}

// The AI rules an enemy runs, GameText/common/EnemyAIData: enemy id, AIData id, priority, lv (the enemy lv from which it applies)
[Serializable]
public class ENEMYAIINFO
{
	public int id;
	public int priority;
	public int lv;

	/// <summary>
	/// Rereads the file on every call, with no cache. Only rows whose first column equals id_enemy
	/// are kept, and an empty row ends the scan.
	/// </summary>
	public static List<ENEMYAIINFO> Read(int id_enemy)
	{
		List<ENEMYAIINFO> list = new List<ENEMYAIINFO>();
		string[] dataset = TxtReader.Read("GameText/common/", "EnemyAIData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < dataset.Length; i++)
		{
			if (dataset[i].Length <= 0)
				break;

			string[] values = dataset[i].Split(","[0]);
			if (int.Parse(values[0]) != id_enemy)
				continue;
			ENEMYAIINFO instance = new ENEMYAIINFO();
			instance.id = int.Parse(values[1]);
			instance.priority = int.Parse(values[2]);
			instance.lv = int.Parse(values[3]);
			list.Add(instance);
		}
		return list;
	}
}

// An AI rule run every time_value seconds, with its timer.
[Serializable]
public class TIMEAIINFO
{
	public AIINFO info;
	public MYTIME mytime = new MYTIME();
}

// A value handed out bit by bit over a time: Get() gives this frame's share, at least 1 while some is left, then 0.
[Serializable]
public class AI_VALUE_INT
{
	private int total;
	private int given;
	private float time;
	private float passed;

	public virtual void Init(int value, float time)
	{
		total = value;
		// Init restarts the hand-out from zero.
		given = 0;
		this.time = time;
		passed = 0;
	}

	/// <summary>
	/// With total 10, time 2 and 0.5 s per frame, this hands out 2, 3, 2, 3, so 10 by the fourth
	/// call and 0 afterwards. The given + 1 floor means a small total over a long time still pays 1
	/// per frame until it runs out. A time of 0 pays everything on the first call.
	/// </summary>
	public virtual int Get()
	{
		passed += Time.deltaTime;
		int now = passed >= time ? total : Mathf.Min(total, Mathf.Max(given + 1, (int)(total * passed / time)));
		int share = now - given;
		given = now;
		return share;
	}
}
