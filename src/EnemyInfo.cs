/*
 * Loads enemy tuning rows from the EnemyData text table into a shared static list, once per
 * process, and looks them up by id. Read fills ENEMYROLEINFO.list from comma-separated lines in a
 * fixed column order. GetData scans that list, and Assign copies one record into another.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

[System.Serializable]
public class ENEMYROLEINFO
{
	public int id;

	public float size;

	public bool focus;

	public float trace_delay;

	public int showtype;

	public string[] sound_name;

	public int sound_probability;

	public string effect_create;

	public int effect_frame;

	public int trace_type;

	public float trace_rate;

	[System.NonSerialized]
	public static List<ENEMYROLEINFO> list = new List<ENEMYROLEINFO>();

	public virtual void Assign(ENEMYROLEINFO src)
	{
		id = src.id;
		size = src.size;
		focus = src.focus;
		trace_delay = src.trace_delay;
		showtype = src.showtype;
		// The array is cloned, so the copy and the source do not share sound name slots.
		sound_name = (string[])src.sound_name.Clone();
		sound_probability = src.sound_probability;
		effect_create = src.effect_create;
		effect_frame = src.effect_frame;
		trace_type = src.trace_type;
		trace_rate = src.trace_rate;
	}

	public static void Read()
	{
		// A filled list means the table was already loaded, so repeated calls do nothing.
		if (list.Count > 0)
		{
			return;
		}
		string[] lines = TxtReader.Read("GameText/common/", "EnemyData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < lines.Length; i++)
		{
			// An empty line ends loading, so rows after it are never read.
			if (lines[i].Length <= 0)
			{
				return;
			}
			string[] fields = lines[i].Split(","[0]);
			ENEMYROLEINFO info = new ENEMYROLEINFO();
			int idx = 0;
			info.id = int.Parse(fields[idx++]);
			info.size = float.Parse(fields[idx++], CultureInfo.InvariantCulture);
			// Any text other than exactly "0" counts as true.
			info.focus = fields[idx++] != "0";
			info.trace_delay = float.Parse(fields[idx++], CultureInfo.InvariantCulture);
			info.showtype = int.Parse(fields[idx++]);
			// One column holds several sound names separated by ';', so "a;b" gives two entries.
			string[] sounds = fields[idx++].Split(";"[0]);
			info.sound_name = new string[sounds.Length];
			for (int j = 0; j < sounds.Length; j++)
			{
				info.sound_name[j] = sounds[j];
			}
			info.sound_probability = int.Parse(fields[idx++]);
			info.effect_create = fields[idx++];
			info.effect_frame = int.Parse(fields[idx++]);
			info.trace_type = int.Parse(fields[idx++]);
			info.trace_rate = float.Parse(fields[idx++], CultureInfo.InvariantCulture);
			list.Add(info);
		}
	}

	public static ENEMYROLEINFO GetData(int id)
	{
		int idx = 0;
		ENEMYROLEINFO result;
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
			Debug.LogError("*ENEMYROLEINFO GetData error : " + id + " doesn't exist");
			result = null;
			break;
		}

		return result;
	}
}
