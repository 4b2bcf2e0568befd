using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests
{
	// A start of the game as ManagerBegin runs it: its settings, its eleven reads, then the save.
	static void Boot(string folder)
	{
		EngineHost.DataFolder = folder;
		EngineHost.Reset();
		PLAYERUP.list.Clear();
		MyGameSetting.Init();
		DEFAULTDATA.Read();
		ROLEINFO.Read();
		PLAYERROLEINFO.Read();
		ENEMYROLEINFO.Read();
		WEAPONINFO.Read();
		SHOPITEMINFO.Read();
		MISSIONINFO.Read();
		MyTips.Read();
		RANKINFO.Read();
		UPINFO.Read();
		CL_SEEDUPINFO.Read();
		GameSaveLoad.Init();
	}

	static string NewFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(folder);
		return folder;
	}

	static void AssertDefaults()
	{
		Assert.True(SAVEDATA.data.HasRole(DEFAULTDATA.info.role) < 0);
		Assert.Equal(DEFAULTDATA.info.gold, SAVEDATA.data.AllGold());
		Assert.Equal(DEFAULTDATA.info.kill, SAVEDATA.getKill());
		Assert.Equal(DEFAULTDATA.info.own_item[0].count, SAVEDATA.data.GetOwnItem(DEFAULTDATA.info.own_item[0].id).count);
		Assert.True(SAVEDATA.data.IsCarry(EM_WEAPONCATEGORY.bow, DEFAULTDATA.info.own_wpn[1][0]));
		Assert.Equal(2, SAVEDATA.CheckStageStatus(new int[] { 1 }, new int[] { 1000000 }, 101001));
		Assert.NotNull(PLAYERUP.GetData(DEFAULTDATA.info.role));
	}

	[Fact]
	public void AFreshInstallIsSavedAndReadBack()
	{
		string folder = NewFolder();
		Boot(folder);
		Assert.True(GameSaveLoad.bFirst);
		Assert.NotNull(MISSIONINFO.GetData(RANKINFO.list[0].id));
		AssertDefaults();

		Boot(folder);
		Assert.False(GameSaveLoad.bFirst);
		AssertDefaults();
		Assert.Equal(MyGameSetting.ver, SAVEDATA.data.version);
	}

	[Fact]
	public void AValueWhoseEncodedCopyDisagreesIsNotTrusted()
	{
		string folder = NewFolder();
		Boot(folder);
		SaveLoad.SaveDataINT(-1, (int)SAVEDATATAG.PUBLIC_GAMEGOLD, 999999);

		Boot(folder);
		Assert.Equal(0, SAVEDATA.data.AllGold());
	}

	[Fact]
	public void BuyingWithTooLittleGoldChangesNothing()
	{
		Boot(NewFolder());
		int gold = SAVEDATA.data.AllGold();
		WEAPONINFO weapon = WEAPONINFO.GetData_index(EM_WEAPONCATEGORY.staff, 0);
		SAVEDATA.data.Show_me_gold(weapon.GoldBuy - 1 - gold);

		SAVEDATA.data.BuyWeapon(weapon.id, weapon.GoldBuy);
		Assert.False(SAVEDATA.data.HasWeapon(weapon.id));
		Assert.Equal(weapon.GoldBuy - 1, SAVEDATA.data.AllGold());

		SHOPITEMINFO seed = SHOPITEMINFO.GetSeedData_index(0);
		SAVEDATA.data.Show_me_gold(seed.price - 1 - SAVEDATA.data.AllGold());
		Assert.Equal(0, SAVEDATA.data.BuyItem(seed.id, seed.one_buy, seed.price));
		Assert.Null(SAVEDATA.data.GetOwnItem(seed.id));
		Assert.Null(SAVEDATA.data.GetSeedLv(seed.id));
	}

	[Fact]
	public void AStageStatusFollowsItsTerms()
	{
		Boot(NewFolder());
		MISSIONINFO stage = MISSIONINFO.GetData(RANKINFO.list[1].id);	// paid in gold
		int price = stage.term_count[0];
		SAVEDATA.data.Show_me_gold(price - 1 - SAVEDATA.data.AllGold());
		Assert.Equal(0, SAVEDATA.CheckStageStatus(stage.term, stage.term_count, stage.id_mission));

		SAVEDATA.data.Show_me_Iapgold(1);
		Assert.Equal(1, SAVEDATA.CheckStageStatus(stage.term, stage.term_count, stage.id_mission));
		SAVEDATA.UnLockStage(stage.term, stage.term_count, stage.id_mission);
		Assert.Equal(0, SAVEDATA.data.AllGold());
		Assert.Equal(2, SAVEDATA.CheckStageStatus(stage.term, stage.term_count, stage.id_mission));

		SAVEDATA.showMeKill(5);
		Assert.Equal(1, SAVEDATA.CheckStageStatus(new int[] { 0 }, new int[] { 5 }, 999999));
		Assert.Equal(0, SAVEDATA.CheckStageStatus(new int[] { 0 }, new int[] { 6 }, 999999));
		Assert.Equal(0, SAVEDATA.CheckStageStatus(new int[] { 2 }, new int[] { 0 }, 999999));
	}
}
