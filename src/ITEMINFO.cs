/*
 * Five stage tables are each loaded once by Read from GameText/common into a static list and
 * looked up by id. Read takes one comma row per line, parses the columns in a fixed order with a
 * running index, and stops at the first empty row. GetData walks the list and returns the first
 * row with the id, so a duplicate row after it is never seen. On a miss most GetData methods log
 * an error and return null; EFFECTINFO's returns null without logging, and ITEMINFO.GetID_UseValue
 * maps an item_value back to its item id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

// Items popped in a stage, GameText/common/ItemData: id (type = id/1000: 1 gold, 2 scroll, 3 bullet, 4 staff, 5 bow, 6 mushroom), item_value, effect_name
[System.Serializable]
public class ITEMINFO
{
	/// <summary>
	/// For example, id 4003 gives 4003 / 1000 = 4, a staff.
	/// </summary>
	public int id;
	public int item_value;
	public string effect_name;

	/// <summary>
	/// The static list is shared by all callers and is filled here by Read.
	/// </summary>
	[NonSerialized]
	public static List<ITEMINFO> list = new List<ITEMINFO>();

	public static void Read()
	{
		// A second call keeps the rows already read; a file with no rows leaves the list empty, so
		// the next call reads it again.
		if (list.Count > 0)
			return;

		string[] dataset = TxtReader.Read("GameText/common/", "ItemData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < dataset.Length; i++)
		{
			// The first empty row ends the whole read; any rows after it are dropped.
			if (dataset[i].Length <= 0)
				return;

			// Splits on the comma, so effect_name cannot hold one; extra columns are ignored, and
			// too few throw IndexOutOfRangeException.
			string[] values = dataset[i].Split(","[0]);
			ITEMINFO instance = new ITEMINFO();
			int idx = 0;
			instance.id = int.Parse(values[idx++]);
			instance.item_value = int.Parse(values[idx++]);
			instance.effect_name = values[idx++];
			list.Add(instance);
		}
	}

	public static ITEMINFO GetData(int id)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].id == id)
				return list[i];
		}
		Debug.LogError("*ITEMINFO GetData error : " + id + " doesn't exist");
		return null;
	}

	// the item that carries this value (a weapon's item by the weapon id)
	public static int GetID_UseValue(int value)
	{
		// Returns the first row whose item_value matches; a miss logs an error and returns 0
		// rather than an id from the table.
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].item_value == value)
				return list[i].id;
		}
		// For example, with rows (4001, 3) and (4002, 3), value 3 returns 4001.
		Debug.LogError("*ITEMINFO GetID_UseValue error : " + value + " doesn't exist");
		return 0;
	}
}

// Effects, GameText/common/EffectData: id, pos (effect point name), follow, rotate (0/1)
[System.Serializable]
public class EFFECTINFO
{
	public int id;
	public string pos;
	public bool follow;
	public bool rotate;

	[NonSerialized]
	public static List<EFFECTINFO> list = new List<EFFECTINFO>();

	public static void Read()
	{
		if (list.Count > 0)
			return;

		string[] dataset = TxtReader.Read("GameText/common/", "EffectData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < dataset.Length; i++)
		{
			if (dataset[i].Length <= 0)
				return;

			string[] values = dataset[i].Split(","[0]);
			EFFECTINFO instance = new EFFECTINFO();
			int idx = 0;
			instance.id = int.Parse(values[idx++]);
			instance.pos = values[idx++];
			// Any nonzero number gives true and 0 gives false; a non-number throws
			// FormatException.
			instance.follow = int.Parse(values[idx++]) != 0;
			instance.rotate = int.Parse(values[idx++]) != 0;
			list.Add(instance);
		}
	}

	public static EFFECTINFO GetData(int id)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].id == id)
				return list[i];
		}
		// Unlike the other tables, a missing effect is not logged.
		return null;
	}
}

// What a bullet does to a role area it hits, GameText/common/BulletSkillData:
// id, target_type, target_term (;), affect_type, behavior_type, behavior_time, overtime, blanktime, effect_hit, ref_srctarget, ref_type, ref_value, ref_rate
[System.Serializable]
public class BULLETSKILLINFO
{
	public int id;
	public int target_type;
	public int[] target_term;
	public int affect_type;
	public int behavior_type;
	public float behavior_time;
	public float overtime;
	public float blanktime;
	public string effect_hit;
	public int ref_srctarget;
	public int ref_type;
	public float ref_value;
	public float ref_rate;

	[NonSerialized]
	public static List<BULLETSKILLINFO> list = new List<BULLETSKILLINFO>();

	public static void Read()
	{
		if (list.Count > 0)
			return;

		string[] dataset = TxtReader.Read("GameText/common/", "BulletSkillData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < dataset.Length; i++)
		{
			if (dataset[i].Length <= 0)
				return;

			string[] values = dataset[i].Split(","[0]);
			BULLETSKILLINFO instance = new BULLETSKILLINFO();
			int idx = 0;
			instance.id = int.Parse(values[idx++]);
			instance.target_type = int.Parse(values[idx++]);
			// A single value gives a one-element array; an empty column throws, since int.Parse
			// rejects an empty string.
			instance.target_term = Array.ConvertAll(values[idx++].Split(";"[0]), int.Parse);
			instance.affect_type = int.Parse(values[idx++]);
			instance.behavior_type = int.Parse(values[idx++]);
			// Floats use the invariant culture, so 0.5 parses the same on any locale; the ints use
			// the current culture.
			instance.behavior_time = float.Parse(values[idx++], CultureInfo.InvariantCulture);
			instance.overtime = float.Parse(values[idx++], CultureInfo.InvariantCulture);
			instance.blanktime = float.Parse(values[idx++], CultureInfo.InvariantCulture);
			instance.effect_hit = values[idx++];
			instance.ref_srctarget = int.Parse(values[idx++]);
			instance.ref_type = int.Parse(values[idx++]);
			instance.ref_value = float.Parse(values[idx++], CultureInfo.InvariantCulture);
			instance.ref_rate = float.Parse(values[idx++], CultureInfo.InvariantCulture);
			list.Add(instance);
		}
	}

	public static BULLETSKILLINFO GetData(int id)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].id == id)
				return list[i];
		}
		Debug.LogError("*BULLETSKILLINFO GetData error : " + id + " doesn't exist");
		return null;
	}
}

// A summon (its id is the summon item's and a RoleData row), GameText/common/CallData: id, call_continue, id_bullet, sound_name, trace_rate
[System.Serializable]
public class CALLINFO
{
	public int id;
	public float call_continue;
	public int id_bullet;
	public string sound_name;
	public float trace_rate;

	[NonSerialized]
	public static List<CALLINFO> list = new List<CALLINFO>();

	public static void Read()
	{
		if (list.Count > 0)
			return;

		string[] dataset = TxtReader.Read("GameText/common/", "CallData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < dataset.Length; i++)
		{
			if (dataset[i].Length <= 0)
				return;

			string[] values = dataset[i].Split(","[0]);
			CALLINFO instance = new CALLINFO();
			int idx = 0;
			instance.id = int.Parse(values[idx++]);
			instance.call_continue = float.Parse(values[idx++], CultureInfo.InvariantCulture);
			// id_bullet is stored as read; it is not checked against BULLETSKILLINFO here.
			instance.id_bullet = int.Parse(values[idx++]);
			instance.sound_name = values[idx++];
			instance.trace_rate = float.Parse(values[idx++], CultureInfo.InvariantCulture);
			list.Add(instance);
		}
	}

	public static CALLINFO GetData(int id)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].id == id)
				return list[i];
		}
		Debug.LogError("*CALLINFO GetData error : " + id + " doesn't exist");
		return null;
	}
}

// A little summon an emitter of type 3 drops, GameText/common/LittleCallData: id, effect (on death), speed, time_continue
[System.Serializable]
public class LITTLECALLINFO
{
	public int id;
	public int effect;
	public float speed;
	public float time_continue;

	[NonSerialized]
	public static List<LITTLECALLINFO> list = new List<LITTLECALLINFO>();

	public static void Read()
	{
		// Each table's Read guards on its own list, so the tables can be read in any order and
		// more than once.
		if (list.Count > 0)
			return;

		string[] dataset = TxtReader.Read("GameText/common/", "LittleCallData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < dataset.Length; i++)
		{
			if (dataset[i].Length <= 0)
				return;

			string[] values = dataset[i].Split(","[0]);
			LITTLECALLINFO instance = new LITTLECALLINFO();
			int idx = 0;
			instance.id = int.Parse(values[idx++]);
			// effect is stored as a number here, not as a name like BULLETSKILLINFO.effect_hit.
			instance.effect = int.Parse(values[idx++]);
			instance.speed = float.Parse(values[idx++], CultureInfo.InvariantCulture);
			instance.time_continue = float.Parse(values[idx++], CultureInfo.InvariantCulture);
			list.Add(instance);
		}
	}

	public static LITTLECALLINFO GetData(int id)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].id == id)
				return list[i];
		}
		// Each GetData repeats the same linear search, so the cost of a lookup grows with the
		// table's row count.
		Debug.LogError("*LITTLECALLINFO GetData error : " + id + " doesn't exist");
		return null;
	}
}
