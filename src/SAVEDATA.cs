/*
 * Holds the player's progress in one static instance, data, made by Init, with a static per-role
 * star list kept beside it; the static helpers all act on data, so Init must run first. Gold and
 * kills each sit in two purses whose sum is what can be spent, and a spend that empties one purse
 * carries the rest into the other. Owned counts follow one sign rule: negative means owned for
 * good, positive counts uses left, zero means none. Purchases check the total gold, take it
 * through Show_me_gold, then record what was bought.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class OWNITEM
{
	public int id;
	public int count;
	public int max_carry;

	public virtual void Assign(OWNITEM src)
	{
		id = src.id;
		count = src.count;
		max_carry = src.max_carry;
	}
}

[Serializable]
public class C_OWN
{
	public int id;
	public int count;	// < 0 owned for good, > 0 uses left
}

[Serializable]
public class CL_WEAPONLV
{
	public int id;
	public int lv;
}

[Serializable]
public class MISSIONSAVEINFO
{
	public int id_mission;
	public int complete_count;
	public int go;
}

[Serializable]
public class C_ROLESTARPLUS
{
	public int id_role;
	public List<int> list_map = new List<int>();

	public virtual bool IsStarGet(int id_map) { return list_map.Contains(id_map); }
}

// The player's save: what GameSaveLoad writes to and reads from the numbered slots.
[Serializable]
public class SAVEDATA
{
	public static SAVEDATA data;
	public static List<C_ROLESTARPLUS> list_roleStarPlus = new List<C_ROLESTARPLUS>();

	public string version = "1.0";
	public int gold_normal;
	public int gold_iap;
	public int kill_normal;
	public int kill_iap;
	public int select_role;
	public int autofire = 1;
	public int mission_count = 1;
	public int firstbuy;
	public int mobileStar;
	public List<C_OWN> list_ownrole = new List<C_OWN>();
	public List<OWNITEM> list_ownitem = new List<OWNITEM>();
	/// <summary>
	/// There is one slot per EM_ITEMCATEGORY value, indexed by the enum's int; the constructor
	/// fills all four, and UnLoadItem replaces a slot rather than nulling it.
	/// </summary>
	public OWNITEM[] equip_item = new OWNITEM[4];
	public List<CL_WEAPONLV> list_ownwpn = new List<CL_WEAPONLV>();
	/// <summary>
	/// There are two lists indexed by EM_WEAPONCATEGORY, each built with two weapon-id slots that
	/// start at 0.
	/// </summary>
	public List<int>[] carry_wpn = new List<int>[2];
	public List<CL_WEAPONLV> list_seedLv = new List<CL_WEAPONLV>();
	public List<MISSIONSAVEINFO> list_mission = new List<MISSIONSAVEINFO>();
	public List<int> list_unlockstage = new List<int>();
	/// <summary>
	/// There is one list per RankData row; the _a set is used while autofire is 1, and the _m set
	/// is used otherwise.
	/// </summary>
	public List<int>[] list_score_a;
	public List<int>[] list_score_m;

	public SAVEDATA()
	{
		for (int i = 0; i < equip_item.Length; i++)
			equip_item[i] = new OWNITEM();
		for (int i = 0; i < carry_wpn.Length; i++)
			carry_wpn[i] = new List<int>(new int[2]);
		list_score_a = NewScores();
		list_score_m = NewScores();
	}

	static List<int>[] NewScores()
	{
		// RANKINFO.list must be loaded before any SAVEDATA is built; if it is empty, no score
		// lists exist and every score call throws.
		List<int>[] list = new List<int>[RANKINFO.list.Count];
		for (int i = 0; i < list.Length; i++)
			list[i] = new List<int>(new int[20]);
		return list;
	}

	public static void Init()
	{
		data = new SAVEDATA();
		// The star list is static and not part of data, so it has to be cleared separately.
		list_roleStarPlus.Clear();
	}

	//===== gold and kills: spending takes from the other purse when one runs out
	public virtual int AllGold() { return gold_normal + gold_iap; }

	public virtual void Show_me_gold(int value)
	{
		gold_normal += value;
		// Example: with gold_normal 30, gold_iap 50 and value -50, normal becomes -20, so iap
		// takes the -20 down to 30 and normal resets to 0.
		if (gold_normal < 0) { gold_iap += gold_normal; gold_normal = 0; }
	}

	public virtual void Show_me_Iapgold(int value)
	{
		gold_iap += value;
		// This mirrors Show_me_gold with the purses swapped: paid gold goes first and normal gold
		// covers any shortfall.
		if (gold_iap < 0) { gold_normal += gold_iap; gold_iap = 0; }
	}

	public static int getKill() { return data.kill_normal + data.kill_iap; }

	public static void showMeKill(int value)
	{
		data.kill_normal += value;
		if (data.kill_normal < 0) { data.kill_iap += data.kill_normal; data.kill_normal = 0; }
	}

	public static void showMeIapKill(int value)
	{
		data.kill_iap += value;
		if (data.kill_iap < 0) { data.kill_normal += data.kill_iap; data.kill_iap = 0; }
	}

	//===== roles
	public virtual int HasRole(int id)
	{
		// The returned count follows the sign rule: -1 for good, positive for uses left, and 0
		// when the role is absent or used up.
		foreach (C_OWN own in list_ownrole)
			if (own.id == id) return own.count;
		return 0;
	}

	public virtual void UnLockRole(int id, int count)
	{
		C_OWN own = list_ownrole.Find(o => o.id == id);
		if (own == null) { own = new C_OWN(); own.id = id; list_ownrole.Add(own); }
		// Once either the grant or the stored count is negative, the role stays -1; e.g. 3 then 2
		// gives 5, while -1 then 2 stays -1.
		if (count < 0 || own.count < 0) own.count = -1;
		else own.count += count;
		// This is called on every unlock, including for a role that is already owned.
		PLAYERUP.Add(id);
	}

	public static void UseRole()
	{
		C_OWN own = data.list_ownrole.Find(o => o.id == data.select_role);
		// Only a positive count is spent, so a role owned for good or one that is not owned stays
		// unchanged.
		if (own != null && own.count > 0) own.count--;
	}

	public static bool HasNewRole(List<int> list)
	{
		foreach (C_OWN own in data.list_ownrole)
			if ((own.count != 0) != list.Contains(own.id)) return true;
		return false;
	}

	//===== weapons
	public virtual CL_WEAPONLV getWeapon(int id) { return list_ownwpn.Find(w => w.id == id); }
	public virtual bool HasWeapon(int id) { return getWeapon(id) != null; }

	public virtual int getWpnLv(int id)
	{
		CL_WEAPONLV wpn = getWeapon(id);
		return wpn == null ? 0 : wpn.lv;
	}

	public virtual void BuyWeapon(int id, int gold)
	{
		// Nothing is charged or changed when gold is short or the weapon is already owned; a new
		// weapon starts at lv 0.
		if (AllGold() < gold || HasWeapon(id)) return;
		Show_me_gold(-gold);
		CL_WEAPONLV wpn = new CL_WEAPONLV();
		wpn.id = id;
		list_ownwpn.Add(wpn);
	}

	public virtual void upWpn(int id, int gold)
	{
		CL_WEAPONLV wpn = getWeapon(id);
		// The level stops at 7, and gold is taken only when the level actually rises.
		if (wpn == null || AllGold() < gold || wpn.lv >= 7) return;
		Show_me_gold(-gold);
		wpn.lv++;
	}

	public virtual bool IsCarry(EM_WEAPONCATEGORY category, int id) { return carry_wpn[(int)category].Contains(id); }
	/// <summary>
	/// slot must be 0 or 1, the size each carry list was built with; a larger slot throws.
	/// </summary>
	public virtual void CarryWeapon(EM_WEAPONCATEGORY category, int id, int slot) { carry_wpn[(int)category][slot] = id; }

	//===== items, summons (5xx) and seeds (3xxx); a count < 0 is owned for good
	public virtual OWNITEM GetOwnItem(int id) { return list_ownitem.Find(o => o.id == id); }

	public virtual bool CheckOwnItem(int id)
	{
		OWNITEM own = GetOwnItem(id);
		// An entry whose count has dropped to 0 stays in the list but counts as not owned.
		return own != null && own.count != 0;
	}

	public virtual bool CheckBuyItem(int id, int count, int gold)
	{
		OWNITEM own = GetOwnItem(id);
		if (AllGold() < gold) return false;
		if (own == null) return true;
		// Summon ids are in the 5xx range (id / 100 == 5, e.g. 512), so an existing entry blocks a
		// second purchase.
		if (id / 100 == 5) return false;	// a summon is bought once
		// The stack after buying must stay at or below 999: owning 995 and buying 5 passes, but
		// buying 6 is refused. An item already owned for good is accepted.
		return own.count < 0 || own.count + count <= 999;
	}

	public virtual int BuyItem(int id, int count, int gold)
	{
		OWNITEM own = GetOwnItem(id);
		// On refusal nothing is charged, and the current count is returned (0 when the item is not
		// owned).
		if (!CheckBuyItem(id, count, gold)) return own == null ? 0 : own.count;
		Show_me_gold(-gold);
		if (own == null) { own = new OWNITEM(); own.id = id; list_ownitem.Add(own); }
		if (count < 0 || own.count < 0) own.count = -1;
		else own.count += count;
		// Seed ids are in the 3xxx range (id / 1000 == 3); the first purchase also creates the
		// seed's level entry at lv 0, which UpSeed reads.
		if (id / 1000 == 3 && GetSeedLv(id) == null)
		{
			CL_WEAPONLV seed = new CL_WEAPONLV();
			seed.id = id;
			list_seedLv.Add(seed);
		}
		return own.count;
	}

	public virtual void UseItem(int id, int count)
	{
		OWNITEM own = GetOwnItem(id);
		// The owned stock and any equipped copy both drop, floored at 0; counts of -1 (owned for
		// good) are left as they are.
		if (own != null && own.count > 0) own.count = Mathf.Max(0, own.count - count);
		foreach (OWNITEM equip in equip_item)
			if (equip.id == id && equip.count > 0) equip.count = Mathf.Max(0, equip.count - count);
	}

	// 0 not owned, 1 already so, 2 changed
	public virtual int EquipItem(EM_ITEMCATEGORY category, int id, int max_carry)
	{
		OWNITEM own = GetOwnItem(id);
		if (own == null || own.count == 0) return 0;
		OWNITEM equip = equip_item[(int)category];
		// The equipped count is capped by max_carry, e.g. 12 owned with max_carry 5 equips 5; a
		// count of -1 stays -1 because it is the smaller value.
		int count = Mathf.Min(own.count, max_carry);
		if (equip.id == id && equip.count == count && equip.max_carry == max_carry) return 1;
		equip.id = id;
		equip.count = count;
		equip.max_carry = max_carry;
		return 2;
	}

	public virtual void UnLoadItem(EM_ITEMCATEGORY category)
	{
		equip_item[(int)category] = new OWNITEM();
	}

	public virtual void ReEquipItem()
	{
		// Each filled slot is applied again against current stock, and slots whose item has run
		// out (EquipItem returns 0) are unloaded; id 0 marks an empty slot.
		for (int i = 0; i < equip_item.Length; i++)
			if (equip_item[i].id != 0 && EquipItem((EM_ITEMCATEGORY)i, equip_item[i].id, equip_item[i].max_carry) == 0)
				UnLoadItem((EM_ITEMCATEGORY)i);
	}

	public virtual CL_WEAPONLV GetSeedLv(int id) { return list_seedLv.Find(s => s.id == id); }

	public virtual CL_WEAPONLV UpSeed(int id, int gold)
	{
		CL_WEAPONLV seed = GetSeedLv(id);
		// Precondition: GetSeedLv must find an entry, which BuyItem creates for a bought seed, and
		// CL_SEEDUPINFO must hold a row for id.
		if (AllGold() >= gold && CL_SEEDUPINFO.GetData(id).CanUp(seed.lv))
		{
			Show_me_gold(-gold);
			seed.lv++;
		}
		// The entry is returned whether or not it rose, so callers compare lv to see if the
		// upgrade happened.
		return seed;
	}

	//===== stages: term 0 kills, 1 gold; any other term is paid by billing
	public static int CheckStageStatus(int[] term, int[] term_count, int id)
	{
		// Returns 2 when the stage is already unlocked and 1 when every term is met now; a short
		// term, or a term type other than 0 and 1, gives 0. E.g. term {0,1} with counts {100,500}
		// needs 100 kills and 500 gold.
		if (data.list_unlockstage.Contains(id)) return 2;
		for (int i = 0; i < term.Length; i++)
		{
			if (term[i] == 0 && getKill() >= term_count[i]) continue;
			if (term[i] == 1 && data.AllGold() >= term_count[i]) continue;
			return 0;
		}
		return 1;
	}

	public static void UnLockStage(int[] term, int[] term_count, int id)
	{
		if (data.list_unlockstage.Contains(id)) return;
		for (int i = 0; i < term.Length; i++)
		{
			// Precondition: CheckStageStatus returned 1, because the terms are not checked again
			// here. Kills come from the paid purse first and gold from the normal purse first.
			if (term[i] == 0) showMeIapKill(-term_count[i]);
			if (term[i] == 1) data.Show_me_gold(-term_count[i]);
		}
		data.list_unlockstage.Add(id);
	}

	//===== scores, best first, per RankData row
	List<int>[] Scores() { return autofire == 1 ? list_score_a : list_score_m; }

	/// <summary>
	/// Index 0 holds the best score because NewScore keeps each list in descending order; map must
	/// be below the RankData row count.
	/// </summary>
	public virtual int GetHighScore(int map) { return Scores()[map][0]; }

	public virtual void NewScore(int map, int score)
	{
		List<int> list = Scores()[map];
		// The insert point is the first stored score strictly below the new one. E.g.
		// [90,70,50,...] with 70 inserts at index 2, after the equal score, and the last entry
		// drops so 20 remain. A score not above any entry is discarded.
		int i = list.FindIndex(s => s < score);
		if (i < 0) return;
		list.Insert(i, score);
		list.RemoveAt(list.Count - 1);
	}

	//===== stars
	public static C_ROLESTARPLUS GetRoleStarPlus(int id_role) { return list_roleStarPlus.Find(r => r.id_role == id_role); }

	public static bool IsStarGet(int id_role, int id_map)
	{
		C_ROLESTARPLUS plus = GetRoleStarPlus(id_role);
		return plus != null && plus.IsStarGet(id_map);
	}

	public static void SetStar(int id_role, int[] maps, bool save)
	{
		C_ROLESTARPLUS plus = GetRoleStarPlus(id_role);
		if (plus == null) { plus = new C_ROLESTARPLUS(); plus.id_role = id_role; list_roleStarPlus.Add(plus); }
		// Maps already marked are skipped, so the list holds no duplicates.
		foreach (int map in maps)
			if (!plus.list_map.Contains(map)) plus.list_map.Add(map);
		// The stars are written through GameSaveLoad only when save is true; otherwise they stay
		// in memory.
		if (save) GameSaveLoad.SaveMapStar();
	}

	public static void AddMobileStar(int count) { data.mobileStar += count; }
}
