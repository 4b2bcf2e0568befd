using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GuiTests
{
    // The main menu scene's GUI object: GUIManager, ImageLoad with the shipped prefabs, ManagerText, SoundPlay.
    static GameObject MenuScene()
    {
        NewProcess.Reset();
        EngineHost.Reset();
        MyGameSetting.Init();
        MyDevice.DeviceCheck();
        SoundPlay.Init();
        Global.showGiftPack = false;
        GameObject gui = new GameObject("GUI");
        gui.AddComponent(typeof(GUIManager));
        ImageLoad load = (ImageLoad)gui.AddComponent(typeof(ImageLoad));
        load.GUIObj = gui;
        load.GUIMgrObj = (GameObject)Resources.Load("Prefab/GUI/GUIMgr", typeof(GameObject));
        load.SpriteObj = (GameObject)Resources.Load("Prefab/GUI/GUISprite", typeof(GameObject));
        gui.AddComponent(typeof(ManagerText));
        ((SoundPlay)gui.AddComponent(typeof(SoundPlay))).music_clip = new[] { (AudioClip)Resources.Load("Sound/menu", typeof(AudioClip)) };
        return gui;
    }

    static Vector2 Centre(string sprite)
    {
        float[] r = GUIManager.Listing().Single(l => l.StartsWith(sprite + " ")).Split(' ').Skip(3).Select(float.Parse).ToArray();
        return new Vector2(r[0] + r[2] / 2, r[1] + r[3] / 2);
    }

    [Fact]
    public void ATapReportsTheButtonUnderItAndATapElsewhereNone()
    {
        GameObject gui = MenuScene();
        ManagerText.self.CreateTextObj(gui, 12, 0);
        UnityScript.Lang.Array tex = new UnityScript.Lang.Array(), plist = new UnityScript.Lang.Array();
        ImageLoad.self.Read_tex("menu00", tex);
        ImageLoad.self.Read_plist("menu00", plist);
        Rect[] rects = new Rect[13];
        ReadFile.ReadtTouchInfoFile(MyDevice.DevicePath + "TexFile/menu", rects);
        MenuCredit page = new MenuCredit();
        page.Init(MyTouchRect.ConverRect(rects), new[] { tex }, new[] { plist });
        page.CheckIn();
        Vector2 back = Centre("sprite menu00 5");
        EngineHost.Down(back.x, back.y);
        EngineHost.Step();
        page.CheckButton();
        Assert.Equal(4, page.buttonTouch.touchIndex);
        EngineHost.Up();
        EngineHost.Step();
        Assert.Equal((int)EM_MenuState.begin, page.CheckButton());

        // Off this page the play button's rectangle takes no touch; a touch on no button turns to the credit lines.
        Vector2 play = new Vector2(400, 480 - 250);
        Assert.Equal(2, page.buttonTouch.touchRect.ToList().FindIndex(r => r.rect.Contains(play)));
        EngineHost.Down(play.x, play.y);
        EngineHost.Step();
        page.CheckButton();
        Assert.Equal(-1, page.buttonTouch.touchIndex);
        Assert.Contains("sprite menu00 16 200 303 400 14", GUIManager.Listing());
        Assert.DoesNotContain(GUIManager.Listing(), l => l.StartsWith("sprite credits "));
    }

    [Fact]
    public void GiftPackCoversTheMenuUntilItsCloseButton()
    {
        SAVEDATA.Init();
        GameObject gui = MenuScene();
        Global.showGiftPack = true;
        gui.AddComponent(typeof(ManagerMenu));
        EngineHost.Step();
        Assert.Equal(5, GUIManager.Listing().Count(l => l.StartsWith("sprite giftpack ")));
        Vector2 play = Centre("sprite menu00 3");
        EngineHost.Tap(play.x, play.y);
        EngineHost.Step();
        EngineHost.Step();
        Assert.Contains("sprite giftpack 1 145 225 240 110", GUIManager.Listing());

        EngineHost.Tap(670, 410);
        EngineHost.Step();
        EngineHost.Step();
        Assert.DoesNotContain(GUIManager.Listing(), l => l.StartsWith("sprite giftpack "));
        Vector2 credits = Centre("sprite menu00 1");
        EngineHost.Tap(credits.x, credits.y);
        EngineHost.Step();
        EngineHost.Step();
        Assert.Contains("text 720 0 80 20 Ver. 2.1", GUIManager.Listing());
    }
}
