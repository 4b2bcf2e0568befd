/*
 * MISSIONINFO.Read fills the shared list once from MissionData, one comma row per mission up to
 * the first empty row. term and term_count are ';' lists, and reply is true for any nonzero
 * number. choose_mission is a shared slot that nothing here sets. GetData searches by id_mission
 * only; on a miss it logs an error and returns null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// The stages, GameText/common/MissionData: id_mission, id_map, id_pop, type (0 with a difficulty gate), term (;), term_count (;), reply (1: unlocked for this run only)
[System.Serializable]
public class MISSIONINFO
{
	public int id_mission;
	public int id_map;
	public int id_pop;
	public int type;
	public int[] term;
	public int[] term_count;
	public bool reply;

	[NonSerialized] public static MISSIONINFO choose_mission;
	[NonSerialized] public static List<MISSIONINFO> list = new List<MISSIONINFO>();

	public static void Read()
	{
		if (list.Count > 0)
			return;

		string[] dataset = TxtReader.Read("GameText/common/", "MissionData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < dataset.Length; i++)
		{
			if (dataset[i].Length <= 0)
				return;

			string[] values = dataset[i].Split(","[0]);
			MISSIONINFO instance = new MISSIONINFO();
			int idx = 0;
			instance.id_mission = int.Parse(values[idx++]);
			instance.id_map = int.Parse(values[idx++]);
			instance.id_pop = int.Parse(values[idx++]);
			instance.type = int.Parse(values[idx++]);
			instance.term = Array.ConvertAll(values[idx++].Split(";"[0]), int.Parse);
			// term_count pairs with term by position; their lengths are not compared here.
			instance.term_count = Array.ConvertAll(values[idx++].Split(";"[0]), int.Parse);
			instance.reply = int.Parse(values[idx++]) != 0;
			list.Add(instance);
		}
	}

	public static MISSIONINFO GetData(int id)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].id_mission == id)
				return list[i];
		}
		Debug.LogError("*MISSIONINFO GetData error : " + id + " doesn't exist");
		return null;
	}
}
