using System.IO;
using UnityEngine;
using Xunit;

public class PluginTests
{
    // On the main menu (a second start), the coin shop's purchase of 5000 coins (LobbyIap's handler) through China Mobile's pay panel:
    // its pay button tapped; then a new start tells the coins saved.
    static int BuyCoins(string data)
    {
        EngineHost.SceneLoaded -= PlayerTests.Boot(data).Add;
        EngineHost.SceneLoaded -= PlayerTests.Boot(data).Add;
        int gold = SAVEDATA.data.AllGold();
        ChinaMobileTool.BuyGold(3000, new LobbyIap().OnCMBillingGold);
        Rect pay = ChinaMobileTool.self.buttonTouch.touchRect[1].rect;
        EngineHost.Tap(pay.x + pay.width / 2, pay.y + pay.height / 2);
        EngineHost.Run(0.1f);
        Assert.False(ChinaMobileTool.self.enabled);
        EngineHost.SceneLoaded -= PlayerTests.Boot(data).Add;
        return SAVEDATA.data.AllGold() - gold;
    }

    [Fact]
    public void CoinsAreGrantedAndSavedOnlyWhenTheBillingAnswersPaid()
    {
        string data = Directory.CreateTempSubdirectory().FullName;
        Assert.Equal(0, BuyCoins(data));
        MMEgamePlugin.answerPaid = true;
        try { Assert.Equal(5000, BuyCoins(data)); }
        finally { MMEgamePlugin.answerPaid = false; }
    }
}
