/*
 * Boots the player's scenes to the main menu and checks each menu page by tapping at listed
 * sprites and reading GUIManager.Listing, the PlayerPrefs file and the console. Start gives each
 * test a new data folder unless again is set, resets statics, collects every scene loaded into a
 * shared list and passes the update notice on a fresh install. With logo set it returns right
 * after the boot scene starts, so the test steps the frames itself. Most tests close the gift pack
 * first, because it covers the menu on entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The main menu's jobs, started from the boot scene with the scenes built as the player builds them, taps at the listed buttons.
public class MenuTests
{
    static readonly List<string> loaded = new List<string>();
    /// <summary>
    /// Static, so the list gets one handler however many test instances there are; Start clears it.
    /// </summary>
    static MenuTests() => EngineHost.SceneLoaded += loaded.Add;

    // Boots the player's scenes (a fresh install unless again) to the main menu, through the update notice (its button, TexFile/update) when the boot scene goes there.
    static void Start(bool again = false, bool logo = false)
    {
        if (!again)
            EngineHost.DataFolder = Directory.CreateTempSubdirectory().FullName;
        NewProcess.Reset();
        Scenes.Define();
        loaded.Clear();
        EngineHost.Start(Scenes.Boot);
        ((ManagerBegin)GameObject.Find("ManagerBegin").GetComponent(typeof(ManagerBegin))).bLogo = logo;
        if (logo)
            return;
        EngineHost.Run(1);
        // A fresh install loads Scene_Update after the boot; a second start on the same folder
        // goes straight on.
        if (loaded.Last() == "Scene_Update")
            Tap(400, 137);
        EngineHost.Run(2);
    }

    static void Tap(string sprite)
    {
        // Single throws if the sprite is missing or drawn twice; callers pass the full prefix,
        // e.g. "sprite menu00 3".
        float[] r = Screen().Single(l => l.StartsWith(sprite + " ")).Split(' ').Skip(3).Select(float.Parse).ToArray();
        Tap(r[0] + r[2] / 2, r[1] + r[3] / 2);
    }

    static void Tap(float x, float y)
    {
        EngineHost.Tap(x, y);
        EngineHost.Run(0.1f);
    }

    static List<string> Screen() => GUIManager.Listing();

    /// <summary>
    /// The gift pack shows on entering the menu and takes the taps meant for the menu until this
    /// tap closes it.
    /// </summary>
    static void CloseGiftPack() => Tap(670, 410);

    [Fact]
    public void ThePlayButtonOpensTheLobby()
    {
        Start();
        CloseGiftPack();
        Tap("sprite menu00 3");
        Assert.Equal("Scene_Lobby", loaded.Last());
    }

    // Devices of other formats: Thai dates (the Buddhist calendar), then German numbers (a decimal comma), the shop, the
    // upgrades and the roles read afresh: the boot reads the rate day, the shop's rates, the upgrades' values and the roles'
    // speeds as written, and reaches the menu.
    [Fact]
    public void TheGameStartsOnDevicesWithOtherDateAndNumberFormats()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            CultureInfo.CurrentCulture = new CultureInfo("th-TH");
            Start();
            // RateUnLockDay comes out in the Gregorian calendar, not in the years of the Thai
            // culture's Buddhist calendar.
            Assert.Equal(new DateTime(2012, 10, 31), ManagerRate.RateUnLockDay);
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            // Cleared so that the second Start loads them again under de-DE, instead of keeping
            // what the Thai run loaded.
            SHOPITEMINFO.list_item.Clear();
            SHOPITEMINFO.list_seed.Clear();
            SHOPITEMINFO.list_summon.Clear();
            SHOPITEMINFO.list_iap.Clear();
            UPINFO.list.Clear();
            ROLEINFO.list.Clear();
            Start();
        }
        finally { CultureInfo.CurrentCulture = culture; }
        Assert.Equal("Scene_MainMenu", loaded.Last());
        // Under de-DE a comma is the decimal mark and a point a group separator, yet 0.5 and 5.5
        // arrive as such.
        Assert.Equal(0.5f, SHOPITEMINFO.GetItemData(1000).pig_addRate);
        Assert.Equal(0.5f, UPINFO.GetData(4).count[0]);
        Assert.Equal(5.5f, ROLEINFO.GetData(6020002).speed_move);
    }

    [Fact]
    public void TheLogoShowsItsPicturesInOrderThenLeadsToTheMenu()
    {
        Start(logo: true);
        // Frames are stepped one at a time until the boot scene is left; each frame of Scene_Logo
        // then records the last listed line's atlas when it differs from the previous one.
        while (loaded.Last() == Scenes.Boot)
            EngineHost.Step();
        List<string> shown = new List<string>();
        while (loaded.Last() == "Scene_Logo")
        {
            string top = Screen().Select(l => l.Split(' ')[1]).LastOrDefault();
            if (top != null && top != shown.LastOrDefault())
                shown.Add(top);
            EngineHost.Step();
        }
        // The expected order is logo_1 to logo_10, then "00" to "11", then the closing logo: 23
        // pictures.
        List<string> order = Enumerable.Range(1, 10).Select(i => "logo_" + i).Concat(Enumerable.Range(0, 12).Select(i => i.ToString("00"))).Append("BelvoTroLogo").ToList();
        Assert.Equal(order, shown);
        EngineHost.Run(1);
        // On this fresh install Scene_Logo leads to the update notice, passed with the same tap as
        // in Start.
        Tap(400, 137);
        EngineHost.Run(2);
        Assert.Equal(new[] { Scenes.Boot, "Scene_Logo", "Scene_Update", "Scene_MainMenu" }, loaded);
    }

    [Fact]
    public void TheSlidersSetTheVolumesWhichBackSavesAndANewStartReadsBack()
    {
        Start();
        CloseGiftPack();
        Tap("sprite menu00 2");
        Vector2 music = new Vector2(470, 280);
        EngineHost.Down(music.x, music.y);
        // The volume starts at 0.8 and the drag goes 59 pixels left, to 0.55; the knob then sits
        // at x 391, whose centre, 391 + 20 = 411, is 470 less 59.
        EngineHost.Move(music.x - 59, music.y);
        EngineHost.Up();
        EngineHost.Run(0.1f);
        Assert.Equal(0.55f, SoundManager.vol_music, 2);
        Assert.Contains("sprite menu00 9 391 260 40 40", Screen());
        // menu00 5 brings the main menu back; the new start in the same folder reads 0.55, so the
        // volume was saved.
        Tap("sprite menu00 5");
        Assert.Contains("sprite menu00 3 290 190 220 80", Screen());
        Start(again: true);
        Assert.Equal(0.55f, SoundManager.vol_music, 2);
    }

    [Fact]
    public void HelpReturnsOnAnyTapOrEscape()
    {
        Start();
        CloseGiftPack();
        Tap("sprite menu00 34");
        // The help page draws the tutorial sprite and nothing else.
        Assert.Equal(new[] { "sprite tutorials 0 0 224 256 256" }, Screen());
        Tap(10, 10);
        Assert.Contains("sprite menu00 34 495 90 150 60", Screen());
        Tap("sprite menu00 34");
        EngineHost.KeyDown(KeyCode.Escape);
        EngineHost.Run(0.1f);
        Assert.Contains("sprite menu00 34 495 90 150 60", Screen());
    }

    [Fact]
    public void CreditsShowTheVersionAndFlipTheirPage()
    {
        Start();
        CloseGiftPack();
        Tap("sprite menu00 1");
        Assert.Contains("text 720 0 80 20 Ver. " + MyGameSetting.ver, Screen());
        Tap(400, 230);	// where the menu's play button is: on this page it takes no touch, the tap flips the credits
        Assert.Contains("sprite menu00 32 200 47 400 14", Screen());
        Assert.Equal("Scene_MainMenu", loaded.Last());
        Tap("sprite menu00 5");
        Assert.Contains("sprite menu00 1 325 90 150 60", Screen());
    }

    [Fact]
    public void NoActiveCodeIsAccepted()
    {
        Start();
        CloseGiftPack();
        // The PlayerPrefs file is read before and after, so a rejected code must save nothing.
        string prefs = File.ReadAllText(Path.Combine(EngineHost.DataFolder, "PlayerPrefs.txt"));
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string code in new[] { "", "WRONG" })
            {
                Tap("sprite menu00 4");
                Assert.Contains("sprite gift00 0 272 112 256 256", Screen());
                AlertViewPlugin.answers.Enqueue((0, code));
                Tap(400, 160);
            }
        }
        finally { Console.SetOut(console); }
        // One rejection message per code, the empty one and WRONG, makes two.
        Assert.Equal(2, output.ToString().Split('\n').Count(l => l.StartsWith("Dialog:  | " + MyTips.GetTip(41))));
        Assert.Equal(prefs, File.ReadAllText(Path.Combine(EngineHost.DataFolder, "PlayerPrefs.txt")));
        Assert.Contains(Screen(), l => l.StartsWith("sprite menu00 4 "));
    }

    [Fact]
    public void TheGiftPackShowsOnEnteringBuysNothingUnpaidAndCloses()
    {
        Start();
        // Five giftpack sprites are drawn on entry; packs 1 to 4 are tapped and answered unpaid,
        // so the save file must not change.
        Assert.Equal(5, Screen().Count(l => l.StartsWith("sprite giftpack ")));
        string prefs = File.ReadAllText(Path.Combine(EngineHost.DataFolder, "PlayerPrefs.txt"));
        for (int pack = 1; pack <= 4; pack++)
            Tap("sprite giftpack " + pack);
        Tap("sprite menu00 3");	// the pack covers the menu: its play button takes no touch
        Assert.Equal(prefs, File.ReadAllText(Path.Combine(EngineHost.DataFolder, "PlayerPrefs.txt")));
        Assert.Equal("Scene_MainMenu", loaded.Last());
        CloseGiftPack();
        Assert.DoesNotContain(Screen(), l => l.StartsWith("sprite giftpack "));
    }

    [Fact]
    public void TheCoinButtonOpensTheLobbyOnItsCoinPage()
    {
        Start();
        CloseGiftPack();
        Tap("sprite menu00 0");
        Assert.Equal("Scene_Lobby", loaded.Last());
        // One more short run lets the lobby draw its coin page after the load.
        EngineHost.Run(0.1f);
        Assert.Contains(Screen(), l => l.StartsWith("sprite iconiap00 "));
    }

    [Fact]
    public void QuitEndsTheRun()
    {
        Start();
        CloseGiftPack();
        Tap("sprite menu00 33");
        Assert.True(EngineHost.Quit);
    }
}
