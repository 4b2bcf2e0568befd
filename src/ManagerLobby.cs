using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class ManagerLobby : MonoBehaviour
{
    public virtual void ReadCaption(string file_path, List<CAPTIONDETAIL> list_caption)
    {
        if (((List<CAPTIONDETAIL>)list_caption).Count == 0) {
            List<CAPTIONINFO> list_dump = new List<CAPTIONINFO>();
            CAPTIONINFO.Read((string)file_path, list_dump);
            int i = 0;
            while (((i < ((List<CAPTIONINFO>)list_dump).Count)? 1 : 0) != 0) {
                CAPTIONDETAIL caption_detail = new CAPTIONDETAIL();
                ((CAPTIONDETAIL)caption_detail).Init((int)((CAPTIONINFO)((List<CAPTIONINFO>)list_dump)[i]).id, (string)((CAPTIONINFO)((List<CAPTIONINFO>)list_dump)[i]).text);
                ((List<CAPTIONDETAIL>)list_caption).Add((CAPTIONDETAIL)caption_detail);
                i++;
            }
        }
        return;
    }
    public virtual void Awake()
    {
        ReadCaption((string)("GameText/" + Global.LocalPath + "RoleCaption"), (List<CAPTIONDETAIL>)list_rolecaption);
        ReadCaption((string)("GameText/" + Global.LocalPath + "StoreCaption"), (List<CAPTIONDETAIL>)list_storecaption);
        ReadCaption((string)("GameText/" + Global.LocalPath + "WeaponCaption"), (List<CAPTIONDETAIL>)list_weaponcaption);
        ReadCaption((string)("GameText/" + Global.LocalPath + "MapCaption"), (List<CAPTIONDETAIL>)list_mapcaption);
        ReadCaption((string)("GameText/" + Global.LocalPath + "RoleUpCaption"), (List<CAPTIONDETAIL>)list_upgradecaption);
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
    private BaseUIClass[] SelectUI = (new BaseUIClass[7]);
    private GM2GUITouchAI bg_sprite;
    [NonSerialized]
    public static bool bIap;
    [NonSerialized]
    public static EM_LobbyState firstState = EM_LobbyState.role;
    public virtual void Start()
    {
        Material mat_bg = ImageLoad.self.Create_Material();
        ((Material)mat_bg).mainTexture = (Texture)(Texture)ImageLoad.self.Get_Texture((string)(MyDevice.DevicePath + "UITexture/common/"), (string)"bg01");
        Rect temp_rect = new Rect((float)((((Texture)((Material)mat_bg).mainTexture).width) / 2), (float)((((Texture)((Material)mat_bg).mainTexture).height) / 2), (float)(((Texture)((Material)mat_bg).mainTexture).width), (float)(((Texture)((Material)mat_bg).mainTexture).height));
        GUIMgrInfo gui_mgr = ImageLoad.self.Create_SpriteList((string)"bg", (GUIManager.Layers)16, (Rect)temp_rect, (bool)true, (Material)mat_bg);
        bg_sprite = (GM2GUITouchAI)((GM2GUITouchAI)((List<GM2GUITouchAI>)((GUIMgrInfo)gui_mgr).list_sprite)[((GUIMgrInfo)gui_mgr).list_sprite.Count - 1]);
        int i = 0;
        while (((i < 50)? 1 : 0) != 0) {
            ManagerText.self.CreateTextObj(ImageLoad.self.GUIObj, 12, i);
            i++;
        }
        SelectUI[0] = ((BaseUIClass)(new LobbyRole()));
        ((BaseUIClass)SelectUI[0]).Init((MyTouchRect[])null, (UnityScript.Lang.Array[])null, (UnityScript.Lang.Array[])null);
        SelectUI[2] = ((BaseUIClass)(new LobbyItem()));
        ((BaseUIClass)SelectUI[2]).Init((MyTouchRect[])null, (UnityScript.Lang.Array[])null, (UnityScript.Lang.Array[])null);
        SelectUI[1] = ((BaseUIClass)(new LobbyWeapon()));
        ((BaseUIClass)SelectUI[1]).Init((MyTouchRect[])null, (UnityScript.Lang.Array[])null, (UnityScript.Lang.Array[])null);
        SelectUI[3] = ((BaseUIClass)(new LobbyMap()));
        ((BaseUIClass)SelectUI[3]).Init((MyTouchRect[])null, (UnityScript.Lang.Array[])null, (UnityScript.Lang.Array[])null);
        SelectUI[4] = ((BaseUIClass)(new LobbyIap()));
        ((BaseUIClass)SelectUI[4]).Init((MyTouchRect[])null, (UnityScript.Lang.Array[])null, (UnityScript.Lang.Array[])null);
        SelectUI[5] = ((BaseUIClass)(new LobbyScore()));
        ((BaseUIClass)SelectUI[5]).Init((MyTouchRect[])null, (UnityScript.Lang.Array[])null, (UnityScript.Lang.Array[])null);
        SelectUI[6] = ((BaseUIClass)(new LobbyUp()));
        ((BaseUIClass)SelectUI[6]).Init((MyTouchRect[])null, (UnityScript.Lang.Array[])null, (UnityScript.Lang.Array[])null);
        ((BaseUIClass)SelectUI[(int)firstState]).CheckIn();
        State = firstState;
        SoundPlay.Self.PlayMusic();
        return;
    }
    public virtual void Update()
    {
        int return_state = default(int);
        if (bIap) {
            bIap = false;
            return_state = 4;
        }
        else {
            return_state = ((BaseUIClass)SelectUI[(int)State]).CheckButton();
        }
        if (!((BaseUIClass)SelectUI[(int)State]).Check_State((int)return_state)) {
            ((BaseUIClass)SelectUI[(int)State]).CheckOut();
            State = (EM_LobbyState)return_state;
            ((BaseUIClass)SelectUI[(int)State]).CheckIn();
        }
        return;
    }
    public virtual void OnDestroy()
    {
        firstState = (EM_LobbyState)EM_LobbyState.role;
        return;
    }
    public virtual void OnApplicationPause(bool pause)
    {
        if (!pause) {
            DEVICETYPE type = MyDevice.Type;
            if (type == DEVICETYPE.Android480x800) {
                Screen.SetResolution((int)800, (int)480, (bool)true);
            }
            ((BaseUIClass)SelectUI[(int)State]).OnApplicationPause((bool)pause);
        }
        return;
    }
    public static void onLite(int index)
    {
        if (index == 0) {
            string file_path = null;
            DEVICETYPE type = MyDevice.Type;
            if (type == DEVICETYPE.iPhone || type == DEVICETYPE.iPhone4 || type == DEVICETYPE.iPhone5) {
                file_path = "https://itunes.apple.com/app/idYOUR_IPHONE_APP_ID?mt=8";
            }
            else {
                if (type == DEVICETYPE.iPad) {
                    file_path = "https://itunes.apple.com/app/idYOUR_IPAD_APP_ID?mt=8";
                }
            }
            if (file_path != null && file_path.Length > 1) {
                Application.OpenURL((string)file_path);
            }
        }
        return;
    }
    public static void onGoToIap(int index)
    {
        int choice = (int)index;
        if (choice == 0) {
            bIap = true;
        }
        return;
    }
    public virtual void Main() {}
}
