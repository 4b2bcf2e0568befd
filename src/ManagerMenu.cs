/*
 * Runs the main menu scene. Awake seeds Random and caps the frame rate at 60. Start loads the
 * menu00 texture and plist info and the touch rectangles, creates the begin, credits, option and
 * help screens that all share them, and enters begin. Update then lets the active screen's
 * CheckButton choose the next state and swaps screens with CheckOut and CheckIn.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityScript.Lang;

[Serializable]
public class ManagerMenu : MonoBehaviour
{
    public List<GM2GUITouchAI>[] SpriteAI;
    private EM_MenuState State = EM_MenuState.begin;
    private BaseUIClass[] SelectUI = new BaseUIClass[(int)EM_MenuState.max];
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
        name_tex = texNames;
        string[] plistNames = new string[1];
        plistNames[0] = ("menu00");
        name_plist = plistNames;
    }
    public virtual void Awake()
    {
        // The seed adds seconds since startup to the current wall-clock second and truncates; for
        // example, 3.7 + 42 gives 45.
        UnityEngine.Random.seed = (int)(Time.realtimeSinceStartup + DateTime.Now.Second);
        Application.targetFrameRate = 60;
        return;
    }
    public virtual void Start()
    {
        ManagerText.self.CreateTextObj(ImageLoad.self.GUIObj, 12, 0);
        info_tex = (new UnityScript.Lang.Array[1]);
        info_plist = (new UnityScript.Lang.Array[1]);
        int j = 0;
        // Allocates one texture and plist array pair at index 0, which every screen reads as
        // list_info_tex[0] and list_info_plist[0].
        while (j < 1) {
            info_tex[j] = new UnityScript.Lang.Array();
            info_plist[j] = new UnityScript.Lang.Array();
            j++;
        }
        ImageLoad.self.Read_tex("menu00", info_tex[0]);
        ImageLoad.self.Read_plist("menu00", info_plist[0]);
        Rect[] touchRect = new Rect[(int)EM_MenuTouch.max];
        // Touch rectangles are read for the device path, converted by CGM2RectArray and wrapped as
        // MyTouchRect; all four screens share the same array.
        ReadFile.ReadtTouchInfoFile(MyDevice.DevicePath + "TexFile/menu", touchRect);
        touchRect = iPhoneConver.CGM2RectArray(touchRect);
        MyTouchRect[] myTouchRects = MyTouchRect.ConverRect(touchRect);
        SelectUI[(int)EM_MenuState.begin] = new MenuBegin();
        SelectUI[(int)EM_MenuState.begin].Init(myTouchRects, info_tex, info_plist);
        // Only begin is checked in at startup, matching State's initial value.
        SelectUI[(int)EM_MenuState.begin].CheckIn();
        SelectUI[(int)EM_MenuState.credits] = new MenuCredit();
        SelectUI[(int)EM_MenuState.credits].Init(myTouchRects, info_tex, info_plist);
        SelectUI[(int)EM_MenuState.option] = new MenuOption();
        SelectUI[(int)EM_MenuState.option].Init(myTouchRects, info_tex, info_plist);
        SelectUI[(int)EM_MenuState.help] = new MenuHelp();
        SelectUI[(int)EM_MenuState.help].Init(myTouchRects, info_tex, info_plist);
        SoundPlay.Self.Set_MusicVol(SoundManager.vol_music);
        SoundPlay.Self.PlayMusic();
        if (Global.showGiftPack) {
            PanelGiftPack.ShowPanel();
        }
        return;
    }
    public virtual void Update()
    {
        int return_state = SelectUI[(int)State].CheckButton();
        // Uses the same switch rule as the lobby: if Check_State rejects the returned value, the
        // screens are swapped and State takes that value.
        if (!SelectUI[(int)State].Check_State(return_state)) {
            SelectUI[(int)State].CheckOut();
            State = (EM_MenuState)return_state;
            SelectUI[(int)State].CheckIn();
        }
        return;
    }
    public virtual void OnApplicationPause(bool pause)
    {
        if (!pause) {
            DEVICETYPE type = MyDevice.Type;
            // On resume, 800x480 Android devices get their fullscreen resolution reapplied.
            if (type == DEVICETYPE.Android480x800) {
                Screen.SetResolution(800, 480, true);
            }
        }
        return;
    }
    public virtual void Main() {}
}
