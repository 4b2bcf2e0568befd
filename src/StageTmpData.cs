/// <summary>
/// Keeps a per-stage working copy of the four equipped item slots and the stage's kill and gold
/// totals. Init copies equipment from SAVEDATA.data and records each slot's count in compute_count.
/// ComputeUse reports slot drops as item use. End applies that use, saves, re-equips and copies
/// again.
/// </summary>
[System.Serializable]
public class StageTmpData {
	public OWNITEM[] equip_item;
	public int[] compute_count	;
	public int kill;
	public int gold;
    public int goldRate;
	public int saved_kill;
	public int saved_gold;
	public System.Collections.Generic.List<MISSIONSAVEINFO> list_mission;

	public StageTmpData()
    {
        equip_item = new OWNITEM[4];
        compute_count = new int[4];
        goldRate = 1;
	}

	public virtual void Init() {
		InitEquipItem();
		kill = 0;
		gold = 0;
        goldRate = 1;
		saved_kill = 0;
		saved_gold = 0;
		list_mission = new System.Collections.Generic.List<MISSIONSAVEINFO>(SAVEDATA.data.list_mission);
	}

	public virtual void InitEquipItem() {
		for (var i = 0; i < equip_item.Length; i++) {
			if (equip_item[i] == null) equip_item[i] = new OWNITEM();
			// Indexes the saved equip list by slot, so it needs at least four entries.
			equip_item[i].Assign(SAVEDATA.data.equip_item[i]);
			compute_count[i] = equip_item[i].count;
		}
	}

	public virtual void End() {
		ComputeUse();
		GameSaveLoad.SaveOwnItem();
		SAVEDATA.data.ReEquipItem();
		GameSaveLoad.SaveEquipItem();
		InitEquipItem();
	}

	public virtual void ComputeUse() {
		for (var i = 0; i < equip_item.Length; i++) {
			// compute_count holds each slot's count at the last sync, so unchanged slots are
			// skipped.
			if (compute_count[i] == equip_item[i].count) {
				continue;
			}
			compute_count[i] = equip_item[i].count;
			// Saved count 5 and current 3 gives 2 used; a current count above the saved one yields
			// a negative value.
			var used = SAVEDATA.data.equip_item[i].count - equip_item[i].count;
			SAVEDATA.data.UseItem(equip_item[i].id, used);
			// Only slot 2, and only positive use, goes to analytics.
			if (i == 2 && used > 0) ManagerGoogleAnalytics.Send_Analytics_UseTime(EM_ANALYTICSACTION.item, equip_item[2].id, used);
		}
	}

	public virtual void Replay() {
	}

	public virtual int Get_Seed() {
        // Non-positive ids give seed 0.
        return equip_item[0].id <= 0 ? 0 : equip_item[0].id;
	}

	public virtual void Save_Kill_Gold() {
		// Only the gain since the last call is reported: kill 12 with saved_kill 9 sends 3, and an
		// immediate repeat sends 0.
		var unsaved = kill - saved_kill;
		saved_kill += unsaved;
		SAVEDATA.showMeKill(unsaved);
		GameSaveLoad.SaveKill();
		unsaved = gold - saved_gold;
		saved_gold += unsaved;
		SAVEDATA.data.Show_me_gold(unsaved);
		GameSaveLoad.SaveGold();
	}
}
