using System.IO;
using UnityEngine;
using Xunit;

public class PluginTests
{
    // China Mobile's pay panel as the lobby opens it for coins (ChinaMobileTool.BuyGold), then its pay button tapped.
    static string BuyCoins()
    {
        EngineHost.DataFolder = Directory.CreateTempSubdirectory().FullName;
        EngineHost.Reset();
        MyGameSetting.Init();
        MyDevice.DeviceCheck();
        SoundPlay.Init();
        GameObject gui = new GameObject("GUI");
        gui.AddComponent(typeof(GUIManager));
        gui.AddComponent(typeof(SoundPlay));
        ImageLoad load = (ImageLoad)gui.AddComponent(typeof(ImageLoad));
        load.GUIObj = gui;
        load.GUIMgrObj = (GameObject)Resources.Load("Prefab/GUI/GUIMgr", typeof(GameObject));
        load.SpriteObj = (GameObject)Resources.Load("Prefab/GUI/GUISprite", typeof(GameObject));
        ChinaMobileTool.tableCommodity.Clear();
        ChinaMobileTool.Init();
        string bought = null;
        ChinaMobileTool.BuyGold(3000, commodity => bought = commodity);
        Rect pay = ChinaMobileTool.self.buttonTouch.touchRect[1].rect;
        EngineHost.Tap(pay.x + pay.width / 2, pay.y + pay.height / 2);
        EngineHost.Run(0.1f);
        return bought;
    }

    [Fact]
    public void CoinsAreGrantedOnlyWhenTheBillingAnswersPaid()
    {
        Assert.Null(BuyCoins());
        Assert.False(ChinaMobileTool.self.enabled);
        MMEgamePlugin.answerPaid = true;
        try { Assert.Equal("gold5000", BuyCoins()); }
        finally { MMEgamePlugin.answerPaid = false; }
    }
}
