/*
 * Boots the player's scenes on a test's own data folder and checks what the boot does with the
 * save it finds there: a fresh install, a tampered value, an older version's scores and an expired
 * trial. Boot attaches a list that collects the scenes loaded and leaves it attached, so each
 * caller detaches it with -= on the same list's Add once the boot it checks is done. Several tests
 * boot twice on one folder: the first boot writes the save that the second reads.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    // The player's scenes from the boot scene on the test's own data folder; the scenes loaded are collected.
    internal static List<string> Boot(string data, bool expiredTrial = false)
    {
        List<string> loads = new List<string>();
        EngineHost.DataFolder = data;
        // The handler stays attached after the return; a delegate made from the same list's Add
        // compares equal, so the caller's -= removes it.
        EngineHost.SceneLoaded += loads.Add;
        NewProcess.Reset();
        Scenes.Define();
        EngineHost.Start(Scenes.Boot);
        if (expiredTrial)
        {
            // Set before any frame runs, together with a first-open date written both through
            // EnCode and as plain text, so the boot's check finds a trial more than 30 days old.
            DemoCheck check = (DemoCheck)GameObject.Find("DemoCheck").GetComponent(typeof(DemoCheck));
            check.IsDemo = true;
            check.DayToDemo = 30;
            SaveLoad.SaveDataSTRING(-1, 99, SaveLoad.EnCode(2020) + "/" + SaveLoad.EnCode(1) + "/" + SaveLoad.EnCode(1));
            SaveLoad.SaveDataSTRING(-1, 98, "2020/01/01");
        }
        EngineHost.Run(1);
        return loads;
    }

    // A tap on the update notice's button (TexFile/update), and the time its sound takes to lead on.
    static void PassUpdateNotice()
    {
        Rect[] button = new Rect[1];
        // The button's rectangle is read from the notice's own touch file, so the tap lands on its
        // centre.
        ReadFile.ReadtTouchInfoFile(MyDevice.DevicePath + "TexFile/update", button);
        EngineHost.Tap(button[0].x + button[0].width / 2, button[0].y + button[0].height / 2);
        EngineHost.Run(2);
    }

    [Fact]
    public void AFreshInstallSavesAndPassesTheUpdateNoticeToTheMenuThenAStartReadsTheSaveBack()
    {
        string data = Directory.CreateTempSubdirectory().FullName;
        List<string> loads = Boot(data);
        Assert.Equal(new[] { Scenes.Boot, "Scene_Update" }, loads);
        Assert.True(File.Exists(Path.Combine(data, "PlayerPrefs.txt")));
        PassUpdateNotice();
        Assert.Equal("Scene_MainMenu", loads[2]);
        EngineHost.SceneLoaded -= loads.Add;

        // The second boot on the same folder skips the notice and reads the defaults back from the
        // save.
        loads = Boot(data);
        EngineHost.SceneLoaded -= loads.Add;
        Assert.Equal(new[] { Scenes.Boot, "Scene_MainMenu" }, loads);
        Assert.True(SAVEDATA.data.HasRole(DEFAULTDATA.info.role) < 0);
        Assert.Equal(DEFAULTDATA.info.gold, SAVEDATA.data.AllGold());
        Assert.Equal(DEFAULTDATA.info.own_item[0].count, SAVEDATA.data.GetOwnItem(DEFAULTDATA.info.own_item[0].id).count);
        Assert.True(SAVEDATA.data.IsCarry(EM_WEAPONCATEGORY.bow, DEFAULTDATA.info.own_wpn[1][0]));
        Assert.Equal(2, SAVEDATA.CheckStageStatus(new int[] { 1 }, new int[] { 1000000 }, 101001));
    }

    [Fact]
    public void AValueWhoseEncodedCopyDisagreesIsNotTrusted()
    {
        string data = Directory.CreateTempSubdirectory().FullName;
        // Boots and detaches in one statement; this first boot creates the save.
        EngineHost.SceneLoaded -= Boot(data).Add;
        // Gold is rewritten through SaveDataINT alone, so its encoded copy keeps the old value and
        // the next boot reads gold as 0.
        SaveLoad.SaveDataINT(-1, (int)SAVEDATATAG.PUBLIC_GAMEGOLD, 999999);
        EngineHost.SceneLoaded -= Boot(data).Add;
        Assert.Equal(0, SAVEDATA.data.AllGold());
    }

    // An older version's save (2.0) holding scores for the fifth map: the boot moves them to the fourth map's lists, auto and
    // manual aim, saves them with the version 2.1, and the update notice leads to the menu.
    [Fact]
    public void AnOlderVersionsSaveHasTheFifthMapsScoresMovedToTheFourthAndPassesTheUpdateNoticeToTheMenu()
    {
        string data = Directory.CreateTempSubdirectory().FullName;
        EngineHost.SceneLoaded -= Boot(data).Add;
        SAVEDATA.data.list_score_a[4][0] = 900;
        SAVEDATA.data.list_score_m[4][0] = 800;
        SAVEDATA.data.list_score_m[0][0] = 400;
        // The scores are saved first, then the version is set back to "2.0", so the next boot
        // handles the save as an older one.
        GameSaveLoad.SaveScore();
        SaveLoad.SaveDataSTRING(-1, 0, "2.0");
        List<string> loads = Boot(data);
        PassUpdateNotice();
        EngineHost.SceneLoaded -= loads.Add;
        Assert.Equal(new[] { Scenes.Boot, "Scene_Update", "Scene_MainMenu" }, loads);

        EngineHost.SceneLoaded -= (loads = Boot(data)).Add;
        Assert.Equal(new[] { Scenes.Boot, "Scene_MainMenu" }, loads);
        Assert.Equal("2.1", SAVEDATA.data.version);
        // The fifth map's auto score, 900, moved to index 3 and index 4 is cleared; the first
        // map's manual 400 stays while 800 moves to index 3.
        Assert.Equal((900, 0), (SAVEDATA.data.list_score_a[3][0], SAVEDATA.data.list_score_a[4][0]));
        Assert.Equal((400, 800, 0), (SAVEDATA.data.list_score_m[0][0], SAVEDATA.data.list_score_m[3][0], SAVEDATA.data.list_score_m[4][0]));
    }

    [Fact]
    public void ATrialOpenedFirstLongerAgoThanItsDaysGoesToDemoExpired()
    {
        string data = Directory.CreateTempSubdirectory().FullName;
        EngineHost.SceneLoaded -= Boot(data).Add;
        List<string> loads = Boot(data, true);
        // One more second lets DemoCheck lead on to its scene.
        EngineHost.Run(1);
        EngineHost.SceneLoaded -= loads.Add;
        Assert.Equal(new[] { Scenes.Boot, "Scene_DemoExpired" }, loads);
    }
}
