/*
 * DEFAULTDATA.Read parses the first DefaultData row once into the shared DEFAULTDATA.info. It
 * walks the comma columns with one running index, so each column's place follows from the ones
 * before it. GAMETIMEINFO holds one shared instance, and SetGameTime grows its total and daily
 * counters by the same amount.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// A fresh install's save and the stage's constants: one row of GameText/common/DefaultData
// role, gold, kill, own item ids (;), own item counts (;), equip ids (; one a EM_ITEMCATEGORY), staff pair (;), bow pair (;), soundheap_kill, soundheap_gold, invincible
[System.Serializable]
public class DEFAULTDATA
{
	public int role;
	public int gold;
	public int kill;
	public OWNITEM[] own_item;
	public OWNITEM[] equip_item;
	public int[][] own_wpn;
	public int soundheap_kill;
	public int soundheap_gold;
	public int invincible;

	[NonSerialized]
	public static DEFAULTDATA info;

	public static void Read()
	{
		// info is set only after the whole row parses, so a parse failure leaves it null and the
		// next call tries again.
		if (info != null)
			return;

		string[] dataset = TxtReader.Read("GameText/common/", "DefaultData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		// Only the first row is used; an empty dataset throws here.
		string[] values = dataset[0].Split(","[0]);

		DEFAULTDATA instance = new DEFAULTDATA();
		int idx = 0;
		instance.role = int.Parse(values[idx++]);
		instance.gold = int.Parse(values[idx++]);
		instance.kill = int.Parse(values[idx++]);
		string[] ids = values[idx++].Split(";"[0]);
		// Counts pair with ids by position: 1001;2001 with 5;1 gives 5 of item 1001 and 1 of item
		// 2001.
		string[] counts = values[idx++].Split(";"[0]);
		instance.own_item = new OWNITEM[ids.Length];
		for (int i = 0; i < ids.Length; i++)
		{
			instance.own_item[i] = new OWNITEM();
			instance.own_item[i].id = int.Parse(ids[i]);
			instance.own_item[i].count = int.Parse(counts[i]);
		}
		ids = values[idx++].Split(";"[0]);
		instance.equip_item = new OWNITEM[ids.Length];
		for (int i = 0; i < ids.Length; i++)
		{
			instance.equip_item[i] = new OWNITEM();
			// Equipped items take only an id; their count stays 0.
			instance.equip_item[i].id = int.Parse(ids[i]);
		}
		instance.own_wpn = new int[(int)EM_WEAPONCATEGORY.max][];
		// There is one ';' column per weapon category, in enum order, so the columns after them
		// shift with EM_WEAPONCATEGORY.max.
		for (int i = 0; i < (int)EM_WEAPONCATEGORY.max; i++)
			instance.own_wpn[i] = Array.ConvertAll(values[idx++].Split(";"[0]), int.Parse);
		instance.soundheap_kill = int.Parse(values[idx++]);
		instance.soundheap_gold = int.Parse(values[idx++]);
		instance.invincible = int.Parse(values[idx++]);
		info = instance;
	}
}

// Play time: what GameSaveLoad keeps in slots 14-18.
[System.Serializable]
public class GAMETIMEINFO
{
	public DateTime FirstOpen;
	public DateTime PreOpen;
	public DateTime PreClose;
	public int total;
	public int daily;

	[NonSerialized]
	public static GAMETIMEINFO info = new GAMETIMEINFO();

	public static void SetGameTime(int time)
	{
		info.total += time;
		info.daily += time;
	}
}
