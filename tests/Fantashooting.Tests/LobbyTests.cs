/*
 * Drives the lobby by taps and drags at the drawn GUI, then checks the save, the scene loaded and
 * what is drawn. OpenLobby boots the player's scenes on a new or kept data folder, resets the
 * shared statics and loads Scene_Lobby on a chosen page. Box, Shows and Says read the sprite and
 * text lines of GUIManager.Listing to find where to tap and what is on screen. Reopening with
 * freshSave false boots again from the same folder, so the asserts after it read what was saved,
 * not what the session still held.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LobbyTests
{
    static string loaded;
    /// <summary>
    /// Subscribed in the static constructor, so the handler is added once for the class and not
    /// once per test instance; it keeps only the last scene name loaded.
    /// </summary>
    static LobbyTests() => EngineHost.SceneLoaded += scene => loaded = scene;

    // The boot scene (ManagerBegin) on an empty save or the one left, then Scene_Lobby from the player's scene table, on the page given.
    static void OpenLobby(EM_LobbyState page = EM_LobbyState.role, bool freshSave = true)
    {
        // With freshSave false the previous folder stays, so the boot reads the save that the
        // earlier session wrote.
        if (freshSave)
            EngineHost.DataFolder = Directory.CreateTempSubdirectory().FullName;
        // Reset must come before firstState is set below, since it puts firstState back to the
        // role page.
        NewProcess.Reset();
        Scenes.Define();
        EngineHost.Start(Scenes.Boot);
        // One second of frames runs the boot scene before Scene_Lobby is loaded directly.
        EngineHost.Run(1);
        ManagerLobby.firstState = page;
        Application.LoadLevel("Scene_Lobby");
        EngineHost.Run(0.5f);
    }

    /// <summary>
    /// A listing line reads "sprite &lt;atlas&gt; &lt;index&gt; x y w h"; skipping three fields
    /// leaves the rectangle, e.g. "sprite menu00 9 391 260 40 40" gives [391, 260, 40, 40]. When a
    /// sprite is drawn more than once, the first line wins.
    /// </summary>
    static float[] Box(string sprite) =>
        GUIManager.Listing().First(l => l.StartsWith("sprite " + sprite + " ")).Split(' ').Skip(3).Select(float.Parse).ToArray();

    static void Tap(float x, float y)
    {
        EngineHost.Tap(x, y);
        EngineHost.Run(0.3f);
    }

    static void Tap(string sprite)
    {
        float[] r = Box(sprite);
        // Taps the rectangle's centre: for [391, 260, 40, 40] that is (411, 280).
        Tap(r[0] + r[2] / 2, r[1] + r[3] / 2);
    }

    // A drag along the role or stage strip, to the next one (dx < 0) or the previous one.
    internal static void Drag(float dx)
    {
        // A fixed press at (400, 330) is moved dx pixels; 210 is one step of the strip, since four
        // drags of -210 reach the fifth map.
        EngineHost.Down(400, 330);
        EngineHost.Move(400 + dx, 330);
        EngineHost.Up();
        EngineHost.Run(0.5f);
    }

    static bool Shows(string sprite) => GUIManager.Listing().Any(l => l.StartsWith("sprite " + sprite + " "));

    /// <summary>
    /// Text lines end with the text itself, so the match needs the whole text after a space, e.g. a
    /// line ending in " Price: 800 gold".
    /// </summary>
    static bool Says(string text) => GUIManager.Listing().Any(l => l.StartsWith("text ") && l.EndsWith(" " + text));

    static void Pay() => Tap(400, 160);

    [Fact]
    public void ALockedCharacterUnlocksWithKillsAndOnlyThen()
    {
        OpenLobby();
        Drag(-210);
        // Browsing to a locked role does not select it: select_role keeps the default 6020001.
        Assert.True(Says("Mage") && Shows("role00 7") && Shows("role00 10"));
        Assert.Equal(6020001, SAVEDATA.data.select_role);
        Tap("role00 7");
        Assert.True(Shows("panelQiangliHero 0"));
        // Without the kills, the panel answered unpaid closes and the role is still not owned.
        Pay();
        Assert.False(Shows("panelQiangliHero 0"));
        Assert.Equal(0, SAVEDATA.data.HasRole(6020002));
        // 100 kills are granted directly; the same tap now unlocks the role, and its role00 10
        // sprite is no longer drawn.
        SAVEDATA.showMeIapKill(100);
        Tap("role00 7");
        Assert.False(Shows("role00 10"));
        // The booted save holds the role and no kills, so all 100 granted were spent.
        OpenLobby(freshSave: false);
        Assert.NotEqual(0, SAVEDATA.data.HasRole(6020002));
        Assert.Equal(0, SAVEDATA.getKill());
    }

    [Fact]
    public void AWeaponIsBoughtUpgradedAndCarried()
    {
        OpenLobby();
        Tap("role00 3");
        Tap("wpnlv 5");
        Tap("wpnlv 14");
        Tap(168, 347);
        Tap("wpnlv 11");
        Tap("wpnlv 3");
        Assert.True(Says("Long bow") && Says("Price: 800 gold"));
        OpenLobby(freshSave: false);
        // The fresh save's 1000 gold, less 500 for the weapon and 100 for its first level, leaves
        // 400.
        Assert.Equal(1000 - 500 - 100, SAVEDATA.data.AllGold());
        Assert.Equal(1, SAVEDATA.data.getWpnLv(3010001));
        Assert.True(SAVEDATA.data.IsCarry(EM_WEAPONCATEGORY.staff, 3010001));
    }

    [Fact]
    public void ShortOfGoldAWeaponGoesToBillingAndNothingChanges()
    {
        OpenLobby(EM_LobbyState.weapon);
        // 1000 less 600 leaves 400 gold, below the 500 that the weapon costs.
        SAVEDATA.data.Show_me_gold(-600);
        Tap("wpnlv 5");
        Pay();
        // The billing panel answered unpaid takes no gold and grants no weapon.
        Assert.Equal(400, SAVEDATA.data.AllGold());
        Assert.False(SAVEDATA.data.HasWeapon(3010001));
    }

    [Fact]
    public void AWeaponStopsAtItsLastLevel()
    {
        OpenLobby(EM_LobbyState.weapon);
        SAVEDATA.data.Show_me_gold(5000);
        Tap("wpnlv 5");
        // Seven taps raise the level from 0 to 7 for 2800 in all, which matches 100 times each new
        // level: 100 + 200 + … + 700. With 1000 + 5000 gold and 500 for the weapon, 2700 is left.
        for (int i = 0; i < 7; i++)
            Tap("wpnlv 14");
        Assert.Equal(7, SAVEDATA.data.getWpnLv(3010001));
        Assert.Equal(6000 - 500 - 2800, SAVEDATA.data.AllGold());
        Assert.True(Says("MAX") && !Shows("wpnlv 14"));
    }

    [Fact]
    public void ItemsSeedsAndSummonsAreBoughtEquippedAndLevelled()
    {
        OpenLobby(EM_LobbyState.item);
        // 1000 + 2000 gives the 3000 that the charges asserted below are taken from.
        SAVEDATA.data.Show_me_gold(2000);
        Tap("iconitem00 1");
        Tap("item 6");
        Tap("item 7");
        Assert.Equal(1004, SAVEDATA.data.equip_item[(int)EM_ITEMCATEGORY.item].id);
        Tap("item 8");
        Tap("item 2");
        Tap("item 6");
        Tap("item 17");
        Tap("item 4");
        Tap("iconsmn00 1");
        Tap("item 6");
        OpenLobby(freshSave: false);
        // Four charges, 100, 300, 200 and 1000, come out of 3000, leaving 1400.
        Assert.Equal(3000 - 100 - 300 - 200 - 1000, SAVEDATA.data.AllGold());
        Assert.Equal(1, SAVEDATA.data.GetOwnItem(1004).count);
        // The tap on item 8 emptied the item slot, while the item bought stays owned with a count
        // of 1.
        Assert.Equal(0, SAVEDATA.data.equip_item[(int)EM_ITEMCATEGORY.item].id);
        Assert.Equal(1, SAVEDATA.data.GetSeedLv(3001).lv);
        Assert.Equal(3001, SAVEDATA.data.equip_item[(int)EM_ITEMCATEGORY.seed].id);
        Assert.True(SAVEDATA.data.CheckOwnItem(502));
    }

    // The item page's unload button, shown for an equipped item, goes on the summon page (whose equipped summon has none).
    [Fact]
    public void TheSummonPageTakesNoUnload()
    {
        OpenLobby(EM_LobbyState.item);
        Tap("iconitem00 1");
        Tap("item 6");
        Tap("item 7");
        // The unload button's rectangle is kept before the page changes, so the same spot can be
        // tapped on the summon page.
        float[] unload = Box("item 8");
        Tap("item 4");
        Tap(unload[0] + unload[2] / 2, unload[1] + unload[3] / 2);
        Assert.False(Shows("item 8"));
        // The summon equipped on a new install, 501, stays equipped.
        Assert.Equal(501, SAVEDATA.data.equip_item[(int)EM_ITEMCATEGORY.summon].id);
    }

    [Fact]
    public void ASeedStopsAtItsLastLevel()
    {
        OpenLobby(EM_LobbyState.item);
        // 1000 less 701 leaves 299, one short of the seed's 300.
        SAVEDATA.data.Show_me_gold(-701);
        Tap("item 2");
        Tap("item 6");
        Assert.True(Shows("panel1000Coin 0"));
        Pay();
        Assert.Null(SAVEDATA.data.GetSeedLv(3001));
        Assert.Equal(299, SAVEDATA.data.AllGold());
        // 299 plus 1701 makes 2000, the start of the sum below: 300 for the seed, then 200, 400
        // and 800 for levels 1 to 3, leaving 300.
        SAVEDATA.data.Show_me_gold(1701);
        Tap("item 6");
        for (int i = 0; i < 3; i++)
            Tap("item 17");
        Assert.Equal(3, SAVEDATA.data.GetSeedLv(3001).lv);
        Assert.Equal(2000 - 300 - 200 - 400 - 800, SAVEDATA.data.AllGold());
        Assert.True(Says("Max") && !Shows("item 17"));
    }

    // An archer (a 603 role), unlocked with kills, finds the weapon page on its bows; the Long bow bought and carried drops in
    // the stage, where only bows drop for it, is picked up and shoots an enemy dead.
    [Fact]
    public void AnArcherFightsTheStageWithTheBowItCarries()
    {
        OpenLobby();
        SAVEDATA.showMeIapKill(200);
        Drag(-420);
        Assert.True(Says("Archer") && Says("Price: 200 kills"));
        Tap("role00 7");
        Assert.Equal(6030001, SAVEDATA.data.select_role);
        Tap("role00 3");
        Assert.True(Says("Long bow"));
        Tap("wpnlv 5");
        Tap(168, 347);
        Tap("wpnlv 11");
        Assert.True(SAVEDATA.data.IsCarry(EM_WEAPONCATEGORY.bow, 3020001));
        // Escape leaves the weapon page; role00 4 and then role00 21 lead on to the stage, as in
        // the stage-opening test.
        EngineHost.KeyDown(KeyCode.Escape);
        EngineHost.Run(0.3f);
        Tap("role00 4");
        Tap("role00 21");
        ManagerStage stage = ManagerStage.self;
        StageSetup.ToBattle(stage);
        // Waves are switched off, so the only enemy is the one spawned below.
        ManagerEnemyWave.self.enabled = false;
        PlayerAI archer = PlayerAI.self;
        Assert.Equal(EM_WEAPONCATEGORY.bow, archer.wpn_category);
        // A fixed seed makes the drops repeat from run to run; the loop gives up after 1800
        // frames, and any Pop_4001 or Pop_4002 seen on the way fails the test.
        Random.seed = 3;
        GameObject drop = null;
        for (int i = 0; i < 1800 && drop == null; i++)
        {
            EngineHost.Step();
            Assert.Null(GameObject.Find("Pop_4001(Clone)") ?? GameObject.Find("Pop_4002(Clone)"));
            drop = GameObject.Find("Pop_5002(Clone)");
        }
        StageCombatTests.WalkTo(stage, drop);
        // A destroyed Unity object compares as false, so this checks that the walk picked the bow
        // up.
        Assert.False(drop);
        Assert.Equal(3020001, archer.baseAI.weaponinfo.id);
        // One soldier is placed six units along -z; with the fire stick held at (0, -0.9) it must
        // die within 150 frames.
        ManagerEnemyWave.self.SetEnemyCreateInfo(7002001, 1, archer.transform.position + new Vector3(0, 0, -6), null, -1);
        EngineHost.Step();
        EnemyAI enemy = EnemyAI.ally_all.Single();
        StageSetup.Stick(stage, 42, 0, -0.9f);
        for (int i = 0; i < 150 && enemy; i++)
            EngineHost.Step();
        EngineHost.Up();
        Assert.False(enemy);
        Assert.Equal(3020001, archer.baseAI.weaponinfo.id);
        // One soldier killed counts its score, 10, as kills.
        Assert.Equal(10, stage.tmpData.kill);
    }

    [Fact]
    public void AStageOpensOnItsTermsAndStarts()
    {
        OpenLobby();
        Tap("role00 4");
        Drag(-210);
        Assert.True(Says("Open: 500 gold") && Shows("role00 7"));
        SAVEDATA.data.Show_me_gold(-600);
        Tap("role00 7");
        Assert.True(Shows("panelMapOpen 0"));
        Pay();
        SAVEDATA.data.Show_me_gold(600);
        Tap("role00 7");
        Assert.Equal(500, SAVEDATA.data.AllGold());
        Assert.Equal(102001, MISSIONINFO.choose_mission.id_mission);
        Tap("role00 21");
        Assert.Equal("Scene_Stage", loaded);
        OpenLobby(freshSave: false);
        Assert.Equal(2, SAVEDATA.CheckStageStatus(new int[] { 1 }, new int[] { 500 }, 102001));
    }

    [Fact]
    public void TheMapPageBrowsesTheFiveMapsAndTheLastOpensOnKillsAndGoldTogether()
    {
        OpenLobby(EM_LobbyState.map);
        for (int i = 0; i < 4; i++)
            Drag(-210);
        // Four one-step drags reach the fifth map.
        Assert.True(Says("Dragon peak") && Says("Open: 200 kills and 2000 gold") && Shows("role00 7"));
        SAVEDATA.showMeIapKill(200);
        Tap("role00 7");
        Assert.True(Shows("panelMapOpen 0"));
        Pay();
        SAVEDATA.data.Show_me_gold(1000);
        Tap("role00 7");
        // 200 kills and 1000 + 1000 gold are exactly the price, so both end at zero.
        Assert.Equal((0, 0), (SAVEDATA.getKill(), SAVEDATA.data.AllGold()));
        Assert.Equal(106001, MISSIONINFO.choose_mission.id_mission);
    }

    [Fact]
    public void TheRankingShowsTheSavedScoresByAimAndMap()
    {
        OpenLobby(EM_LobbyState.map);
        // The scores are written straight into the loaded save's lists; index 4 is the fifth map,
        // which the four taps of score 3 below reach.
        SAVEDATA.data.list_score_a[0][0] = 5678;
        SAVEDATA.data.list_score_m[0][0] = 1234;
        SAVEDATA.data.list_score_a[4][0] = 4321;
        Tap("role00 13");
        Assert.True(Says("5678") && Says(MyTips.GetTip(12)));
        Tap("score 6");
        Assert.True(Says("1234") && !Says("5678"));
        // score 7 goes back from list_score_m to the list_score_a scores before the maps are
        // browsed.
        Tap("score 7");
        for (int i = 0; i < 4; i++)
            Tap("score 3");
        // On the last map score 3 is no longer drawn and score 4 is.
        Assert.True(Says("4321") && Shows("iconstage00 4") && Shows("score 4") && !Shows("score 3"));
    }

    [Fact]
    public void CoinsGoToBillingWhichGrantsNothingUnpaid()
    {
        OpenLobby(EM_LobbyState.iap);
        Tap("item 6");
        Assert.True(Shows("panel1000Coin 0"));
        Pay();
        Assert.Equal(1000, SAVEDATA.data.AllGold());
    }

    [Fact]
    public void CoinsAreGrantedAndSavedOnlyWhenTheBillingAnswersPaid()
    {
        OpenLobby(EM_LobbyState.iap);
        Tap("item 6");
        // answerPaid is put back in finally because Reset does not clear it, and the other tests
        // expect billing to answer unpaid.
        MMEgamePlugin.answerPaid = true;
        try { Pay(); }
        finally { MMEgamePlugin.answerPaid = false; }
        Assert.True(Says("2000") && !Shows("panel1000Coin 0"));
        OpenLobby(freshSave: false);
        // The reopened save holds 2000, so the grant was saved and not only drawn.
        Assert.Equal(2000, SAVEDATA.data.AllGold());
    }

    [Fact]
    public void AnAbilityRisesWithKillsWhilePointsRemainAndResets()
    {
        OpenLobby(EM_LobbyState.upgrade);
        SAVEDATA.showMeIapKill(1000);
        PLAYERUP up = PLAYERUP.GetData(6020001);
        // Three raises cost 50, 100 and 200 kills, leaving 650 of the 1000 granted.
        for (int i = 0; i < 3; i++)
            Tap("roleskill 9");
        Assert.Equal(3, up.point);
        Assert.Equal(1000 - 50 - 100 - 200, SAVEDATA.getKill());
        Tap("iconskill 1");
        // On the second ability the same tap now opens panelSkill; answered unpaid, it adds no
        // point.
        Tap("roleskill 9");
        Assert.True(Shows("panelSkill 0"));
        Pay();
        Assert.Equal(3, up.point);
        Tap("iconskill 0");
        AlertViewPlugin.answers.Enqueue((0, null));
        Tap("roleskill 7");
        OpenLobby(freshSave: false);
        Assert.Equal(0, PLAYERUP.GetData(6020001).point);
    }

    [Fact]
    public void AtTheCapTheAbilitiesPageSaysSo()
    {
        OpenLobby();
        SAVEDATA.AddMobileStar(6);
        PLAYERUP up = PLAYERUP.GetData(6020001);
        // Nine raises through PLAYERUP.Up reach 9 points before the page opens.
        for (int id = 1; id <= 9; id++)
            up.Up(id);
        Tap("role00 23");
        // The message goes to the console, so the console is captured only around the tap.
        TextWriter console = System.Console.Out;
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        Tap("roleskill 9");
        System.Console.SetOut(console);
        Assert.Contains("Ranger has every star.", output.ToString());
        Assert.Equal(9, up.point);
    }

    [Fact]
    public void BackAndEscapeMoveBetweenPages()
    {
        OpenLobby();
        Tap("role00 3");
        // After each Escape, frames must run before the next tap or check.
        EngineHost.KeyDown(KeyCode.Escape);
        EngineHost.Run(0.3f);
        Tap("role00 4");
        Tap("role00 13");
        Tap("score 2");
        Assert.True(Shows("role00 21"));
        EngineHost.KeyDown(KeyCode.Escape);
        EngineHost.Run(0.3f);
        Assert.True(Shows("role00 4"));
        EngineHost.KeyDown(KeyCode.Escape);
        EngineHost.Run(0.3f);
        // Escape from the lobby's first page leaves for the main menu.
        Assert.Equal("Scene_MainMenu", loaded);
    }
}
