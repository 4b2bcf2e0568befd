/*
 * Loads character role data from the RoleData text table into a shared static list once, and looks
 * it up by id. Each row carries movement and scoring values, a set of states the role ignores, and
 * a variable-length run of hit areas, each with its own hp and die/hurt effects.
 * Check_Invalidstate tests a state against that set, and Assign copies a record in depth.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

[System.Serializable]
public class ROLEAREAINFO
{
	public int hp;

	public string effect_die;

	public int frame_die;

	public string effect_hurt;

	public virtual void Assign(ROLEAREAINFO src)
	{
		hp = src.hp;
		effect_die = src.effect_die;
		frame_die = src.frame_die;
		effect_hurt = src.effect_hurt;
	}
}

[System.Serializable]
public class ROLEINFO
{
	public int id;

	public string id_model;

	public float size;

	public int score;

	public int avoid;

	public float speed_move;

	public float maxspeed_move;

	public float speed_run;

	public float maxspeed_run;

	public int[] invalid_state;

	public string id_meat;

	/// <summary>
	/// Hit areas in file order; Read fills it and Assign appends to it.
	/// </summary>
	public List<ROLEAREAINFO> list_areainfo = new List<ROLEAREAINFO>();

	[System.NonSerialized]
	public static List<ROLEINFO> list = new List<ROLEINFO>();

	public virtual void Assign(ROLEINFO src)
	{
		id = src.id;
		id_model = src.id_model;
		size = src.size;
		score = src.score;
		avoid = src.avoid;
		speed_move = src.speed_move;
		maxspeed_move = src.maxspeed_move;
		speed_run = src.speed_run;
		maxspeed_run = src.maxspeed_run;
		invalid_state = (int[])src.invalid_state.Clone();
		id_meat = src.id_meat;
		// Copies are appended to whatever areas this object already holds; the list is not cleared
		// first.
		for (int i = 0; i < src.list_areainfo.Count; i++)
		{
			ROLEAREAINFO roleareainfo = new ROLEAREAINFO();
			roleareainfo.Assign(src.list_areainfo[i]);
			list_areainfo.Add(roleareainfo);
		}
	}

	public virtual bool Check_Invalidstate(int state)
	{
		// State 0 is never reported as invalid, even if it is listed.
		if (state == 0)
		{
			return false;
		}
		for (int i = 0; i < invalid_state.Length; i++)
		{
			if (invalid_state[i] == state)
			{
				return true;
			}
		}
		return false;
	}

	public static void Read()
	{
		if (list.Count > 0)
		{
			return;
		}
		string[] lines = TxtReader.Read("GameText/common/", "RoleData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < lines.Length; i++)
		{
			if (lines[i].Length <= 0)
			{
				return;
			}
			string[] fields = lines[i].Split(","[0]);
			ROLEINFO info = new ROLEINFO();
			int idx = 0;
			info.id = int.Parse(fields[idx++]);
			info.id_model = fields[idx++];
			info.size = float.Parse(fields[idx++], CultureInfo.InvariantCulture);
			info.score = int.Parse(fields[idx++]);
			info.avoid = int.Parse(fields[idx++]);
			info.speed_move = float.Parse(fields[idx++], CultureInfo.InvariantCulture);
			info.maxspeed_move = float.Parse(fields[idx++], CultureInfo.InvariantCulture);
			info.speed_run = float.Parse(fields[idx++], CultureInfo.InvariantCulture);
			info.maxspeed_run = float.Parse(fields[idx++], CultureInfo.InvariantCulture);
			// Semicolon-separated state ids; every piece must parse as an int, so an empty column
			// makes int.Parse throw.
			string[] states = fields[idx++].Split(";"[0]);
			info.invalid_state = new int[states.Length];
			for (int j = 0; j < states.Length; j++)
			{
				info.invalid_state[j] = int.Parse(states[j]);
			}
			info.id_meat = fields[idx++];
			// After id_meat, areas follow as groups of hp, die effect, die frame and hurt effect
			// until the row ends; 11 fixed columns plus 8 more give two areas.
			while (idx < fields.Length)
			{
				ROLEAREAINFO areaInfo = new ROLEAREAINFO();
				areaInfo.hp = int.Parse(fields[idx++]);
				// An hp of 0 ends the area list early, and that group's other columns are not
				// read.
				if (areaInfo.hp == 0)
				{
					break;
				}
				areaInfo.effect_die = fields[idx++];
				areaInfo.frame_die = int.Parse(fields[idx++]);
				areaInfo.effect_hurt = fields[idx++];
				info.list_areainfo.Add(areaInfo);
			}
			list.Add(info);
		}
	}

	public static ROLEINFO GetData(int id)
	{
		int idx = 0;
		ROLEINFO result;
		while (true)
		{
			if (idx < list.Count)
			{
				if (list[idx].id != id)
				{
					idx++;
					continue;
				}
				result = list[idx];
				break;
			}
			// A missing id logs an error and returns null.
			Debug.LogError("*ROLEINFO GetData error : " + id + " doesn't exist");
			result = null;
			break;
		}

		return result;
	}
}
