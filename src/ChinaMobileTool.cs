/*
 * Runs a purchase flow. A single persistent component shows a billing panel with a close button
 * and a pay button, passes the chosen item to MMEgamePlugin.Pay, and reports the result through
 * callbacks. Init creates the instance and fills tableCommodity. Show or DirectPay stores the pay
 * name, item key and callbacks, and OnPayFinish reads them later. While the panel is up, it sets
 * the shared ButtonTouch.lockTouch so that only its own buttons respond, and Close releases the
 * lock.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class ChinaMobileTool : MonoBehaviour
{
	public Material mat;
    public GM2GUITouchAI sprite;

    public ButtonTouch buttonTouch = new ButtonTouch();

    Rect[] before_rect;

    string payName, commodity;
    Action<string> successEvent;
    Action failEvent;

    /// <summary>
    /// Maps item keys such as "gold2000" to the pay name that is sent to MMEgamePlugin.Pay. The
    /// panel sprite name is "panel" followed by that pay name.
    /// </summary>
    [NonSerialized]
    public static Hashtable tableCommodity = new Hashtable();

    [NonSerialized]
    public static ChinaMobileTool self;

    /// <summary>
    /// isTouchDown makes a release count only if this panel saw the press. isDirect tells
    /// OnPayFinish that no panel is showing.
    /// </summary>
    bool isTouchDown;
    bool isDirect;

    public void Start()
    {
    }

    public static void Init()
    {
        #region 初始化
        if (self == null)
        {
            GameObject go = new GameObject("ChinaMobileTool");
            self = (ChinaMobileTool)go.AddComponent(typeof(ChinaMobileTool));

            tableCommodity.Add("hp", "HeroFuHuo");
            tableCommodity.Add("doubleGold", "CoinDouble");
            tableCommodity.Add("skillUp", "Skill");
            tableCommodity.Add("gold1000", "1000Coin");
            tableCommodity.Add("gold2000", "2000Coin");
            tableCommodity.Add("gold5000", "5000Coin");
            tableCommodity.Add("map", "MapOpen");
            tableCommodity.Add("hero01", "QiangliHero");
            tableCommodity.Add("hero02", "WudiHero");
            tableCommodity.Add("hero03", "ZhongZhuangHero");

            MMEgamePlugin.init();
        }
        #endregion
    }

    /// <summary>
    /// Chooses a gold pack from the shortfall. For 1500, the value is over 1000 but not over 2000,
    /// so it shows pay name "2000Coin" with sprite "panel2000Coin", and the success callback
    /// receives "gold2000". A shortfall of exactly 2000 also maps to gold2000. self must already
    /// exist through Init.
    /// </summary>
    public static void BuyGold(int goldShort, Action<string> successEvent)
    {
        if (goldShort > 2000)
        {
            self.Show(tableCommodity["gold5000"]+"", "gold5000", successEvent);
        }
        else if (goldShort > 1000)
        {
            self.Show(tableCommodity["gold2000"]+"", "gold2000", successEvent);
        }
        else
        {
            self.Show(tableCommodity["gold1000"]+"", "gold1000", successEvent);
        }
    }

    public void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // Starting disabled keeps Update from polling the buttons until Show enables the
        // component.
        enabled = false;
    }

    public void Update()
    {
        buttonTouch.Check();

        if (buttonTouch.touchState == TOUCHSTATE.down)
        {
            int key = buttonTouch.touchIndex;
            switch (key)
            {
                case 0:
                    SoundPlay.Self.PlaySound("button");
                    break;
                case 1:
                    SoundPlay.Self.PlaySound("button");
                    break;
            }
            isTouchDown = true;
        }
        else if (buttonTouch.touchState == TOUCHSTATE.sameup)
        {
            if (!isTouchDown) return;
            int key = buttonTouch.touchIndex;
            switch (key)
            {
                case 0:
                    Debug.Log("Manual close pay");
                    // Closing with button 0 goes through OnPayFinish, so the same callback logic
                    // runs as for a plugin result.
                    OnPayFinish(MMEgamePlugin.RESULT.NONE, "manual close");
                    break;
                case 1:
                    if (MMEgamePlugin.Pay(payName, true, true, OnPayFinish))
                    {
                        Debug.Log("*ChinaMobileTool - pay send success");
                        // After a request is sent, button 1 stops accepting touches, so another
                        // tap cannot send a second request. The next Show re-enables it through
                        // SwitchAll.
                        buttonTouch.Switch(1, false);
                        GoogleAnalytics.TrackEvent("ChinaFantashooting", "purchase point", payName, 1);
                    }
                    break;
            }
            isTouchDown = false;
        }
    }

    public bool CanPurchase()
    {
        return true;
    }

    /// <summary>
    /// Returns false and shows nothing if no material can be made. The sprite list and touch
    /// rectangles are built only when ImageLoad has no "ChinaMobile" entry; later calls just swap
    /// the texture and reuse them.
    /// </summary>
    public bool Show(string spriteName, string payName, string commodity, Action<string> successEvent, Action failEvent)
    {
        if (!CanPurchase()) return false;
        if (mat == null)
        {
            if (ImageLoad.self == null) return false;
            mat = ImageLoad.self.Create_Material();
        }

        Debug.Log("Billing name : " + spriteName);
        mat.mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/" + Global.LocalPath, spriteName);
        GUIMgrInfo mgrinfo = ImageLoad.self.Get_Mgrinfo("ChinaMobile");
        if (mgrinfo == null)
        {
            Rect after_rect = new Rect(Screen.width / 2, Screen.height / 2, mat.mainTexture.width, mat.mainTexture.height);
            mgrinfo = ImageLoad.self.Create_SpriteList("ChinaMobile", GUIManager.Layers.UI8, after_rect, true, mat);
            sprite = mgrinfo.list_sprite[mgrinfo.list_sprite.Count - 1];

            before_rect = new Rect[3];
            ReadFile.ReadtTouchInfoFile(MyDevice.DevicePath + "TexFile/billing", before_rect);
            Rect[] rects = (Rect[]) before_rect.Clone();

            iPhoneConver.CGM2RectArray(rects);
            buttonTouch.touchRect = MyTouchRect.ConverRect(rects);

            // ignoreLock keeps this ButtonTouch working while Show sets the shared lockTouch,
            // which blocks every other instance.
            buttonTouch.ignoreLock = true;
        }

        sprite.SetVisible(true);
        buttonTouch.SwitchAll(true);

        ButtonTouch.lockTouch = true;

        enabled = true;

        this.payName = payName;
        this.commodity = commodity;
        this.successEvent = successEvent;
        this.failEvent = failEvent;
        return true;
    }

    public bool Show(string payName, string commodity, Action<string> successEvent, Action failEvent)
    {
        return Show("panel" + payName, payName, commodity, successEvent, failEvent);
    }

    public bool Show(string payName, string commodity, Action<string> successEvent)
    {
        return Show(payName, commodity, successEvent, null);
    }
    public bool DirectPay(string payName, string commodity, Action<string> successEvent, Action failEvent)
    {
        if (!CanPurchase()) return false;
        this.payName = payName;
        this.commodity = commodity;
        this.successEvent = successEvent;
        this.failEvent = failEvent;
        // No panel is shown on this path, so isDirect stops OnPayFinish from calling Close. The
        // analytics label here is commodity, whereas the panel path sends payName.
        isDirect = true;
        GoogleAnalytics.TrackEvent("ChinaFantashooting", "purchase point", commodity, 1);
        return MMEgamePlugin.Pay(payName, true, true, OnPayFinish);
    }

    /// <summary>
    /// The payName parameter hides the field of the same name and is only logged. States -1 and 0
    /// call the fail callback, and 1 calls the success callback with the stored item key. Any other
    /// state calls neither.
    /// </summary>
    public virtual void OnPayFinish(int state, string payName)
    {
        Debug.Log("*ChinaMobile OnPayFinish - state : "+state + ", pay name : "+payName);
        if (!isDirect)
            Close();
        else
            isDirect = false;
        switch (state)
        {
            case -1:
                if (failEvent != null) failEvent();
                break;
            case 0:
                if (failEvent != null) failEvent();
                break;
            case 1:
                if (successEvent != null) successEvent(commodity);
                break;
        }
    }

    public virtual void Close()
    {
        sprite.SetVisible(false);
        buttonTouch.SwitchAll(false);
        ButtonTouch.lockTouch = false;
        enabled = false;
    }
}
