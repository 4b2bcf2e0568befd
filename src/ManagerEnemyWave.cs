using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

// Sends the mission's enemy waves and answers the stage's limits, score lines and rewards, all read from
// GameText/common/Wave<id_mission>, one row a line (enums as numbers):
//   limit,<EM_STAGELIMIT>,<id>
//   score,<EM_SCOREADD>,<add>
//   award,<score_need>,<id;score_each;probability;count;max>,...
//   wave,<blank_wave>,<weather>,<gold_pop>,<gold_bonus>,<mushrooms_max>
//   solider|sergeant|king,<plus_speed>,<group_choose>,<send_first>,<send_blank>,<send_count>,<count_limit>,<count_total>,<group>,...
//     (of the wave above; a group is id;lv;proability for each of its enemies)
// A wave sends each kind send_count times (first after send_first, then every send_blank): each time group_choose of its
// groups, each enemy with its probability, at most count_total alive and count_limit in all. When all is sent and dead,
// the next wave follows after its blank_wave; the last wave repeats. Enemies get plus_speed more speed each wave.
[System.Serializable]
public class ManagerEnemyWave : MonoBehaviour
{
	[System.NonSerialized]
	public static ManagerEnemyWave self;
	public int final_mapid;
	public int wave_index;
	public int wave_total;
	public C_WAVEINFO waveinfo_now = new C_WAVEINFO();
	public List<C_WAVEINFO> list_wave = new List<C_WAVEINFO>();
	public List<C_STAGELIMIT> list_limit = new List<C_STAGELIMIT>();
	public List<C_SCOREADD> list_scoreadd = new List<C_SCOREADD>();
	public List<C_STAGEAWARD> list_award = new List<C_STAGEAWARD>();
	private MYTIME mytime_wave = new MYTIME();
	private MYTIME[] mytime_send = { new MYTIME(), new MYTIME(), new MYTIME() };
	private int[] count_alive = new int[3];
	private Dictionary<EnemyAI, int> ht_enemy = new Dictionary<EnemyAI, int>();

	public virtual void Awake()
	{
		self = this;
		// choose_mission must be set before this object awakes. The file needs at least one wave
		// row, since list_wave[0] is read right after.
		Read("Wave" + MISSIONINFO.choose_mission.id_mission);
		waveinfo_now.Assign(list_wave[0]);
		// Only the block is set here. The first blank_wave starts timing in Start.
		mytime_wave.Set_Block(waveinfo_now.blank_wave);
	}

	// when the battle starts, after the difficulty gate: the mission at the gate's level; the first wave's blank_wave runs from here
	public virtual void Start()
	{
		// For example, id_mission 101000 at level 2 gives 101002.
		final_mapid = MISSIONINFO.choose_mission.id_mission + ManagerStage.self.level;
		mytime_wave.Start();
	}

	public virtual void Read(string name)
	{
		string[] rows = TxtReader.Read("GameText/common/", name, (TxtReader.ReaderType)MyGameSetting.Read_Type);
		C_WAVEINFO wave = null;
		// The first empty row ends the read.
		for (int i = 0; i < rows.Length && rows[i].Length > 0; i++)
		{
			string[] cols = rows[i].Split(',');
			switch (cols[0])
			{
			case "limit":
				C_STAGELIMIT limit = new C_STAGELIMIT();
				limit.type = (EM_STAGELIMIT)System.Convert.ToInt32(cols[1]);
				limit.id = System.Convert.ToInt32(cols[2]);
				list_limit.Add(limit);
				break;
			case "score":
				C_SCOREADD scoreadd = new C_SCOREADD();
				scoreadd.type = (EM_SCOREADD)System.Convert.ToInt32(cols[1]);
				// Floats are parsed with the invariant culture, so "1.5" reads as 1.5 on
				// comma-decimal locales too.
				scoreadd.add = System.Convert.ToSingle(cols[2], CultureInfo.InvariantCulture);
				list_scoreadd.Add(scoreadd);
				break;
			case "award":
				C_STAGEAWARD award = new C_STAGEAWARD();
				award.score_need = System.Convert.ToInt32(cols[1]);
				for (int j = 2; j < cols.Length; j++)
				{
					string[] parts = cols[j].Split(';');
					C_AWARDDETAIL detail = new C_AWARDDETAIL();
					detail.id = System.Convert.ToInt32(parts[0]);
					detail.score_each = System.Convert.ToInt32(parts[1]);
					detail.probability = System.Convert.ToInt32(parts[2]);
					detail.count = System.Convert.ToInt32(parts[3]);
					detail.max = System.Convert.ToInt32(parts[4]);
					award.list_detail.Add(detail);
				}
				list_award.Add(award);
				break;
			case "wave":
				wave = new C_WAVEINFO();
				wave.blank_wave = System.Convert.ToSingle(cols[1], CultureInfo.InvariantCulture);
				wave.weather = System.Convert.ToInt32(cols[2]);
				wave.gold_pop = System.Convert.ToInt32(cols[3]);
				wave.gold_bonus = System.Convert.ToInt32(cols[4]);
				wave.mushrooms_max = System.Convert.ToInt32(cols[5]);
				list_wave.Add(wave);
				break;
			default:
				// Every other first column fills king. A kind row must follow a wave row, since
				// wave is still null before the first one.
				C_ENEMYSENDINFO send = cols[0] == "solider" ? wave.solider : cols[0] == "sergeant" ? wave.sergeant : wave.king;
				send.plus_speed = System.Convert.ToSingle(cols[1], CultureInfo.InvariantCulture);
				send.group_choose = System.Convert.ToInt32(cols[2]);
				send.send_first = System.Convert.ToSingle(cols[3], CultureInfo.InvariantCulture);
				send.send_blank = System.Convert.ToSingle(cols[4], CultureInfo.InvariantCulture);
				send.send_count = System.Convert.ToInt32(cols[5]);
				send.count_limit = System.Convert.ToInt32(cols[6]);
				send.count_total = System.Convert.ToInt32(cols[7]);
				send.group_total = cols.Length - 8;
				for (int j = 8; j < cols.Length; j++)
				{
					string[] parts = cols[j].Split(';');
					C_GROUPINFO group = new C_GROUPINFO();
					// Read in threes; one or two trailing values in a group are ignored.
					for (int k = 0; k + 2 < parts.Length; k += 3)
					{
						C_SINGLEINFO single = new C_SINGLEINFO();
						single.id = System.Convert.ToInt32(parts[k]);
						single.lv = System.Convert.ToInt32(parts[k + 1]);
						single.proability = System.Convert.ToInt32(parts[k + 2]);
						group.list_single.Add(single);
					}
					send.list_enemygroup.Add(group);
				}
				break;
			}
		}
	}

	public virtual void Update()
	{
		// End comes once, when blank_wave runs out. After that CheckEnd answers NoLoop, and the
		// code below runs every frame until the wave ends.
		MyTimeState state = mytime_wave.CheckEnd(false);
		if (state == MyTimeState.Run) return;
		C_ENEMYSENDINFO[] sends = { waveinfo_now.solider, waveinfo_now.sergeant, waveinfo_now.king };
		if (state == MyTimeState.End)
		{
			// This counts waves begun, so the first wave gives a speed factor of 1.
			wave_total++;
			for (int k = 0; k < 3; k++)
			{
				// The first send of each kind waits send_first.
				mytime_send[k].Set_Block(sends[k].send_first);
				mytime_send[k].Start();
			}
		}
		bool bEnd = true;
		for (int k = 0; k < 3; k++)
		{
			if (sends[k].send_count > 0 && sends[k].count_limit > 0)
			{
				bEnd = false;
				// The loop timer adds the old block to its start. Setting send_blank after End
				// spaces all later sends send_blank apart.
				if (mytime_send[k].CheckEnd(true) == MyTimeState.End)
				{
					mytime_send[k].Set_Block(sends[k].send_blank);
					Send(sends[k], k);
				}
			}
			if (count_alive[k] > 0) bEnd = false;
		}
		// A wave ends only when no kind has sends and count_limit left and no enemy of it is
		// alive.
		if (!bEnd) return;
		// After the last wave, the last one is sent again.
		if (wave_index < list_wave.Count - 1) wave_index++;
		waveinfo_now.Assign(list_wave[wave_index]);
		mytime_wave.Set_Block(waveinfo_now.blank_wave);
		mytime_wave.Start();
	}

	public virtual void Send(C_ENEMYSENDINFO send, int kind)
	{
		// A send uses up one send_count even if no enemy spawns.
		send.send_count--;
		// Picks come from a copy, so one send never takes the same group twice. A group_choose
		// above the group count takes them all.
		List<C_GROUPINFO> groups = new List<C_GROUPINFO>(send.list_enemygroup);
		for (int g = 0; g < send.group_choose && groups.Count > 0; g++)
		{
			int pick = Random.Range(0, groups.Count);
			foreach (C_SINGLEINFO single in groups[pick].list_single)
				if (count_alive[kind] < send.count_total && send.count_limit > 0 && Random.Range(0, 100) < single.proability)
					SetEnemyCreateInfo(single.id, single.lv, new Vector3(-99f, 0f, 0f), send, kind);
			groups.RemoveAt(pick);
		}
	}

	// an enemy of a wave's kind (send, kind) or, with null and -1, one outside the waves (made by a bullet)
	public virtual void SetEnemyCreateInfo(int id, int lv, Vector3 create_point, C_ENEMYSENDINFO send, int kind)
	{
		// The speed factor is 1 + plus_speed × (wave_total − 1). With plus_speed 0.1 in the third
		// wave that is 1.2. Without a send it is 1.
		EnemyAI enemy = RoleCreate.Enemy(id, lv, create_point, send == null ? 1f : 1f + send.plus_speed * (wave_total - 1));
		// Enemies made outside the waves are not counted toward any limit.
		if (kind < 0) return;
		ht_enemy[enemy] = kind;
		count_alive[kind]++;
		send.count_limit--;
	}

	public virtual void EnemyDie(EnemyAI enemy)
	{
		ManagerStage.self.Set_Kill(enemy.GetScore());
		int kind;
		// An enemy not in the table still scores but changes no count, so a second call for the
		// same enemy does nothing more.
		if (!ht_enemy.TryGetValue(enemy, out kind)) return;
		count_alive[kind]--;
		ht_enemy.Remove(enemy);
	}

	public virtual void GameOver() { enabled = false; }

	/// <summary>
	/// Index of the first limit of that type, or -1 if there is none.
	/// </summary>
	public virtual int CheckLimit(EM_STAGELIMIT type)
	{
		for (int i = 0; i < list_limit.Count; i++)
			if (list_limit[i].type == type) return i;
		return -1;
	}

	// the awards of every step whose score_need the score reaches
	public virtual List<List<C_AWARDDETAIL>> Get_ListReward(int score)
	{
		List<List<C_AWARDDETAIL>> list = new List<List<C_AWARDDETAIL>>();
		foreach (C_STAGEAWARD award in list_award)
			if (award.score_need <= score) list.Add(award.list_detail);
		return list;
	}
}
