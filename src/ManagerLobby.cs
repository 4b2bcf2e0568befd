/*
 * Drives the lobby scene. Awake fills five static caption lists from localized text files. Start
 * builds the background sprite, 50 text objects and one screen object per lobby state, then enters
 * firstState. Each Update asks the active screen's CheckButton for the next state, or forces the
 * iap state when onGoToIap has set bIap, and switches by calling CheckOut on the old screen and
 * CheckIn on the new one. firstState lets another scene choose the opening screen and is reset to
 * role when the lobby is destroyed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class ManagerLobby : MonoBehaviour
{
    public virtual void ReadCaption(string file_path, List<CAPTIONDETAIL> list_caption)
    {
        // The list is filled only when it is empty, so static lists loaded by an earlier lobby
        // instance are kept and not appended a second time.
        if (list_caption.Count == 0) {
            // Raw entries are read into a temporary list, then each id and text pair is wrapped in
            // a CAPTIONDETAIL in the same order.
            List<CAPTIONINFO> list_dump = new List<CAPTIONINFO>();
            CAPTIONINFO.Read(file_path, list_dump);
            int i = 0;
            while (i < list_dump.Count) {
                CAPTIONDETAIL caption_detail = new CAPTIONDETAIL();
                caption_detail.Init(list_dump[i].id, list_dump[i].text);
                list_caption.Add(caption_detail);
                i++;
            }
        }
        return;
    }
    public virtual void Awake()
    {
        // Global.LocalPath is inserted between the GameText folder and the file name, so each
        // language reads its own caption files.
        ReadCaption("GameText/" + Global.LocalPath + "RoleCaption", list_rolecaption);
        ReadCaption("GameText/" + Global.LocalPath + "StoreCaption", list_storecaption);
        ReadCaption("GameText/" + Global.LocalPath + "WeaponCaption", list_weaponcaption);
        ReadCaption("GameText/" + Global.LocalPath + "MapCaption", list_mapcaption);
        ReadCaption("GameText/" + Global.LocalPath + "RoleUpCaption", list_upgradecaption);
        return;
    }
    [NonSerialized]
    public static List<CAPTIONDETAIL> list_rolecaption = new List<CAPTIONDETAIL>();
    [NonSerialized]
    public static List<CAPTIONDETAIL> list_storecaption = new List<CAPTIONDETAIL>();
    [NonSerialized]
    public static List<CAPTIONDETAIL> list_weaponcaption = new List<CAPTIONDETAIL>();
    [NonSerialized]
    public static List<CAPTIONDETAIL> list_mapcaption = new List<CAPTIONDETAIL>();
    [NonSerialized]
    public static List<CAPTIONDETAIL> list_upgradecaption = new List<CAPTIONDETAIL>();
    private EM_LobbyState State = EM_LobbyState.role;
    /// <summary>
    /// Indexed by EM_LobbyState. Start fills one entry per handled state, and Update reads the
    /// entry for State every frame.
    /// </summary>
    private BaseUIClass[] SelectUI = new BaseUIClass[(int)EM_LobbyState.max];
    private GM2GUITouchAI bg_sprite;
    /// <summary>
    /// Set by onGoToIap and consumed by the next Update, which clears it and switches to the iap
    /// state.
    /// </summary>
    [NonSerialized]
    public static bool bIap;
    /// <summary>
    /// MenuBegin sets this to iap before loading the lobby scene; OnDestroy puts it back to role.
    /// </summary>
    [NonSerialized]
    public static EM_LobbyState firstState = EM_LobbyState.role;
    public virtual void Start()
    {
        Material mat_bg = ImageLoad.self.Create_Material();
        mat_bg.mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "bg01");
        // The rect is centered at half the texture size and spans the full texture; for example, a
        // 1024x768 texture gives center (512, 384).
        Rect temp_rect = new Rect(mat_bg.mainTexture.width / 2, mat_bg.mainTexture.height / 2, mat_bg.mainTexture.width, mat_bg.mainTexture.height);
        GUIMgrInfo gui_mgr = ImageLoad.self.Create_SpriteList("bg", (GUIManager.Layers)16, temp_rect, true, mat_bg);
        // The background sprite just created is the last entry in the manager's sprite list.
        bg_sprite = gui_mgr.list_sprite[gui_mgr.list_sprite.Count - 1];
        int i = 0;
        // Pre-creates text objects with indexes 0 to 49 for the lobby screens.
        while (i < 50) {
            ManagerText.self.CreateTextObj(ImageLoad.self.GUIObj, 12, i);
            i++;
        }
        SelectUI[(int)EM_LobbyState.role] = new LobbyRole();
        SelectUI[(int)EM_LobbyState.role].Init(null, null, null);
        SelectUI[(int)EM_LobbyState.item] = new LobbyItem();
        SelectUI[(int)EM_LobbyState.item].Init(null, null, null);
        SelectUI[(int)EM_LobbyState.weapon] = new LobbyWeapon();
        SelectUI[(int)EM_LobbyState.weapon].Init(null, null, null);
        SelectUI[(int)EM_LobbyState.map] = new LobbyMap();
        SelectUI[(int)EM_LobbyState.map].Init(null, null, null);
        SelectUI[(int)EM_LobbyState.iap] = new LobbyIap();
        SelectUI[(int)EM_LobbyState.iap].Init(null, null, null);
        SelectUI[(int)EM_LobbyState.score] = new LobbyScore();
        SelectUI[(int)EM_LobbyState.score].Init(null, null, null);
        SelectUI[(int)EM_LobbyState.upgrade] = new LobbyUp();
        SelectUI[(int)EM_LobbyState.upgrade].Init(null, null, null);
        // Only the starting screen gets CheckIn here; the others stay initialized but inactive
        // until Update switches to them.
        SelectUI[(int)firstState].CheckIn();
        State = firstState;
        SoundPlay.Self.PlayMusic();
        return;
    }
    public virtual void Update()
    {
        int return_state = default(int);
        // A pending IAP request replaces this frame's button check.
        if (bIap) {
            bIap = false;
            return_state = (int)EM_LobbyState.iap;
        }
        else {
            return_state = SelectUI[(int)State].CheckButton();
        }
        // When Check_State rejects the returned value, the current screen is checked out and the
        // returned value becomes the new State before its screen is checked in.
        if (!SelectUI[(int)State].Check_State(return_state)) {
            SelectUI[(int)State].CheckOut();
            State = (EM_LobbyState)return_state;
            SelectUI[(int)State].CheckIn();
        }
        return;
    }
    public virtual void OnDestroy()
    {
        firstState = EM_LobbyState.role;
        return;
    }
    public virtual void OnApplicationPause(bool pause)
    {
        if (!pause) {
            // On resume, 800x480 Android devices get their fullscreen resolution reapplied before
            // the active screen receives the resume event.
            if (MyDevice.Type == DEVICETYPE.Android480x800) {
                Screen.SetResolution(800, 480, true);
            }
            SelectUI[(int)State].OnApplicationPause(pause);
        }
        return;
    }
    public static void onLite(int index)
    {
        // Only index 0 acts. url stays null for device types other than the iPhone variants and
        // iPad, and the check below then skips opening anything.
        if (index == 0) {
            string url = null;
            DEVICETYPE type = MyDevice.Type;
            if (type == DEVICETYPE.iPhone || type == DEVICETYPE.iPhone4 || type == DEVICETYPE.iPhone5) {
                url = "https://itunes.apple.com/app/idYOUR_IPHONE_APP_ID?mt=8";
            }
            else {
                if (type == DEVICETYPE.iPad) {
                    url = "https://itunes.apple.com/app/idYOUR_IPAD_APP_ID?mt=8";
                }
            }
            if (url != null && url.Length > 1) {
                Application.OpenURL(url);
            }
        }
        return;
    }
    public static void onGoToIap(int index)
    {
        // Only index 0 sets the flag; the actual screen switch happens in the next Update.
        if (index == 0) {
            bIap = true;
        }
        return;
    }
    public virtual void Main() {}
}
