/*
 * Loads two comma-separated tables: shop rows, sorted into four static lists by their leading
 * category, and seed level rows. Both readers stop at the first empty line, so rows after a blank
 * line are never loaded. Lookups by id scan the category's list and give null or -1 when nothing
 * matches. GetLv turns the total gold spent on a seed into a level by paying each level's price in
 * turn until the rest falls short.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

// The lobby's shelves, GameText/common/ShopItemData: category (0 seed, 1 summon, 2 item, other: coins), id, mat, pic, price, one_buy, max_carry, cd, create_pos, pig_baseRate, pig_addRate, pig_maxRate, pig_killValue
[System.Serializable]
public class SHOPITEMINFO
{
	public int id;
	public int mat;
	public int pic;
	public int price;
	public int one_buy;
	public int max_carry;
	public float cd;
	public string create_pos;
	public float pig_baseRate;
	public float pig_addRate;
	public float pig_maxRate;
	public int pig_killValue;

	[NonSerialized] public static List<SHOPITEMINFO> list_seed = new List<SHOPITEMINFO>();
	[NonSerialized] public static List<SHOPITEMINFO> list_summon = new List<SHOPITEMINFO>();
	[NonSerialized] public static List<SHOPITEMINFO> list_item = new List<SHOPITEMINFO>();
	[NonSerialized] public static List<SHOPITEMINFO> list_iap = new List<SHOPITEMINFO>();

	static List<SHOPITEMINFO> GetList(EM_ITEMCATEGORY category)
	{
		switch (category)
		{
			case EM_ITEMCATEGORY.seed: return list_seed;
			case EM_ITEMCATEGORY.summon: return list_summon;
			case EM_ITEMCATEGORY.item: return list_item;
		}
		// A category read from the file is cast without a check, so any value other than the three
		// cases lands in list_iap.
		return list_iap;
	}

	public static void Read()
	{
		// Only list_item guards the reload; once it has rows, later calls do nothing.
		if (list_item.Count > 0)
			return;

		string[] dataset = TxtReader.Read("GameText/common/", "ShopItemData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < dataset.Length; i++)
		{
			// Because this is a return and not a continue, the first empty line ends the whole
			// read.
			if (dataset[i].Length <= 0)
				return;

			// Indexing the one-character string gives the char separator. Each row needs all 13
			// fields, or the next index throws IndexOutOfRangeException.
			string[] values = dataset[i].Split(","[0]);
			SHOPITEMINFO instance = new SHOPITEMINFO();
			int idx = 0;
			EM_ITEMCATEGORY category = (EM_ITEMCATEGORY)int.Parse(values[idx++]);
			instance.id = int.Parse(values[idx++]);
			instance.mat = int.Parse(values[idx++]);
			instance.pic = int.Parse(values[idx++]);
			instance.price = int.Parse(values[idx++]);
			instance.one_buy = int.Parse(values[idx++]);
			instance.max_carry = int.Parse(values[idx++]);
			// Invariant culture makes "0.5" parse the same on devices whose locale writes decimals
			// with a comma.
			instance.cd = float.Parse(values[idx++], CultureInfo.InvariantCulture);
			instance.create_pos = values[idx++];
			instance.pig_baseRate = float.Parse(values[idx++], CultureInfo.InvariantCulture);
			instance.pig_addRate = float.Parse(values[idx++], CultureInfo.InvariantCulture);
			instance.pig_maxRate = float.Parse(values[idx++], CultureInfo.InvariantCulture);
			instance.pig_killValue = int.Parse(values[idx++]);
			GetList(category).Add(instance);
		}
	}

	public static SHOPITEMINFO GetData(EM_ITEMCATEGORY category, int id)
	{
		return GetList(category).Find(info => info.id == id);
	}

	public static SHOPITEMINFO GetItemData(int id) { return GetData(EM_ITEMCATEGORY.item, id); }

	/// <summary>
	/// An index past the end gives null, but a negative idx still reaches the list indexer and
	/// throws ArgumentOutOfRangeException.
	/// </summary>
	public static SHOPITEMINFO GetSeedData_index(int idx) { return idx < list_seed.Count ? list_seed[idx] : null; }
	public static SHOPITEMINFO GetSummonData_index(int idx) { return idx < list_summon.Count ? list_summon[idx] : null; }
	public static SHOPITEMINFO GetItemData_index(int idx) { return idx < list_item.Count ? list_item[idx] : null; }
	public static SHOPITEMINFO GetIapData_index(int idx) { return idx < list_iap.Count ? list_iap[idx] : null; }

	public static int GetSeedIdx(int id) { return list_seed.FindIndex(info => info.id == id); }
	public static int GetSummonIdx(int id) { return list_summon.FindIndex(info => info.id == id); }
	public static int GetItemIdx(int id) { return list_item.FindIndex(info => info.id == id); }

	// the icon textures a shelf uses: icon<kind>00, 01, ...
	public static int GetMatCount(EM_ITEMCATEGORY category)
	{
		int count = 0;
		foreach (SHOPITEMINFO info in GetList(category))
			count = Mathf.Max(count, info.mat + 1);
		return count;
	}
}

// A seed's levels, GameText/common/SeedUpData: id, upMaxLv, gold to reach each next lv (;), reduceRate at lv 1.. (;), collectValue by collect level (;)
[System.Serializable]
public class CL_SEEDUPINFO
{
	public int id;
	public int upMaxLv;
	public int[] gold;
	public float[] reduceRate;
	public int[] collectValue;
	public int collectMaxLv;

	[NonSerialized]
	public static List<CL_SEEDUPINFO> list = new List<CL_SEEDUPINFO>();

	public static void Read()
	{
		if (list.Count > 0)
			return;

		string[] dataset = TxtReader.Read("GameText/common/", "SeedUpData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < dataset.Length; i++)
		{
			if (dataset[i].Length <= 0)
				return;

			string[] values = dataset[i].Split(","[0]);
			CL_SEEDUPINFO instance = new CL_SEEDUPINFO();
			int idx = 0;
			instance.id = int.Parse(values[idx++]);
			instance.upMaxLv = int.Parse(values[idx++]);
			// Each ;-separated field becomes an array, e.g. "100;200;400" gives gold {100, 200,
			// 400}.
			instance.gold = Array.ConvertAll(values[idx++].Split(";"[0]), int.Parse);
			instance.reduceRate = Array.ConvertAll(values[idx++].Split(";"[0]), v => float.Parse(v, CultureInfo.InvariantCulture));
			instance.collectValue = Array.ConvertAll(values[idx++].Split(";"[0]), int.Parse);
			instance.collectMaxLv = instance.collectValue.Length;
			list.Add(instance);
		}
	}

	public static CL_SEEDUPINFO GetData(int id)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].id == id)
				return list[i];
		}
		// After logging, this returns null; GetLv and SAVEDATA.UpSeed use the result directly, so
		// the id must exist.
		Debug.LogError("*CL_SEEDUPINFO GetData error : " + id + " doesn't exist");
		return null;
	}

	/// <summary>
	/// With upMaxLv 3, levels 0, 1 and 2 can rise, so the level ends at 3.
	/// </summary>
	public virtual bool CanUp(int lv) { return lv < upMaxLv; }

	/// <summary>
	/// gold[lv] is the price of going from lv to lv + 1, so GetLv reads up to gold[upMaxLv - 1].
	/// </summary>
	public virtual int GetGold(int lv) { return gold[lv]; }

	// the lv that gold spent on a seed reaches
	public static int GetLv(int id, int spent)
	{
		CL_SEEDUPINFO info = GetData(id);
		int lv = 0;
		// Example: gold {100, 200, 400}, upMaxLv 3 and spent 350 pay 100 to reach lv 1 and 200 to
		// reach lv 2, leaving 50, which is below 400, so the result is lv 2.
		while (info.CanUp(lv) && spent >= info.gold[lv])
			spent -= info.gold[lv++];
		return lv;
	}
}
