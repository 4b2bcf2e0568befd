/*
 * Holds one row of the BulletData table per instance and keeps every parsed row in the static
 * list. Read fills that list once from comma-separated rows, splitting semicolon columns into int
 * arrays. GetData then finds a row by id, and the Is* helpers test an integer against one of a
 * row's arrays. Assign makes a copy whose arrays are its own, so changing them leaves the cached
 * row untouched.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

[System.Serializable]

public class BULLETINFO
{
	public int id;
	public string sound_name;
	public bool sound_loop;
	public string id_model;

	public int rotate_type;
	public bool look_camera;
	public int collide_type;
	public int move_type;
	public string move_follow;
	public float move_speed;
	public float move_height;
	public float move_dis;

	public int[] disappear;
	public float existtime;
	public float size;
	public float lvup_size;
	public bool broken;

	public int effect_die_type;
	public string effect_die;
	public int[] emitter_createtime;
	public int emitter_max;

	public int[] emitter_exclude;
	public int[] emitter_id;
	public int[] skill_id;


    /// <summary>
    /// Shared cache filled by Read and searched by GetData; once it holds any row, Read returns
    /// without reading again.
    /// </summary>
    [NonSerialized] 
    public static List<BULLETINFO> list = new List<BULLETINFO>();

	/// <summary>
	/// Copies every field from src and clones the five int arrays, so the two objects never share
	/// an array; the strings can be shared because strings are immutable.
	/// </summary>
	public virtual void Assign(
		BULLETINFO src )
	{
		this.id = src.id;
		this.sound_name = src.sound_name;
		this.sound_loop = src.sound_loop;
		this.id_model = src.id_model;
		this.rotate_type = src.rotate_type;
		this.look_camera = src.look_camera;
		this.collide_type = src.collide_type;
		this.move_type = src.move_type;
		this.move_follow = src.move_follow;
		this.move_speed = src.move_speed;
		this.move_height = src.move_height;
		this.move_dis = src.move_dis;

		this.disappear = ((int[])src.disappear.Clone());
		this.existtime = src.existtime;
		this.size = src.size;
		this.lvup_size = src.lvup_size;
		this.broken = src.broken;
		this.effect_die_type = src.effect_die_type;
		this.effect_die = src.effect_die;
		this.emitter_createtime = ((int[])src.emitter_createtime.Clone());
		this.emitter_max = src.emitter_max;
		this.emitter_exclude = ((int[])src.emitter_exclude.Clone());
		this.emitter_id = ((int[])src.emitter_id.Clone());
		this.skill_id = ((int[])src.skill_id.Clone());
	}

	/// <summary>
	/// Linear exact-match search over emitter_exclude; false when no element equals id.
	/// </summary>
	public virtual bool IsEmitterExclude(
		int id )
	{
		for (int i = 0; i < emitter_exclude.Length; i++)
		{
			if (id == emitter_exclude[i])
				return true;
		}
		return false;
	}

	/// <summary>
	/// Same linear exact-match test, against the emitter_createtime values.
	/// </summary>
	public virtual bool IsEmitterCreateTime(
		int time )
	{
		for (int i = 0; i < emitter_createtime.Length; i++)
		{
			if (time == emitter_createtime[i])
				return true;
		}
		return false;
	}

	/// <summary>
	/// Same linear exact-match test, against the disappear values.
	/// </summary>
	public virtual bool IsDisappearTime(
		int time )
	{
		for (int i = 0; i < disappear.Length; i++)
		{
			if (time == disappear[i])
				return true;
		}
		return false;
	}

	public static void Read()
	{
		if (list.Count > 0)
			return;

		string[] dataset =
				TxtReader.Read("GameText/common/", "BulletData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < dataset.Length; i++)
		{
			// The first empty row ends the whole read, so rows after a blank line are never
			// loaded; rows already added stay in the list.
			if (dataset[i].Length <= 0)
				return;

			// ","[0] is the char ',', which selects the char overload of Split; idx walks the
			// columns in a fixed order, so the file's column order must match these assignments.
			string[] values = dataset[i].Split(","[0]);

			BULLETINFO instance = new BULLETINFO();

			int idx = 0;
			{
				instance.id = int.Parse(values[idx++]);
				instance.sound_name = values[idx++];
				// Only the value 1 gives true, and any other integer gives false; for broken
				// below, any non-zero value is true.
				instance.sound_loop = (int.Parse(values[idx++]) == 1 ? true : false);
				instance.id_model = values[idx++];
				instance.rotate_type = int.Parse(values[idx++]);
				instance.look_camera = (int.Parse(values[idx++]) == 1 ? true : false);
				instance.collide_type = int.Parse(values[idx++]);
				instance.move_type = int.Parse(values[idx++]);
				instance.move_follow = values[idx++];
				instance.move_speed = float.Parse(values[idx++], CultureInfo.InvariantCulture);
				instance.move_height = float.Parse(values[idx++], CultureInfo.InvariantCulture);
				instance.move_dis = float.Parse(values[idx++], CultureInfo.InvariantCulture);

				// A semicolon list such as "3;7;12" becomes {3, 7, 12}; an empty column splits to
				// one empty string, which int.Parse rejects, so each list column needs at least
				// one integer.
				string[] disappear = values[idx++].Split(";"[0]);
				instance.disappear = new int[disappear.Length];
				for (int j = 0; j < disappear.Length; j++)
					instance.disappear[j] = int.Parse(disappear[j]);

				instance.existtime = float.Parse(values[idx++], CultureInfo.InvariantCulture);
				instance.size = float.Parse(values[idx++], CultureInfo.InvariantCulture);
				instance.lvup_size = float.Parse(values[idx++], CultureInfo.InvariantCulture);
				instance.broken = int.Parse(values[idx++]) == 0 ? false : true;

				instance.effect_die_type = int.Parse(values[idx++]);
				instance.effect_die = values[idx++];

				string[] emitter_createtime = values[idx++].Split(";"[0]);
				instance.emitter_createtime = new int[emitter_createtime.Length];
				for (int j = 0; j < emitter_createtime.Length; j++)
					instance.emitter_createtime[j] = int.Parse(emitter_createtime[j]);

				instance.emitter_max = int.Parse(values[idx++]);

				string[] emitter_exclude = values[idx++].Split(";"[0]);
				instance.emitter_exclude = new int[emitter_exclude.Length];
				for (int j = 0; j < emitter_exclude.Length; j++)
					instance.emitter_exclude[j] = int.Parse(emitter_exclude[j]);

				string[] emitter_id = values[idx++].Split(";"[0]);
				instance.emitter_id = new int[emitter_id.Length];
				for (int j = 0; j < emitter_id.Length; j++)
					instance.emitter_id[j] = int.Parse(emitter_id[j]);

				string[] skill_id = values[idx++].Split(";"[0]);
				instance.skill_id = new int[skill_id.Length];
				for (int j = 0; j < skill_id.Length; j++)
					instance.skill_id[j] = int.Parse(skill_id[j]);

				list.Add(instance);

			}

		}
	}

	/// <summary>
	/// Returns the first row whose id matches, so later rows with a duplicate id are unreachable; a
	/// miss logs an error and returns null.
	/// </summary>
	public static BULLETINFO GetData(
		int id )
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].id == id)
				return list[i];
		}
		Debug.LogError("*BULLETINFO GetData error : " + id + " doesn't exist");
		return null;
	}

}
