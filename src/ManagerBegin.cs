/*
 * Starts the game. Awake loads the settings. Start initializes the device, ad, analytics,
 * leaderboard and purchase services, then reads the data tables and save data. Update changes
 * scene once MyGameCenter reports that its resend has finished. It loads the logo scene, an update
 * notice when the saved version differs from the current one, or the main menu.
 */
using System.Security.Cryptography;
using System;
using System.Globalization;
using UnityEngine;

[Serializable]
public class ManagerBegin : MonoBehaviour
{
    public string sRateUnLockDay = "2012/10/31";
    public bool bLite;
    public bool bLogo = false;
    public bool DontActiveCode = false;

    int delay;

    public bool showGiftPack = true;

    public void Awake()
    {
        MyGameSetting.Init();   
    }

    public void Start()
    {
        Global.bLite = bLite;
        MemoryCheck.Init();
        MyDevice.DeviceCheck();     // 機種檢查
        ManagerAd.Init();           // 初始化廣告
        ManagerGoogleAnalytics.Init();  // 初始化GA
        MyGameCenter.Init("Fantashooting", new string[] { "Map101001ManualAim", "Map101001AutoAim", "Map102001ManualAim", "Map102001AutoAim", "Map103001ManualAim", "Map103001AutoAim", "Map105001ManualAim", "Map105001AutoAim", "Map106001ManualAim", "Map106001AutoAim" });  // 初始化 GameCenter
        MyIap.Init("Fantashooting", new string[] { "Coin01", "Coin02", "Coin03", "Coin04", "Coin05" });
        // 讀取謎片資料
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

        GameSaveLoad.Init();        // 初始化遊玩資料讀取

        // ParseExact with the invariant culture requires sRateUnLockDay in exactly "yyyy/MM/dd"
        // form and throws FormatException otherwise.
        ManagerRate.RateUnLockDay = DateTime.ParseExact(sRateUnLockDay, "yyyy/MM/dd", CultureInfo.InvariantCulture);     // 初始化評價解鎖日期

        #region 統計遊戲下載數
        // This runs after GameSaveLoad.Init so that bFirst reflects the loaded save; the flag is
        // cleared once the first-run count is sent.
        if (GameSaveLoad.bFirst)
        {
            // Google Analytics - 發送人數統計
            ManagerGoogleAnalytics.Send_Analytics_People_Daily();
            GameSaveLoad.bFirst = false;
        }
        #endregion

        ManagerGoogleAnalytics.CheckDaily();

        MyGameCenter.resendAchievement();   // 重送成就
        ChinaMobileTool.Init();
        if (DontActiveCode)
            ConfigActiveCode.SetCode("00000");
        SoundPlay.Init();

        Global.showGiftPack = showGiftPack;
    }


    public void Update()
    {
        if (MyGameCenter.bResendFinish) {
            if (bLogo)
                Application.LoadLevel("Scene_Logo");
            else
            {
                if (SAVEDATA.data.version != MyGameSetting.ver)
                {
                    // The version is saved before the update scene loads, and the return skips the
                    // main-menu countdown.
                    GameSaveLoad.SaveVersion();
                    Application.LoadLevel("Scene_Update");
                    return;
                }
                // delay counts the frames since the resend finished. The main-menu load is
                // requested from the sixth such frame onward, when delay 6 is greater than 5.
                if (++delay > 5)
                    Application.LoadLevel("Scene_MainMenu");
            }
        }
    }
}
