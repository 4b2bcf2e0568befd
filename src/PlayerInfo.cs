/*
 * Holds player-side data tables read from text files, plus per-player upgrade state. UPINFO rows
 * from PlayerUpData give, for each upgrade id, a value and a cost for each level. PLAYERROLEINFO
 * rows from PlayerData describe each playable character, including three sound entries and per-map
 * star score thresholds. PLAYERUP keeps a level for each upgrade id 1 to 9 plus the total points
 * spent, with one object per player id in a shared list. Read must run before GetData, Compute or
 * GetIdx, since those only search the static lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Globalization;

[System.Serializable]
public class PLAYERSOUNDINFO
{
	public string name;

	public int heap_value;

	public virtual void Assign(PLAYERSOUNDINFO src)
	{
		name = src.name;
		heap_value = src.heap_value;
	}
}

[System.Serializable]
public class UPINFO
{
	public int id;

	public int max;

	/// <summary>
	/// Indexed by level; Compute returns count[lv].
	/// </summary>
	public float[] count;

	public int[] need;

	[System.NonSerialized]
	public static List<UPINFO> list = new List<UPINFO>();

	public static void Read()
	{
		if (list.Count > 0)
		{
			return;
		}
		string[] lines = TxtReader.Read("GameText/common/", "PlayerUpData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < lines.Length; i++)
		{
			if (lines[i].Length <= 0)
			{
				return;
			}
			string[] fields = lines[i].Split(","[0]);
			UPINFO upInfo = new UPINFO();
			int idx = 0;
			upInfo.id = int.Parse(fields[idx++]);
			upInfo.max = int.Parse(fields[idx++]);
			// After id and max, each level takes two columns, value then need, so a row holds 2 +
			// 2*max fields; max 3 means 8 fields.
			upInfo.count = new float[upInfo.max];
			upInfo.need = new int[upInfo.max];
			for (int j = 0; j < upInfo.max; j++)
			{
				upInfo.count[j] = float.Parse(fields[idx++], CultureInfo.InvariantCulture);
				upInfo.need[j] = int.Parse(fields[idx++]);
			}
			list.Add(upInfo);
		}
	}

	public static UPINFO GetData(int id)
	{
		int idx = 0;
		UPINFO result;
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
			Debug.LogError("*UPINFO GetData error : " + id + " doesn't exist");
			result = null;
			break;
		}

		return result;
	}

	public static UPINFO GetData_Index(int idx)
	{
		if (idx < list.Count)
		{
			return list[idx];
		}
		return null;
	}

	public static float Compute(int id, int lv)
	{
		// A level of zero or below yields 0 without a lookup.
		if (lv <= 0)
		{
			return 0f;
		}
		UPINFO upInfo = GetData(id);
		if (upInfo != null)
		{
			// Levels past the table clamp to the last entry: with max 5, lv 7 reads count[4].
			lv = Mathf.Min(lv, upInfo.max - 1);
			return upInfo.count[lv];
		}
		return 0f;
	}
}

[System.Serializable]
public class PLAYERUP
{
	public int playerID;

	/// <summary>
	/// Maps upgrade id (a boxed int) to its current level; Reset seeds keys 1 to 9 with 0.
	/// </summary>
	public Hashtable up;

	/// <summary>
	/// Total levels bought across all upgrades; Up adds one and Reset(int) subtracts a whole
	/// upgrade's level.
	/// </summary>
	public int point;

	[System.NonSerialized]
	public static List<PLAYERUP> list = new List<PLAYERUP>();

	public virtual void Init(int playerID)
	{
		this.playerID = playerID;
		Reset();
	}

	public virtual int Up(int upID)
	{
		// upID must be a key seeded by Reset; the Hashtable stores boxed ints, so the value is
		// unboxed, incremented and stored back.
		int level = (int)up[upID];
		up[upID] = ++level;
		point++;
		return level;
	}
	
	public virtual int Reset(int resetID)
	{
		int level = (int)up[resetID];
		up[resetID] = 0;
		// Refunds every level of that upgrade: with point 5 and up[3] at 2, Reset(3) sets up[3] to
		// 0 and returns 3.
		point -= level;
		return point;
	}
	
	public virtual void Reset()
	{
		point = 0;
		// The table is created on first use, then cleared, so later resets reuse the same
		// Hashtable object.
		if (up == null)
		{
			up = new Hashtable();
		}
		up.Clear();
		up.Add(1, 0);
		up.Add(2, 0);
		up.Add(3, 0);
		up.Add(4, 0);
		up.Add(5, 0);
		up.Add(6, 0);
		up.Add(7, 0);
		up.Add(8, 0);
		up.Add(9, 0);
	}

	public static PLAYERUP GetData(int playerID)
	{
		int idx = 0;
		PLAYERUP result;
		while (true)
		{
			if (idx < list.Count)
			{
				if (list[idx].playerID != playerID)
				{
					idx++;
					continue;
				}
				result = list[idx];
				break;
			}
			// A missing player returns null without logging; Add uses that null to create the
			// entry.
			result = null;
			break;
		}

		return result;
	}
	
	/// <summary>
	/// Returns the existing entry for playerID or creates, resets and stores a new one, so repeated
	/// calls for the same id return the same object.
	/// </summary>
	public static PLAYERUP Add(int playerID)
	{
		PLAYERUP playerUp = GetData(playerID);
		if (playerUp == null)
		{
			playerUp = new PLAYERUP();
			playerUp.Init(playerID);
			list.Add(playerUp);
		}
		return playerUp;
	}

	public static int Up(int playerID, int upID)
	{
		PLAYERUP playerUp = GetData(playerID);
		if (playerUp != null)
		{
			return playerUp.Up(upID);
		}
		// -1 marks an unknown player id.
		return -1;
	}
}

[System.Serializable]
public class C_STARNEEDSCORE
{
	public int id;

	/// <summary>
	/// Three thresholds, indexed by the level argument of CanGetStar.
	/// </summary>
	public int[] score = new int[3];

	public virtual void Assign(C_STARNEEDSCORE src)
	{
		id = src.id;
		score = (int[])src.score.Clone();
	}
}

[System.Serializable]
public class PLAYERROLEINFO
{
	public int id;

	public int id_achievement;

	public int mat;

	public int pic;

	public int up_point;

	public int max_point;

	public int id_weapon;

	public int mp;

	public int mp_recover;

	public int skill;

	public bool skill_run;

	public int skill_cd;

	public int skill_mp;

	public int unlock_term;

	public int unlock_value;

	public int unlock_count;

	public int special_ability;

	public int special_value;

	public PLAYERSOUNDINFO[] soundinfo;

	public C_STARNEEDSCORE[] starNeedScore;

	[System.NonSerialized]
	public static List<PLAYERROLEINFO> list = new List<PLAYERROLEINFO>();

	public virtual void Assign(PLAYERROLEINFO src)
	{
		id = src.id;
		id_achievement = src.id_achievement;
		mat = src.mat;
		pic = src.pic;
		up_point = src.up_point;
		max_point = src.max_point;
		id_weapon = src.id_weapon;
		mp = src.mp;
		mp_recover = src.mp_recover;
		skill = src.skill;
		skill_run = src.skill_run;
		skill_cd = src.skill_cd;
		skill_mp = src.skill_mp;
		unlock_term = src.unlock_term;
		unlock_value = src.unlock_value;
		unlock_count = src.unlock_count;
		special_ability = src.special_ability;
		special_value = src.special_value;
		// Nested arrays are rebuilt element by element, so the copy shares no sound or score
		// objects with the source.
		soundinfo = new PLAYERSOUNDINFO[src.soundinfo.Length];
		int i = 0;
		while (i < soundinfo.Length)
		{
			soundinfo[i] = new PLAYERSOUNDINFO();
			soundinfo[i].Assign(src.soundinfo[i]);
			i++;
		}
		starNeedScore = new C_STARNEEDSCORE[src.starNeedScore.Length];
		i = 0;
		while (i < starNeedScore.Length)
		{
			starNeedScore[i] = new C_STARNEEDSCORE();
			starNeedScore[i].Assign(src.starNeedScore[i]);
			i++;
		}
	}

	public virtual bool CanGetStar(int map, int level, int score)
	{
		int idx = 0;
		bool result;
		while (true)
		{
			if (idx < starNeedScore.Length)
			{
				if (map != starNeedScore[idx].id)
				{
					idx++;
					continue;
				}
				// Only the first entry whose id matches map is checked. level indexes score and
				// must be 0 to 2, and a score equal to the threshold earns the star.
				if (score >= starNeedScore[idx].score[level])
				{
					result = true;
					break;
				}
				result = false;
				break;
			}
			result = false;
			break;
		}

		return result;
	}

	public virtual int[] GetStarNeedScore(int map)
	{
		int idx = 0;
		int[] result;
		while (true)
		{
			if (idx < starNeedScore.Length)
			{
				if (map != starNeedScore[idx].id)
				{
					idx++;
					continue;
				}
				// Returns the stored array itself, so callers writing to it change the table.
				result = starNeedScore[idx].score;
				break;
			}
			Debug.LogWarning("*PLAYERROLEINFO GetStarNeedScore warning - no map : " + map);
			result = null;
			break;
		}

		return result;
	}
	
	public static void Read()
	{
		if (list.Count > 0)
		{
			return;
		}
		string[] lines = TxtReader.Read("GameText/common/", "PlayerData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
		for (int i = 0; i < lines.Length; i++)
		{
			if (lines[i].Length <= 0)
			{
				return;
			}
			string[] fields = lines[i].Split(","[0]);
			PLAYERROLEINFO info = new PLAYERROLEINFO();
			int idx = 0;
			info.id = int.Parse(fields[idx++]);
			info.id_achievement = int.Parse(fields[idx++]);
			info.mat = int.Parse(fields[idx++]);
			info.pic = int.Parse(fields[idx++]);
			info.up_point = int.Parse(fields[idx++]);
			info.max_point = int.Parse(fields[idx++]);
			info.id_weapon = int.Parse(fields[idx++]);
			info.mp = int.Parse(fields[idx++]);
			info.mp_recover = int.Parse(fields[idx++]);
			info.skill = int.Parse(fields[idx++]);
			// Only exactly 1 enables skill_run; any other number gives false.
			info.skill_run = int.Parse(fields[idx++]) == 1;
			info.skill_cd = int.Parse(fields[idx++]);
			info.skill_mp = int.Parse(fields[idx++]);
			info.unlock_term = int.Parse(fields[idx++]);
			info.unlock_value = int.Parse(fields[idx++]);
			info.unlock_count = int.Parse(fields[idx++]);
			info.special_ability = int.Parse(fields[idx++]);
			info.special_value = int.Parse(fields[idx++]);
			// Columns 0 to 17 are the fixed ints, then three heap_value/name pairs fill columns 18
			// to 23.
			int count = 3;
			info.soundinfo = new PLAYERSOUNDINFO[count];
			for (int j = 0; j < count; j++)
			{
				info.soundinfo[j] = new PLAYERSOUNDINFO();
				info.soundinfo[j].heap_value = int.Parse(fields[idx++]);
				info.soundinfo[j].name = fields[idx++];
			}
			// Each remaining pair of columns is one map entry: 30 fields give (30 - 24) / 2 = 3
			// entries, and an odd leftover column is ignored.
			count = (fields.Length - idx) / 2;
			info.starNeedScore = new C_STARNEEDSCORE[count];
			for (int j = 0; j < count; j++)
			{
				info.starNeedScore[j] = new C_STARNEEDSCORE();
				info.starNeedScore[j].id = int.Parse(fields[idx++]);
				string[] scores = fields[idx++].Split(";"[0]);
				// A short score list only logs a message; the entry keeps its id and the zeros
				// from the array initializer.
				if (scores.Length < 3)
				{
					Debug.Log("* PlayerData read warning - starNeedScore. Player id : " + info.id);
				}
				else
				{
					info.starNeedScore[j].score[0] = int.Parse(scores[0]);
					info.starNeedScore[j].score[1] = int.Parse(scores[1]);
					info.starNeedScore[j].score[2] = int.Parse(scores[2]);
				}
			}
			list.Add(info);
		}
	}

	public static PLAYERROLEINFO GetData(int id)
	{
		int idx = 0;
		PLAYERROLEINFO result;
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
			Debug.LogError("*PLAYERROLEINFO GetData error : " + id + " doesn't exist");
			result = null;
			break;
		}

		return result;
	}

	public static PLAYERROLEINFO GetData_index(int idx)
	{
		if (idx < list.Count)
		{
			return list[idx];
		}
		return null;
	}

	/// <summary>
	/// Returns the position of id in list, or -1, for use with GetData_index.
	/// </summary>
	public static int GetIdx(int id)
	{
		int idx = 0;
		int result;
		while (true)
		{
			if (idx < list.Count)
			{
				if (list[idx].id != id)
				{
					idx++;
					continue;
				}
				result = idx;
				break;
			}
			result = -1;
			break;
		}

		return result;
	}
}
