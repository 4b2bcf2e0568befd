/*
 * Holds one row of the EmitterData table, with every parsed row cached in the static list. Read
 * loads the rows once, parsing twelve comma-separated columns per row and turning the id_create
 * column into an int array. GetData returns the first row with a given id, or null after logging
 * an error. Assign copies a row and clones id_create, so the copy's array is its own.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

[System.Serializable]

public class EMITTERINFO
{
	public int id;
	public int notice_type;
	public int notice_value;

	public int[] id_create;
	public int type;
	public int count;
	public float blanktime;
	public float lvup_blanktime;
	public int array_type;
	public int lvup_count;
	public float array_blank;
	public float array_angle;


    [NonSerialized]
	public static List<EMITTERINFO> list = new List<EMITTERINFO>();

	public virtual void Assign(
		EMITTERINFO src )
	{
		this.id = src.id;
		this.notice_type = src.notice_type;
		this.notice_value = src.notice_value;
		// The array is cloned so that later edits to either object's id_create do not reach the
		// other.
		this.id_create = ((int[])src.id_create.Clone());
		this.type = src.type;
		this.count = src.count;
		this.blanktime = src.blanktime;
		this.lvup_blanktime = src.lvup_blanktime;
		this.array_type = src.array_type;
		this.lvup_count = src.lvup_count;
		this.array_blank = src.array_blank;
		this.array_angle = src.array_angle;
	}

	public static void Read()
	{
		// Once any row is loaded, later calls return without reading again.
		if (list.Count > 0)
			return;

		string[] dataset =
				TxtReader.Read("GameText/common/", "EmitterData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < dataset.Length; i++)
		{
			// An empty row stops the read, and the rows after it are skipped.
			if (dataset[i].Length <= 0)
				return;

			string[] values = dataset[i].Split(","[0]);

			EMITTERINFO instance = new EMITTERINFO();

			int idx = 0;
			{
				instance.id = int.Parse(values[idx++]);
				instance.notice_type = int.Parse(values[idx++]);
				instance.notice_value = int.Parse(values[idx++]);

				// Semicolon-separated ids, for example "101;102" gives {101, 102}; an empty column
				// fails in int.Parse.
				string[] id_create = values[idx++].Split(";"[0]);
				instance.id_create = new int[id_create.Length];

				for (int j = 0; j < id_create.Length; j++)
					instance.id_create[j] = int.Parse(id_create[j]);

				instance.type = int.Parse(values[idx++]);
				instance.count = int.Parse(values[idx++]);
				instance.blanktime = float.Parse(values[idx++], CultureInfo.InvariantCulture);
				instance.lvup_blanktime = float.Parse(values[idx++], CultureInfo.InvariantCulture);
				instance.array_type = int.Parse(values[idx++]);
				instance.lvup_count = int.Parse(values[idx++]);
				instance.array_blank = float.Parse(values[idx++], CultureInfo.InvariantCulture);
				instance.array_angle = float.Parse(values[idx++], CultureInfo.InvariantCulture);

				list.Add(instance);

			}

		}
	}

	/// <summary>
	/// Linear search that returns the first match; an absent id, including any lookup made before
	/// Read has run, logs an error and returns null.
	/// </summary>
	public static EMITTERINFO GetData(
		int id )
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].id == id)
				return list[i];
		}
		Debug.LogError("*EMITTERINFO GetData error : " + id + " doesn't exist");
		return null;
	}

}
