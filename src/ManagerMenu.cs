using UnityEngine;
using System;
using System.Collections.Generic;
using UnityScript.Lang;

[Serializable]
public class ManagerMenu : MonoBehaviour
{
    public List<GM2GUITouchAI>[] SpriteAI;
    private EM_MenuState State = EM_MenuState.begin;
    private BaseUIClass[] SelectUI = (new BaseUIClass[4]);
    private ManagerText mgr_text = new ManagerText();
    private bool isAndroidCheck;
    public UnityScript.Lang.Array[] info_tex;
    public UnityScript.Lang.Array[] info_plist;
    public string[] name_tex;
    public string[] name_plist;
    public MyTouchRect[] myTouchRect;
    public ManagerMenu()
    {
        string[] texNames = new string[1];
        texNames[0] = ("menu00");
        name_tex = (string[])texNames;
        string[] plistNames = new string[1];
        plistNames[0] = ("menu00");
        name_plist = (string[])plistNames;
    }
    public virtual void Awake()
    {
        UnityEngine.Random.seed = (int)(Time.realtimeSinceStartup + DateTime.Now.Second);
        Application.targetFrameRate = (int)60;
        return;
    }
    public virtual void Start()
    {
        ManagerText.self.CreateTextObj(ImageLoad.self.GUIObj, 12, 0);
        info_tex = (new UnityScript.Lang.Array[1]);
        info_plist = (new UnityScript.Lang.Array[1]);
        int j = 0;
        while (((j < 1)? 1 : 0) != 0) {
            info_tex[j] = (UnityScript.Lang.Array)(new UnityScript.Lang.Array());
            info_plist[j] = (UnityScript.Lang.Array)(new UnityScript.Lang.Array());
            j++;
        }
        ImageLoad.self.Read_tex((string)"menu00", (UnityScript.Lang.Array)((UnityScript.Lang.Array)info_tex[0]));
        ImageLoad.self.Read_plist((string)"menu00", (UnityScript.Lang.Array)((UnityScript.Lang.Array)info_plist[0]));
        Rect[] touchRectBuffer = new Rect[13];
        Rect[] touchRect = (Rect[])touchRectBuffer;
        ReadFile.ReadtTouchInfoFile((string)(MyDevice.DevicePath + "TexFile/menu"), (Rect[])touchRect);
        touchRect = (Rect[])iPhoneConver.CGM2RectArray((Rect[])touchRect);
        MyTouchRect[] _tr = (MyTouchRect[])MyTouchRect.ConverRect((Rect[])touchRect);
        SelectUI[0] = new MenuBegin();
        ((BaseUIClass)SelectUI[0]).Init((MyTouchRect[])_tr, (UnityScript.Lang.Array[])info_tex, (UnityScript.Lang.Array[])info_plist);
        ((BaseUIClass)SelectUI[0]).CheckIn();
        SelectUI[2] = new MenuCredit();
        ((BaseUIClass)SelectUI[2]).Init((MyTouchRect[])_tr, (UnityScript.Lang.Array[])info_tex, (UnityScript.Lang.Array[])info_plist);
        SelectUI[1] = new MenuOption();
        ((BaseUIClass)SelectUI[1]).Init((MyTouchRect[])_tr, (UnityScript.Lang.Array[])info_tex, (UnityScript.Lang.Array[])info_plist);
        SelectUI[3] = new MenuHelp();
        ((BaseUIClass)SelectUI[3]).Init((MyTouchRect[])_tr, (UnityScript.Lang.Array[])info_tex, (UnityScript.Lang.Array[])info_plist);
        SoundPlay.Self.Set_MusicVol((float)SoundManager.vol_music);
        SoundPlay.Self.PlayMusic();
        if (Global.showGiftPack) {
            PanelGiftPack.ShowPanel();
        }
        return;
    }
    public virtual void Update()
    {
        int return_state = ((BaseUIClass)SelectUI[(int)State]).CheckButton();
        if (!((BaseUIClass)SelectUI[(int)State]).Check_State((int)return_state)) {
            ((BaseUIClass)SelectUI[(int)State]).CheckOut();
            State = (EM_MenuState)return_state;
            ((BaseUIClass)SelectUI[(int)State]).CheckIn();
        }
        return;
    }
    public virtual void OnApplicationPause(bool pause)
    {
        if (!pause) {
            DEVICETYPE type = MyDevice.Type;
            if (type == DEVICETYPE.Android480x800) {
                Screen.SetResolution((int)800, (int)480, (bool)true);
            }
        }
        return;
    }
    public virtual void Main() {}
}
