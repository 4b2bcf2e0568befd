/*
 * Loads and saves the player's progress through the SaveLoad key-value store, filling the shared
 * static state in SAVEDATA, SoundManager, GAMETIMEINFO, ManagerRate, MyGameCenter and PLAYERUP.
 * Init must run once before anything reads that state. It either writes defaults on a first run or
 * reads every section back in a fixed order. Most values are stored twice: once as plain text and
 * once through SaveLoad.EnCode, under a second key. On load, a value is accepted only when
 * SaveLoad.DeCode of one copy equals the other copy. When they differ, the loader zeroes the
 * value, skips the entry or stops reading that section.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GameSaveLoad : MonoBehaviour
{
	/// <summary>
	/// Set by Init: true when this launch wrote fresh default data, false when existing data was
	/// loaded.
	/// </summary>
	public static bool bFirst = false;
	/// <summary>
	/// Splits the active code from the item list in the plain item string under key 21. LoadOwnItem
	/// splits on its first character.
	/// </summary>
	static string separator = "$"; // for active code


	/// <summary>
	/// SaveLoad and SAVEDATA are initialised before any key is read or written. SetFirstOpenTime
	/// decides the branch, and it also records the first-open time. So only the very first launch
	/// takes the default path, and later launches load.
	/// </summary>
	public static void Init(){

		SaveLoad.Init();
		SAVEDATA.Init();


		if (SetFirstOpenTime())
		{
			//===== 기본 캐릭터 설정
			SAVEDATA.data.select_role = DEFAULTDATA.info.role;
			// Default role and, in the Lite build, role 6030001 are unlocked before SaveOwnRole
			// writes the role list.
			SAVEDATA.data.UnLockRole(DEFAULTDATA.info.role, -1);
			if(Global.bLite) SAVEDATA.data.UnLockRole(6030001, -1);
			SaveOwnRole();

			//===== 기본 골드 설정
			SAVEDATA.data.Show_me_gold(DEFAULTDATA.info.gold);
			// Show_me_gold receives the default gold before SaveGold writes both the plain and the
			// encoded copies.
			SaveGold();

			//===== 기본 킬수 설정
			SAVEDATA.showMeKill(DEFAULTDATA.info.kill);
			SaveKill();

			//===== 기본 아이템 설정
			OWNITEM[] arrItem = DEFAULTDATA.info.own_item;
			// Each default item is bought at cost 0, then the whole owned-item list is saved once.
			for(int i = 0; i < arrItem.Length ; ++i)
				SAVEDATA.data.BuyItem(arrItem[i].id, arrItem[i].count, 0);
			SaveOwnItem();

			//===== 기본 착용 아이템 설정
			OWNITEM[] arrEquip = DEFAULTDATA.info.equip_item;
			// The array index doubles as the equipment category, so equip_item defaults must be
			// listed in EM_ITEMCATEGORY order.
			for (int i = 0; i < arrEquip.Length; ++i)
				SAVEDATA.data.EquipItem((EM_ITEMCATEGORY)i, arrEquip[i].id, 0);
			SaveEquipItem();

			//===== 기본 착용 무기 설정
			for(int j = 0; j < 2; ++j){
				SAVEDATA.data.BuyWeapon(DEFAULTDATA.info.own_wpn[j][0], 0);
				SAVEDATA.data.BuyWeapon(DEFAULTDATA.info.own_wpn[j][1], 0);
				SAVEDATA.data.CarryWeapon((EM_WEAPONCATEGORY)j, DEFAULTDATA.info.own_wpn[j][0], 0);
				SAVEDATA.data.CarryWeapon((EM_WEAPONCATEGORY)j, DEFAULTDATA.info.own_wpn[j][1], 1);
			}
			SaveOwnWeapon();
			SaveCarryWeapon();

			// vol
			SaveVol_Music();
			SaveVol_Sound();

			// version
			SaveVersion();
			// Writes the current contents of the score lists so that keys 28 to 31 exist for the
			// next launch.
			SaveScore();

			// stage
			SAVEDATA.UnLockStage(new int[]{0}, new int[]{0}, 101001); //첫스테이지 언락
			SaveStage();

			bFirst = true;
			Debug.Log("first in ? ");
		}
		else
		{
			// Load order matters. Version precedes LoadScore, which compares it with
			// MyGameSetting.ver. Gold precedes LoadOwnItem, which may add gold and save it. Roles
			// precede LoadUp, and items precede LoadSeedLv, because both build missing data from
			// those lists.
			LoadVersion();
			LoadOwnRole();
			LoadGold();
			LoadKill();
			LoadOwnItem();
			LoadEquipItem();
			LoadOwnWeapon();
			LoadCarryWeapon();
			LoadVol_Music();
			LoadVol_Sound();
			LoadAuto();
			LoadMissionCount();
			LoadMission();
			LoadScore();
			LoadTotalGameTime();
			LoadDailyGameTime();
			LoadPreOpenTime();
			LoadPreCloseTime();
			LoadRate();
			LoadFirstBuy();
			LoadAchievement();
			LoadStage();
			LoadUp();
			LoadSeedLv();
			LoadMapStar();
			LoadMobileStar();

			bFirst = false;
		}
	}


	//////////////////////////////////////////////////////////////////////////
	#region Save & Load
	public static void SaveGold()
	{
		// Keys 2 and 3 hold plain ints, and keys 22 and 23 hold their encoded strings. LoadGold
		// compares each pair.
		SaveLoad.SaveDataINT(-1, 2, SAVEDATA.data.gold_normal);
		SaveLoad.SaveDataINT(-1, 3, SAVEDATA.data.gold_iap);

		SaveLoad.SaveDataSTRING(-1, 22, SaveLoad.EnCode(SAVEDATA.data.gold_normal));
		SaveLoad.SaveDataSTRING(-1, 23, SaveLoad.EnCode(SAVEDATA.data.gold_iap));
	}
	/// <summary>
	/// Keeps each gold amount only when its plain and decoded copies agree, otherwise sets it to 0.
	/// Example: plain 500 with a check string decoding to 500 gives 500. A check decoding to 499
	/// gives 0. A missing check string with plain 500 leaves goldC at 0, so gold is also 0.
	/// </summary>
	public static void LoadGold()
	{
		int gold = SaveLoad.LoadDataINT(-1, 2, 0);
		int gold_iap = SaveLoad.LoadDataINT(-1, 3, 0);

		int goldC = default(int);
		string strGoldC = SaveLoad.LoadDataSTRING(-1, 22, string.Empty);
		// With no check string and gold of 0 or below, goldC stays 0. Gold then loads only if it
		// was exactly 0.
		if (strGoldC.Length > 0)	goldC = SaveLoad.DeCode(strGoldC);
		else if (gold > 0)			goldC = 0;
		
		if (gold != goldC)	SAVEDATA.data.gold_normal = 0;
		else				SAVEDATA.data.gold_normal = Mathf.Max(0, gold);

		int iapC = default(int);
		string strIapC = SaveLoad.LoadDataSTRING(-1, 23, string.Empty);
		if (strIapC.Length > 0)		iapC = SaveLoad.DeCode(strIapC);
		else if (gold_iap > 0)		iapC = 0;

		if (gold_iap != iapC)	SAVEDATA.data.gold_iap = 0;
		else					SAVEDATA.data.gold_iap = Mathf.Max(gold_iap);
	}

	/// <summary>
	/// Kill counts use the same plain-plus-encoded pairing as gold: keys 1 and 24 for kill_normal,
	/// keys 39 and 40 for kill_iap.
	/// </summary>
	public static void SaveKill()
	{
		SaveLoad.SaveDataINT(-1, 1, SAVEDATA.data.kill_normal);
		SaveLoad.SaveDataSTRING(-1, 24, SaveLoad.EnCode(SAVEDATA.data.kill_normal));

		SaveLoad.SaveDataINT(-1, 39, SAVEDATA.data.kill_iap);
		SaveLoad.SaveDataSTRING(-1, 40, SaveLoad.EnCode(SAVEDATA.data.kill_iap));
	}
	/// <summary>
	/// Same acceptance rule as LoadGold. A kill count loads only when its plain and decoded copies
	/// match, and is 0 otherwise.
	/// </summary>
	public static void LoadKill()
	{
		int kill = SaveLoad.LoadDataINT(-1, 1, 0);
		int kill_iap = SaveLoad.LoadDataINT(-1, 39, 0);

		int killC = default(int);
		string strKillC = SaveLoad.LoadDataSTRING(-1, 24, string.Empty);
		if (strKillC.Length > 0)	killC = SaveLoad.DeCode(strKillC);
		else if (kill > 0)			killC = 0;

		if (kill != killC)	SAVEDATA.data.kill_normal = 0;
		else				SAVEDATA.data.kill_normal = Mathf.Max(0, kill);


		int killIapC = default(int);
		string strKillIapC = SaveLoad.LoadDataSTRING(-1, 40, string.Empty);
		if (strKillIapC.Length > 0)	killIapC = SaveLoad.DeCode(strKillIapC);
		else if (kill_iap > 0)		killIapC = 0;

		if (kill_iap != killIapC)	SAVEDATA.data.kill_iap = 0;
		else						SAVEDATA.data.kill_iap = Mathf.Max(kill_iap);

	}

	public static void SaveVol_Music() {	SaveLoad.SaveDataFLOAT(-1, 10, SoundManager.vol_music);	}
	/// <summary>
	/// A missing entry gives a default volume of 0.5.
	/// </summary>
	public static void	LoadVol_Music() {	SoundManager.vol_music = SaveLoad.LoadDataFLOAT(-1, 10, 0.5f);	}

	public static void SaveVol_Sound() {	SaveLoad.SaveDataFLOAT(-1, 9, SoundManager.vol_sound);	}
	public static void	LoadVol_Sound() {	SoundManager.vol_sound = SaveLoad.LoadDataFLOAT(-1, 9, 0.5f);	}	

	/// <summary>
	/// Writes the four equipment slots as "id,count,max_carry#" per slot. Key 4 holds encoded
	/// fields and key 20 holds plain ones. The trailing '#' leaves an empty fifth piece when split.
	/// </summary>
	public static void SaveEquipItem()
	{
		string strEquip = null;
		string strEquipC = null;
		for (int i = 0; i < 4; ++i)
		{
			strEquip += (SaveLoad.EnCode(SAVEDATA.data.equip_item[i].id) + ",");
			strEquip += (SaveLoad.EnCode(SAVEDATA.data.equip_item[i].count) + ",");
			strEquip += (SaveLoad.EnCode(SAVEDATA.data.equip_item[i].max_carry) + "#");

			strEquipC += (SAVEDATA.data.equip_item[i].id + ",");
			strEquipC += (SAVEDATA.data.equip_item[i].count + ",");
			strEquipC += (SAVEDATA.data.equip_item[i].max_carry + "#");
		}

		SaveLoad.SaveDataSTRING(-1, 4, strEquip);
		SaveLoad.SaveDataSTRING(-1, 20, strEquipC);
	}

	public static void LoadEquipItem()
	{
		string strEquip = SaveLoad.LoadDataSTRING(-1, 4, string.Empty);
		// No saved equipment leaves equip_item as SAVEDATA.Init left it.
		if (strEquip.Length <= 0) return;

		string strEquipC = SaveLoad.LoadDataSTRING(-1, 20, string.Empty);
		string[] arrItem = strEquip.Split('#');
		string[] arrItemC = strEquipC.Split('#');

		// Piece counts must match between the two strings. Otherwise nothing is loaded.
		if (arrItem.Length != arrItemC.Length) return;

		for (int i = 0; i < arrItem.Length; ++i)
		{
			// The empty piece after the last '#' ends the loop. A slot whose fields disagree is
			// skipped with continue and keeps its previous value.
			if (arrItem[i].Length <= 0) return;
			string[] arrInfo = arrItem[i].Split(',');
			string[] arrInfoC = arrItemC[i].Split(',');

			int id = SaveLoad.DeCode(arrInfo[0]);
			// int.Parse throws on a non-numeric plain field, so a malformed key 20 aborts the
			// whole load.
			if (id != int.Parse(arrInfoC[0])) continue;
			int count = SaveLoad.DeCode(arrInfo[1]);
			if (count != int.Parse(arrInfoC[1])) continue;
			int max = SaveLoad.DeCode(arrInfo[2]);
			if (max != int.Parse(arrInfoC[2])) continue;

			SAVEDATA.data.equip_item[i].id = id;
			SAVEDATA.data.equip_item[i].count = count;
			SAVEDATA.data.equip_item[i].max_carry = max;

			// 1003(돈) 제거
			if (SAVEDATA.data.equip_item[i].id == 1003)
			{
				SAVEDATA.data.equip_item[i].id = 0;
				SAVEDATA.data.equip_item[i].count = 0;
				SAVEDATA.data.equip_item[i].max_carry = 0;
			}
		}
	}

	/// <summary>
	/// Key 51 holds the active code as plain text. LoadOwnItem reads it back and may overwrite it.
	/// </summary>
	public static void SaveActiveCode()
	{
		SaveLoad.SaveDataSTRING(-1, 51, ConfigActiveCode.GetCode());
	}
	public static void LoadActiveCode()
	{
		ConfigActiveCode.SetCode(SaveLoad.LoadDataSTRING(-1, 51, string.Empty));
	}
	/// <summary>
	/// Key 5 holds "id,count#" entries with encoded fields. Key 21 holds the active code, the '$'
	/// separator, then the same entries in plain text. Key 52 stores MyMath.MD5 of the whole key-21
	/// string plus a fixed suffix.
	/// </summary>
	public static void SaveOwnItem()
	{
		string strItem = null;
		string strItemC = ConfigActiveCode.GetCode() + separator;
		for (int i = 0; i < SAVEDATA.data.list_ownitem.Count; ++i)
		{
			strItem += (SaveLoad.EnCode(SAVEDATA.data.list_ownitem[i].id) + ",");
			strItem += (SaveLoad.EnCode(SAVEDATA.data.list_ownitem[i].count) + "#");

			strItemC += (SAVEDATA.data.list_ownitem[i].id + ",");
			strItemC += (SAVEDATA.data.list_ownitem[i].count + "#");
		}

		SaveLoad.SaveDataSTRING(-1, 5, strItem);
		SaveLoad.SaveDataSTRING(-1, 21, strItemC);
		// The hash covers the active-code prefix too. LoadOwnItem recomputes it from the current
		// code and the item part.
		SaveLoad.SaveDataSTRING(-1, 52, MyMath.MD5(strItemC + "SALT_PLACEHOLDER"));
	}

	/// <summary>
	/// Loads the active code first, then validates it against the prefix and hash stored with the
	/// item list before parsing items.
	/// </summary>
	public static void LoadOwnItem()
	{
		LoadActiveCode();

		string strItem = SaveLoad.LoadDataSTRING(-1, 5, string.Empty);
		string strItemC = SaveLoad.LoadDataSTRING(-1, 21, string.Empty);

		// A string without '$' gives a one-element array, and arrC[0] is then the whole item list.
		// This is why the else branch uses arrC[0] as the items.
		string[] arrC = strItemC.Split(separator[0]);
		string strCheck = SaveLoad.LoadDataSTRING(-1, 52, string.Empty);
		// Captured before any reset below, so the hash check uses the code that was loaded and not
		// "000000".
		string strActiveCode = ConfigActiveCode.GetCode();
		{
			// A loaded code that differs from the prefix stored with the items is replaced by
			// "000000" and saved. An empty loaded code skips this check.
			if(strActiveCode.Length > 0 && !strActiveCode.Equals(arrC[0]))
			{
				ConfigActiveCode.SetCode("000000");
				SaveActiveCode();
			}
		}
		if(arrC.Length > 1)
		if(strCheck.Length > 0 || strActiveCode.Length > 0)
		{
			// A hash mismatch only resets the active code. The items in arrC[1] are still parsed
			// below.
			if(!strCheck.Equals(MyMath.MD5(strActiveCode + separator + arrC[1] + "SALT_PLACEHOLDER")))
			{
				ConfigActiveCode.SetCode("000000");	
				SaveActiveCode();
			}
			strItemC = arrC[1];
		}
		else strItemC = arrC[0];


		// An empty encoded list stops here, after the active-code checks have already run.
		if (strItem.Length <= 0) return;

		string[] arrItem = strItem.Split('#');
		string[] arrItemC = strItemC.Split('#');

		if (arrItem.Length != arrItemC.Length) return;

		bool bChange = false;
		for (int i = 0; i < arrItem.Length; ++i)
		{
			// The trailing '#' produces an empty last piece, which ends the loop. Entries whose
			// two copies disagree are skipped.
			if (arrItem[i].Length <= 0) break;
			string[] arrInfo = arrItem[i].Split(',');
			string[] arrInfoC = arrItemC[i].Split(',');

			OWNITEM info = new OWNITEM();
			info.id = SaveLoad.DeCode(arrInfo[0]);
			if (info.id != int.Parse(arrInfoC[0])) continue;
			info.count = SaveLoad.DeCode(arrInfo[1]);
			if (info.count != int.Parse(arrInfoC[1])) continue;
			
			// Negative counts are raised to 0 except for ids 500–599 and ids whose thousands digit
			// is 3. For example, id 3005 with count -1 keeps -1, the value LoadSeedLv stores for
			// seed items.
			if (info.id < 500 || info.id >= 600)
				if (info.id/ 1000 != 3 && info.count < 0) info.count = 0;

			// Id 1003 is not kept as an item. Its count times 1000 goes to Show_me_gold, so count
			// 3 passes 3000. Gold is saved at once, and bChange makes the item list get rewritten
			// without it.
			if (info.id == 1003)
			{
				SAVEDATA.data.Show_me_gold(info.count * 1000);
				SaveGold();
				bChange = true;
			}
			else SAVEDATA.data.list_ownitem.Add(info);
		}

		if (bChange) SaveOwnItem();
	}

	/// <summary>
	/// Each role is "id;count," with key 6 encoded and key 25 plain. The separators are swapped
	/// compared with the item lists.
	/// </summary>
	public static void SaveOwnRole()
	{
		string strRole = null;
		string strRoleC = null;
		for (int i = 0; i < SAVEDATA.data.list_ownrole.Count; ++i)
		{
			strRole += (SaveLoad.EnCode(SAVEDATA.data.list_ownrole[i].id) + ";");
			strRole += (SaveLoad.EnCode(SAVEDATA.data.list_ownrole[i].count) + ",");

			strRoleC += (SAVEDATA.data.list_ownrole[i].id + ";");
			strRoleC += (SAVEDATA.data.list_ownrole[i].count + ",");
		}

		SaveLoad.SaveDataSTRING(-1, 6, strRole);
		SaveLoad.SaveDataSTRING(-1, 25, strRoleC);
	}

	public static void LoadOwnRole()
	{
		string strRole = SaveLoad.LoadDataSTRING(-1, 6, string.Empty);
		string strRoleC = SaveLoad.LoadDataSTRING(-1, 25, string.Empty);

		if (strRole.Length <= 0) return;

		string[] arrRole = strRole.Split(',');
		string[] arrRoleC = strRoleC.Split(',');

		// A count mismatch between the two strings only logs both lengths. No roles are loaded,
		// and the Lite role top-up below is also skipped.
		if (arrRole.Length != arrRoleC.Length)
			Debug.Log(arrRole.Length + ", " + arrRoleC.Length);
		else
		{
			for (int i = 0; i < arrRole.Length; ++i)
			{
				// The empty piece after the final ',' ends the loop. Roles whose copies disagree
				// are skipped.
				if (arrRole[i].Length <= 0) break;
				string[] arrInfo = arrRole[i].Split(';');
				string[] arrInfoC = arrRoleC[i].Split(';');

				C_OWN info = new C_OWN();
				info.id = SaveLoad.DeCode(arrInfo[0]);
				if (info.id != int.Parse(arrInfoC[0])) continue;
				info.count = SaveLoad.DeCode(arrInfo[1]);
				if (info.count != int.Parse(arrInfoC[1])) continue;

				SAVEDATA.data.list_ownrole.Add(info);
			}

			// In the Lite build, role 6030001 is added and saved if the loaded list lacks it,
			// matching the first-run defaults.
			if (Global.bLite && SAVEDATA.data.HasRole(6030001) == 0)
			{
				SAVEDATA.data.UnLockRole(6030001, -1);
				SaveOwnRole();
			}
		}

	}

	/// <summary>
	/// Unlike most pairs, key 43 holds the plain "id;lv," entries and key 44 the encoded ones.
	/// LoadOwnWeapon decodes from key 44 for this reason.
	/// </summary>
	public static void SaveOwnWeapon()
	{
		string strInfo = null;
		string strInfoC = null;
		for (int i = 0; i < SAVEDATA.data.list_ownwpn.Count; ++i)
		{
			strInfo += (SAVEDATA.data.list_ownwpn[i].id + ";" + SAVEDATA.data.list_ownwpn[i].lv+ ",");
			strInfoC += (SaveLoad.EnCode(SAVEDATA.data.list_ownwpn[i].id) + ";" + SaveLoad.EnCode(SAVEDATA.data.list_ownwpn[i].lv)+ ",");
		}

		SaveLoad.SaveDataSTRING(-1, 43, strInfo);
		SaveLoad.SaveDataSTRING(-1, 44, strInfoC);
	}

	public static void LoadOwnWeapon()
	{
		string strWeapon = null;
		string strWeaponC = null;
		strWeapon = SaveLoad.LoadDataSTRING(-1, 43, string.Empty);
		strWeaponC = SaveLoad.LoadDataSTRING(-1, 44, string.Empty);

		// When either level-aware key is empty, ids are read from keys 7 (encoded) and 26 (plain),
		// which no method here writes. Each gets level 0, and the list is saved under keys 43 and
		// 44.
		if (strWeapon.Length <= 0 || strWeaponC.Length <= 0)
		{
			string strNoLv = SaveLoad.LoadDataSTRING(-1, 7, string.Empty);
			string strNoLvC = SaveLoad.LoadDataSTRING(-1, 26, string.Empty);

			if (strNoLv.Length <= 0) Debug.LogWarning("*OwnWeapon Load warning - no weapon");
			else
			{
				string[] arrWeapon = strNoLv.Split(',');
				string[] arrWeaponC = strNoLvC.Split(',');
				// On a length mismatch the method returns before SaveOwnWeapon, so nothing is
				// written.
				if (arrWeapon.Length != arrWeaponC.Length) return;

				for (int i = 0; i < arrWeapon.Length; ++i)
				{
					if (arrWeapon[i].Length <= 0) break;
					
					int id = SaveLoad.DeCode(arrWeapon[i]);
					if (id != int.Parse(arrWeaponC[i])) continue;
					
					CL_WEAPONLV info = new CL_WEAPONLV();
					info.id = id;
					info.lv = 0;
					SAVEDATA.data.list_ownwpn.Add(info);
				}

				SaveOwnWeapon();
			}
		}
		else
		{
			string[] arrWeapon = strWeapon.Split(',');
			string[] arrWeaponC = strWeaponC.Split(',');
			if (arrWeapon.Length != arrWeaponC.Length) return;


			for (int i = 0; i < arrWeapon.Length; ++i)
			{
				// The empty piece after the final ',' returns. A weapon whose id or level
				// disagrees with its decoded copy is skipped.
				if (arrWeapon[i].Length <= 0) return;

				string[] arrInfo = arrWeapon[i].Split(';');
				string[] arrInfoC = arrWeaponC[i].Split(';');

				int id = int.Parse(arrInfo[0]);
				if (id != SaveLoad.DeCode(arrInfoC[0])) continue;
				int lv = int.Parse(arrInfo[1]);
				if (lv != SaveLoad.DeCode(arrInfoC[1])) continue;

				CL_WEAPONLV info = new CL_WEAPONLV();
				info.id = id;
				info.lv = lv;

				SAVEDATA.data.list_ownwpn.Add(info);
			}
		}
	}

	/// <summary>
	/// Two categories, each with two slots, written as "a;b;," per category. For example, ids 11
	/// and 12 in category 0 give "11;12;," in the plain key 27. Key 8 holds the encoded form.
	/// </summary>
	public static void SaveCarryWeapon()
	{
		string strCarry = null;
		string strCarryC = null;
		for (int i = 0; i < 2; ++i)
		{
			for(int j = 0; j < 2; ++j)
			{
				strCarry += SaveLoad.EnCode(SAVEDATA.data.carry_wpn[i][j]) + ";";
				strCarryC += SAVEDATA.data.carry_wpn[i][j] + ";";
			}
			strCarry += ",";
			strCarryC += ",";
		}

		SaveLoad.SaveDataSTRING(-1, 8, strCarry);
		SaveLoad.SaveDataSTRING(-1, 27, strCarryC);
	}

	public static void LoadCarryWeapon()
	{
		string strWeapon = SaveLoad.LoadDataSTRING(-1, 8, string.Empty);
		if (strWeapon.Length <= 0) Debug.LogWarning("*CarryWeapon Load warning - no weapon");
		else
		{
			string strWeaponC = SaveLoad.LoadDataSTRING(-1, 27, string.Empty);
			string[] arrWeapon = strWeapon.Split(',');
			string[] arrWeaponC = strWeaponC.Split(',');
			// Only when both strings split into the same number of categories is anything carried.
			if (arrWeapon.Length != arrWeaponC.Length) return;

			for (int i = 0; i < arrWeapon.Length; ++i)
			{
				if (arrWeapon[i].Length <= 0) return;

				string[] arrInfo = arrWeapon[i].Split(';');
				string[] arrInfoC = arrWeaponC[i].Split(';');

				// Each category splits into two ids plus an empty piece from the trailing ';',
				// which breaks the inner loop. The outer index is cast to EM_WEAPONCATEGORY and
				// the inner one is the slot.
				for (int j = 0; j < arrInfo.Length; ++j)
				{
					if (arrInfo[j].Length <= 0) break;

					int id = SaveLoad.DeCode(arrInfo[j]);
					if (id != int.Parse(arrInfoC[j])) continue;
					SAVEDATA.data.CarryWeapon((EM_WEAPONCATEGORY)i, id, j);
				}
			}
		}
	}

	/// <summary>
	/// For each RANKINFO.list entry, writes 20 scores per list as a ','-separated row ended by ';'.
	/// Key 28 holds plain list_score_a and key 29 its encoded copy. Keys 30 and 31 do the same for
	/// list_score_m.
	/// </summary>
	public static void SaveScore()
	{
		string strA = string.Empty;
		string strC = string.Empty;
		string strMA = string.Empty;
		string strMC = string.Empty;

		for(int i = 0; i < RANKINFO.list.Count; ++i)
		{	
			for(int j = 0; j < 20; j++){
				strA += (SAVEDATA.data.list_score_a[i][j].ToString() + ",");
				strC += (SaveLoad.EnCode(SAVEDATA.data.list_score_a[i][j]) + ",");

				strMA += (SAVEDATA.data.list_score_m[i][j].ToString() + ",");
				strMC += (SaveLoad.EnCode(SAVEDATA.data.list_score_m[i][j]) + ",");
			}
			strA += ";";
			strC += ";";
			strMA += ";";
			strMC += ";";
		}

		SaveLoad.SaveDataSTRING(-1, 28, strA);
		SaveLoad.SaveDataSTRING(-1, 29, strC);
		SaveLoad.SaveDataSTRING(-1, 30, strMA);
		SaveLoad.SaveDataSTRING(-1, 31, strMC);
	}

	public static void LoadScore()
	{
		// The list with tag 28 is loaded before tag 30. The version migration saves only on tag
		// 30, so both lists are migrated before SaveScore writes them.
		LoadScore(28, SAVEDATA.data.list_score_a);
		LoadScore(30, SAVEDATA.data.list_score_m);
	}

	/// <summary>
	/// Reads the plain row from tag and the encoded row from tag + 1, so each score list must
	/// occupy two adjacent keys.
	/// </summary>
	static void LoadScore(int tag, List<int>[] list)
	{
		string strScore = SaveLoad.LoadDataSTRING(-1, tag, string.Empty);
		string strScoreC = SaveLoad.LoadDataSTRING(-1, tag + 1, string.Empty);

		if (strScore.Length <= 0) Debug.LogWarning("*Score Load warning - no score");
		else
		{
			string[] arrScore = strScore.Split(';');
			string[] arrScoreC = strScoreC.Split(';');

			// With differing row counts the rows are not read, though the version migration below
			// still runs.
			if (arrScore.Length == arrScoreC.Length)
			for (int i = 0; i < arrScore.Length; ++i)
			{
				if (arrScore[i].Length <= 0) break;

				string[] arrS = arrScore[i].Split(',');
				string[] arrSC = arrScoreC[i].Split(',');

				for (int j = 0; j < arrS.Length; ++j)
				{
					if (arrS[j].Length <= 0) break;
					int score = SaveLoad.DeCode(arrSC[j]);
					// The first score whose copies disagree ends that row. Later scores in the row
					// keep their current values.
					if (score != int.Parse(arrS[j])) break;

					// The list is assigned by index, so each row must already hold at least as
					// many entries as were saved. List<int> throws otherwise.
					list[i][j] = score;
				}
			}

			// When the running version is "2.1" and differs from the loaded one, row 4 is moved
			// into row 3 and row 4 is zeroed.
			if(MyGameSetting.ver != SAVEDATA.data.version)
			if(MyGameSetting.ver == "2.1")
			{
				for (int i = 0; i < list[4].Count; ++i)
				{
					list[3][i] = list[4][i];
					list[4][i] = 0;
				}
				if (tag == 30) SaveScore();
			}
		}
	}

	public static void SaveVersion() { SaveLoad.SaveDataSTRING(-1, 0, MyGameSetting.ver); }
	/// <summary>
	/// A missing version loads as "1.0", which differs from any other running version and so can
	/// trigger the migration in LoadScore.
	/// </summary>
	public static void LoadVersion() { SAVEDATA.data.version = SaveLoad.LoadDataSTRING(-1, 0, "1.0");}

	public static void SaveAuto() { SaveLoad.SaveDataINT(-1, 11, SAVEDATA.data.autofire); }
	/// <summary>
	/// Autofire and mission count both default to 1 when absent.
	/// </summary>
	public static void LoadAuto() { SAVEDATA.data.autofire = SaveLoad.LoadDataINT(-1, 11, 1); }

	public static void SaveMissionCount() { SaveLoad.SaveDataINT(-1, 12, SAVEDATA.data.mission_count); }
	public static void LoadMissionCount() { SAVEDATA.data.mission_count = SaveLoad.LoadDataINT(-1, 12, 1); }

	/// <summary>
	/// Missions are stored as "id;complete_count;go," in plain text only, with no check copy.
	/// </summary>
	public static void SaveMission()
	{
		string strMission = null;
		for (int i = 0; i < SAVEDATA.data.list_mission.Count; ++i)
		{
			strMission += (SAVEDATA.data.list_mission[i].id_mission + ";");
			strMission += (SAVEDATA.data.list_mission[i].complete_count + ";");
			strMission += (SAVEDATA.data.list_mission[i].go + ",");
		}

		SaveLoad.SaveDataSTRING(-1, 13, strMission);
	}
	public static void LoadMission()
	{
		// The list is cleared first, so repeated loads do not duplicate entries. The empty piece
		// after the final ',' ends the loop.
		SAVEDATA.data.list_mission.Clear();
		string strMission = SaveLoad.LoadDataSTRING(-1, 13, string.Empty);
		string[] arrMission = strMission.Split(',');

		for (int i = 0; i < arrMission.Length; ++i)
		{
			if (arrMission[i].Length <= 0) return;
			string[] arrInfo = arrMission[i].Split(';');

			MISSIONSAVEINFO info = new MISSIONSAVEINFO();
			// int.Parse throws on malformed fields, and an entry with fewer than three parts
			// throws on the array index.
			info.id_mission = int.Parse(arrInfo[0]);
			info.complete_count = int.Parse(arrInfo[1]);
			info.go = int.Parse(arrInfo[2]);

			SAVEDATA.data.list_mission.Add(info);
		}
	}

	public static void SaveRate()
	{
		SaveLoad.SaveDataINT(-1, 33, ManagerRate.rate_count);
		SaveLoad.SaveDataINT(-1, 34, ManagerRate.rate);
	}

	public static void LoadRate()
	{
		ManagerRate.rate_count = SaveLoad.LoadDataINT(-1, 33, 0);
		ManagerRate.rate = SaveLoad.LoadDataINT(-1, 34, 0);
	}

	public static void SaveFirstBuy() { SaveLoad.SaveDataINT(-1, 35, SAVEDATA.data.firstbuy); }
	public static void LoadFirstBuy() { SAVEDATA.data.firstbuy = SaveLoad.LoadDataINT(-1, 35, 0); }

	/// <summary>
	/// Returns true only when key 14 is empty. In that case it stores now as first-open time and
	/// also saves now as the previous open and close times. The next call will find the key and
	/// return false.
	/// </summary>
	public static bool SetFirstOpenTime()
	{	// 최초 실행이면 true 리턴
		string strOpen = SaveLoad.LoadDataSTRING(-1, 14, string.Empty);
		bool bResult = default(bool);
		if (strOpen.Length > 0)
		{
			string[] arrTemp = strOpen.Split('/');
			// Expects six '/'-separated numbers passed to DateTime as year, month, day, hour,
			// minute and second. A malformed string throws.
			GAMETIMEINFO.info.FirstOpen = new DateTime(int.Parse(arrTemp[0]), int.Parse(arrTemp[1]), int.Parse(arrTemp[2]), int.Parse(arrTemp[3]), int.Parse(arrTemp[4]), int.Parse(arrTemp[5]));
			bResult = false;
		}
		else
		{
			GAMETIMEINFO.info.FirstOpen = DateTime.Now;
			GAMETIMEINFO.info.PreOpen = DateTime.Now;
			GAMETIMEINFO.info.PreClose = DateTime.Now;
			strOpen = Utility.DateTimeToString(DateTime.Now);
			SaveLoad.SaveDataSTRING(-1, 14, strOpen);
			SavePreOpenTime();
			SavePreCloseTime();
			bResult = true;
		}
		return bResult;
	}
	public static void SavePreOpenTime()
	{
		// 현재 시간 저장
		string strTime = Utility.DateTimeToString(GAMETIMEINFO.info.PreOpen);
		SaveLoad.SaveDataSTRING(-1, 15, strTime);
	}
	public static void LoadPreOpenTime()
	{
		// 현재 시간 로드
		string strOpen = SaveLoad.LoadDataSTRING(-1, 15, string.Empty);
		// A missing previous-open time falls back to the current time without saving it.
		if (strOpen.Length > 0)
		{
			string[] arrTemp = strOpen.Split('/');
			GAMETIMEINFO.info.PreOpen = new DateTime(int.Parse(arrTemp[0]), int.Parse(arrTemp[1]), int.Parse(arrTemp[2]),
				int.Parse(arrTemp[3]), int.Parse(arrTemp[4]), int.Parse(arrTemp[5]));
		}
		else GAMETIMEINFO.info.PreOpen = DateTime.Now;
	}

	public static void SavePreCloseTime()
	{
		// 현재 시간 저장
		string strTime = Utility.DateTimeToString(GAMETIMEINFO.info.PreClose);
		SaveLoad.SaveDataSTRING(-1, 16, strTime);
	}
	public static void LoadPreCloseTime()
	{
		// 현재 시간 로드
		string strOpen = SaveLoad.LoadDataSTRING(-1, 16, string.Empty);
		// A missing previous-close time falls back to the current time without saving it.
		if (strOpen.Length > 0)
		{
			string[] arrTemp = strOpen.Split('/');
			GAMETIMEINFO.info.PreClose = new DateTime(int.Parse(arrTemp[0]), int.Parse(arrTemp[1]), int.Parse(arrTemp[2]),
				int.Parse(arrTemp[3]), int.Parse(arrTemp[4]), int.Parse(arrTemp[5]));
		}
		else GAMETIMEINFO.info.PreClose = DateTime.Now;
	}

	public static void SaveTotalGameTime() { SaveLoad.SaveDataINT(-1, 18, GAMETIMEINFO.info.total); }
	public static void LoadTotalGameTime() { GAMETIMEINFO.info.total = SaveLoad.LoadDataINT(-1, 18, 0);}

	public static void SaveDailyGameTime() { SaveLoad.SaveDataINT(-1, 17, GAMETIMEINFO.info.daily); }
	public static void LoadDailyGameTime() { GAMETIMEINFO.info.daily = SaveLoad.LoadDataINT(-1, 17, 0); }

	/// <summary>
	/// Key 19 is written with the current time. LoadDailyPlay returns the raw string, or empty when
	/// absent, without parsing it.
	/// </summary>
	public static void SaveDailyPlay()
	{
		string strOpen = Utility.DateTimeToString(DateTime.Now);
		SaveLoad.SaveDataSTRING(-1, 19, strOpen);
	}
	public static string LoadDailyPlay() {	return SaveLoad.LoadDataSTRING(-1, 19, string.Empty);}


	/// <summary>
	/// Achievements are stored as plain ','-separated strings with a trailing comma.
	/// </summary>
	public static void SaveAchievement()
	{
		string strInfo = null;
		for(int i = 0; i < MyGameCenter.list_achievemet.Count; ++i)
		{
			strInfo += (MyGameCenter.list_achievemet[i] + ",");
		}
		SaveLoad.SaveDataSTRING(-1, 36, strInfo);
	}
	public static void LoadAchievement()
	{
		string strInfo = SaveLoad.LoadDataSTRING(-1, 36, string.Empty);
		// Clears the list first, then adds entries until the first empty piece, which is the one
		// after the trailing comma.
		MyGameCenter.list_achievemet.Clear();

		string[] arrInfo = strInfo.Split(',');
		for(int i = 0; i < arrInfo.Length; ++i)
		{
			if (arrInfo[i].Length == 0) return;
			MyGameCenter.list_achievemet.Add(arrInfo[i]);
		}
	}


	/// <summary>
	/// Unlocked stage ids go to key 37 encoded and key 38 plain, each followed by ','.
	/// </summary>
	public static void SaveStage()
	{
		string strInfo = null;
		string strInfoC = null;
		for(int i = 0; i < SAVEDATA.data.list_unlockstage.Count; ++i)
		{
			strInfo += (SaveLoad.EnCode(SAVEDATA.data.list_unlockstage[i]) + ",");
			strInfoC += (SAVEDATA.data.list_unlockstage[i] + ",");
		}
		SaveLoad.SaveDataSTRING(-1, 37, strInfo);
		SaveLoad.SaveDataSTRING(-1, 38, strInfoC);
	}

	public static void LoadStage()
	{
		string strStage = SaveLoad.LoadDataSTRING(-1, 37, string.Empty);
		string strStageC = SaveLoad.LoadDataSTRING(-1, 38, string.Empty);

		// An empty stage key unlocks both 101001 and 102001 and saves them.
		if (strStage.Length <= 0)
		{
			// 처음 실행시..
			SAVEDATA.UnLockStage(new int[] { 0 }, new int[] { 0 }, 101001); //첫스테이지 언락
			SAVEDATA.UnLockStage(new int[] { 0 }, new int[] { 0 }, 102001); //첫스테이지 언락
			SaveStage();
		}
		else
		{
			string[] arrStage = strStage.Split(',');
			string[] arrStageC = strStageC.Split(',');
			if (arrStage.Length != arrStageC.Length) return;

			for (int i = 0; i < arrStage.Length; ++i)
			{
				// Loading stops at the empty piece after the final ','. A stage whose copies
				// disagree is skipped.
				if (arrStage[i].Length <= 0) return;

				int stage = SaveLoad.DeCode(arrStage[i]);
				if (stage != int.Parse(arrStageC[i])) continue;

				SAVEDATA.UnLockStage(new int[] { 0 }, new int[] { 0 }, stage);
			}
		}
	}

	/// <summary>
	/// Each player is written as "playerID,point,key;value,...,#". Key 41 is plain and key 42
	/// encoded. Hashtable keys and values are cast to int when encoded, so they must be ints.
	/// </summary>
	public static void SaveUp()
	{
		string strUp = string.Empty;
		string strUpC = string.Empty;
		for (int i = 0; i < PLAYERUP.list.Count; ++i)
		{
			PLAYERUP player = PLAYERUP.list[i];
			strUp += player.playerID + ",";
			strUpC += SaveLoad.EnCode(player.playerID) + ",";
			strUp += player.point + ",";
			strUpC += SaveLoad.EnCode(player.point) + ",";
			foreach (DictionaryEntry entry in player.up)
			{
				strUp += entry.Key + ";";
				strUp += entry.Value + ",";
				strUpC += SaveLoad.EnCode((int)entry.Key) + ";";
				strUpC += SaveLoad.EnCode((int)entry.Value) + ",";
			}
			strUp += "#";
			strUpC += "#";
		}
		SaveLoad.SaveDataSTRING(-1, 41, strUp);
		SaveLoad.SaveDataSTRING(-1, 42, strUpC);
	}

	public static void LoadUp()
	{
		string strUp = SaveLoad.LoadDataSTRING(-1, 41, string.Empty);
		string strUpC = SaveLoad.LoadDataSTRING(-1, 42, string.Empty);

		// With no saved data, an upgrade entry is created for every owned role. This relies on
		// LoadOwnRole having run first.
		if (strUp.Length <= 0)
		{
			for (int i = 0; i < SAVEDATA.data.list_ownrole.Count; ++i)
				PLAYERUP.Add(SAVEDATA.data.list_ownrole[i].id);
			SaveUp();
		}
		else
		{
			string[] arrPlayer = strUp.Split('#');
			string[] arrPlayerC = strUpC.Split('#');
			// Any mismatch in this branch returns at once. Players already added stay in
			// PLAYERUP.list, while the failing player and all later ones are dropped.
			if (arrPlayer.Length != arrPlayerC.Length)
				return;
			for (int i = 0; i < arrPlayer.Length; ++i)
			{
				if (arrPlayer[i].Length <= 0 || arrPlayerC[i].Length <= 0)
					return;
				string[] arrInfo = arrPlayer[i].Split(',');
				string[] arrInfoC = arrPlayerC[i].Split(',');
				int playerID = int.Parse(arrInfo[0]);
				if (playerID != SaveLoad.DeCode(arrInfoC[0]))
					return;
				int point = int.Parse(arrInfo[1]);
				if (point != SaveLoad.DeCode(arrInfoC[1]))
					return;
				Hashtable up = new Hashtable();
				// Fields from index 2 are key;value pairs. The empty field before '#' ends them.
				for (int j = 2; j < arrInfo.Length; ++j)
				{
					if (arrInfo[j].Length <= 0)
						break;
					string[] arrPair = arrInfo[j].Split(';');
					string[] arrPairC = arrInfoC[j].Split(';');
					int key = int.Parse(arrPair[0]);
					if (key != SaveLoad.DeCode(arrPairC[0]))
						return;
					int value = int.Parse(arrPair[1]);
					if (value != SaveLoad.DeCode(arrPairC[1]))
						return;
					up.Add(key, value);
				}
				PLAYERUP playerup = new PLAYERUP();
				playerup.playerID = playerID;
				playerup.point = point;
				playerup.up = (Hashtable)up.Clone();
				PLAYERUP.list.Add(playerup);
			}
		}
	}

	/// <summary>
	/// Seed levels go to key 45 as plain "id;lv," and to key 46 encoded.
	/// </summary>
	public static void SaveSeedLv()
	{
		string strSeed = string.Empty;
		string strSeedC = string.Empty;
		for (int i = 0; i < SAVEDATA.data.list_seedLv.Count; ++i)
		{
			CL_WEAPONLV seed = SAVEDATA.data.list_seedLv[i];
			strSeed = strSeed + seed.id + ";";
			strSeedC = strSeedC + SaveLoad.EnCode(seed.id) + ";";
			strSeed = strSeed + seed.lv + ",";
			strSeedC = strSeedC + SaveLoad.EnCode(seed.lv) + ",";
		}
		SaveLoad.SaveDataSTRING(-1, 45, strSeed);
		SaveLoad.SaveDataSTRING(-1, 46, strSeedC);
	}

	public static void LoadSeedLv()
	{
		string strSeed = SaveLoad.LoadDataSTRING(-1, 45, string.Empty);
		string strSeedC = SaveLoad.LoadDataSTRING(-1, 46, string.Empty);
		// With no seed data, every owned item whose id has thousands digit 3 gets a seed level
		// from CL_SEEDUPINFO.GetLv. The price times count is passed, for example price 100 and
		// count 4 passes 400. Then both items and seeds are saved.
		if (strSeed.Length <= 0)
		{
			for (int i = 0; i < SAVEDATA.data.list_ownitem.Count; ++i)
			{
				OWNITEM ownitem = SAVEDATA.data.list_ownitem[i];
				if (ownitem.id / 1000 == 3)
				{
					CL_WEAPONLV seed = new CL_WEAPONLV();
					CL_SEEDUPINFO data = CL_SEEDUPINFO.GetData(ownitem.id);
					seed.id = ownitem.id;
					seed.lv = CL_SEEDUPINFO.GetLv(ownitem.id, SHOPITEMINFO.GetData(EM_ITEMCATEGORY.seed, ownitem.id).price * ownitem.count);
					// A count of -1 marks a seed item. LoadOwnItem leaves negative counts in place
					// for ids with thousands digit 3.
					ownitem.count = -1;
					SAVEDATA.data.list_seedLv.Add(seed);
				}
			}
			SaveOwnItem();
			SaveSeedLv();
		}
		else
		{
			string[] arrSeed = strSeed.Split(',');
			string[] arrSeedC = strSeedC.Split(',');
			if (arrSeed.Length != arrSeedC.Length)
				return;
			bool bChange = false;
			for (int i = 0; i < arrSeed.Length; ++i)
			{
				// Any empty piece, including the one after the final ',', or any disagreement ends
				// the load. Seeds already added are kept, but the item save below is then skipped.
				if (arrSeed[i].Length <= 0 || arrSeedC[i].Length <= 0)
					return;
				string[] arrInfo = arrSeed[i].Split(';');
				string[] arrInfoC = arrSeedC[i].Split(';');
				int id = int.Parse(arrInfo[0]);
				if (id != SaveLoad.DeCode(arrInfoC[0]))
					return;
				int lv = int.Parse(arrInfo[1]);
				if (lv != SaveLoad.DeCode(arrInfoC[1]))
					return;
				CL_WEAPONLV seed = new CL_WEAPONLV();
				seed.id = id;
				seed.lv = lv;
				SAVEDATA.data.list_seedLv.Add(seed);
				// A seed that has no matching owned item is bought with count -1 at cost 0. Items
				// are saved once at the end, and only when at least one seed was bought.
				if (SAVEDATA.data.GetOwnItem(id) == null)
				{
					bChange = true;
					SAVEDATA.data.BuyItem(id, -1, 0);
				}
			}
			if (!bChange)
				return;
			SaveOwnItem();
		}
	}

	/// <summary>
	/// Each role is written as "role;map;map,...," with one id per map in list_map. Key 47 is plain
	/// and key 48 encoded.
	/// </summary>
	public static void SaveMapStar()
	{
		string strStar = string.Empty;
		string strStarC = string.Empty;
		for (int i = 0; i < SAVEDATA.list_roleStarPlus.Count; ++i)
		{
			C_ROLESTARPLUS roleStar = SAVEDATA.list_roleStarPlus[i];
			strStar += roleStar.id_role;
			strStarC += SaveLoad.EnCode(roleStar.id_role);
			for (int j = 0; j < roleStar.list_map.Count; ++j)
			{
				strStar += ";";
				strStar += roleStar.list_map[j];
				strStarC += ";";
				strStarC += SaveLoad.EnCode(roleStar.list_map[j]);
			}
			strStar += ",";
			strStarC += ",";
		}
		SaveLoad.SaveDataSTRING(-1, 47, strStar);
		SaveLoad.SaveDataSTRING(-1, 48, strStarC);
	}

	public static void LoadMapStar()
	{
		string strStar = SaveLoad.LoadDataSTRING(-1, 47, string.Empty);
		string strStarC = SaveLoad.LoadDataSTRING(-1, 48, string.Empty);
		if (strStar.Length <= 0 || strStarC.Length <= 0)
			return;
		string[] arrRole = strStar.Split(',');
		string[] arrRoleC = strStarC.Split(',');
		if (arrRole.Length != arrRoleC.Length)
			return;
		for (int i = 0; i < arrRole.Length; ++i)
		{
			if (arrRole[i].Length <= 0)
				return;
			string[] arrInfo = arrRole[i].Split(';');
			string[] arrInfoC = arrRoleC[i].Split(';');
			int idRole = int.Parse(arrInfo[0]);
			if (idRole != SaveLoad.DeCode(arrInfoC[0]))
				return;
			// Every field after the role id is a map id. A role with no maps yields an empty
			// array.
			int[] arrMap = new int[arrInfo.Length - 1];
			for (int j = 0; j < arrMap.Length; ++j)
			{
				arrMap[j] = int.Parse(arrInfo[j + 1]);
				if (arrMap[j] != SaveLoad.DeCode(arrInfoC[j + 1]))
					return;
			}
			// A mismatch in any map of a role returns before SetStar, so that role and all
			// following roles are not applied.
			SAVEDATA.SetStar(idRole, arrMap, false);
		}
	}

	/// <summary>
	/// The mobile star count is stored as a plain int (key 49) with an encoded copy (key 50).
	/// </summary>
	public static void SaveMobileStar()
	{
		SaveLoad.SaveDataINT(-1, 49, SAVEDATA.data.mobileStar);
		SaveLoad.SaveDataSTRING(-1, 50, SaveLoad.EnCode(SAVEDATA.data.mobileStar));
	}

	public static void LoadMobileStar()
	{
		int star = SaveLoad.LoadDataINT(-1, 49, 0);
		// A count of 0 or below loads as 0 without consulting the check copy.
		if (star <= 0)
		{
			SAVEDATA.data.mobileStar = 0;
		}
		else
		{
			int starC = 0;
			string strStarC = SaveLoad.LoadDataSTRING(-1, 50, string.Empty);
			// A missing check string sets star to 0 while starC is also 0, so the value loads as
			// 0. Otherwise the count loads only when the plain and decoded copies are equal.
			if (strStarC.Length > 0)
				starC = SaveLoad.DeCode(strStarC);
			else if (star > 0)
				star = 0;
			if (star != starC)
				SAVEDATA.data.mobileStar = 0;
			else
				SAVEDATA.data.mobileStar = Mathf.Max(0, star);
		}
	}
	#endregion
}
