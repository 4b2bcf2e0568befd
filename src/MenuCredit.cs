using UnityEngine;
using System;
using System.Collections.Generic;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class MenuCredit : BaseUIClass
{
    [Serializable]
    public enum EM_TEXT
    {
        version,
        max
    }
    public List<GM2GUITouchAI> list_sprite_menu00;
    public GM2GUITouchAI bg_sprite;
    private GM2GUITouchAI spriteCredits;
    private bool isCredit = true;
    private DDMenuCredit dd_credit = new DDMenuCredit();
    public override void Init(MyTouchRect[] touchRect, UnityScript.Lang.Array[] list_info_tex, UnityScript.Lang.Array[] list_info_plist)
    {
        ((BaseUIClass)this).buttonTouch.touchRect = (MyTouchRect[])touchRect;
        ((BaseUIClass)this).list_info_plist = (UnityScript.Lang.Array[])list_info_plist;
        ((BaseUIClass)this).list_info_tex = (UnityScript.Lang.Array[])list_info_tex;
        ((BaseUIClass)this).keyState = (int)2;
        ((BaseUIClass)this).mat = (new Material[3]);
        dd_credit.Init();
    }
    public override void CheckIn()
    {
        int j = 0;
        while (((j < 1)? 1 : 0) != 0) {
            GUITextObj text_obj = ManagerText.self.GetTextObj((int)j);
            dd_credit.Set_TextInfo((int)j, (GUITextObj)text_obj);
            j++;
        }
        ManagerText.self.SetText((int)0, (string)("Ver. " + MyGameSetting.ver));
        GUIMgrInfo gui_mgr = ImageLoad.self.Get_Mgrinfo((string)"bg");
        Rect temp_rect = default(Rect);
        if (RuntimeServices.EqualityOperator((object)gui_mgr, (object)null)) {
            ((BaseUIClass)this).mat[0] = ImageLoad.self.Create_Material();
            ((Material)((BaseUIClass)this).mat[0]).mainTexture = (Texture)(Texture)ImageLoad.self.Get_Texture((string)(MyDevice.DevicePath + "UITexture/common/"), (string)"bg00");
            temp_rect = new Rect((float)((((Texture)((Material)((BaseUIClass)this).mat[0]).mainTexture).width) / 2), (float)((((Texture)((Material)((BaseUIClass)this).mat[0]).mainTexture).height) / 2), (float)(((Texture)((Material)((BaseUIClass)this).mat[0]).mainTexture).width), (float)(((Texture)((Material)((BaseUIClass)this).mat[0]).mainTexture).height));
            gui_mgr = (GUIMgrInfo)ImageLoad.self.Create_SpriteList((string)"bg", (GUIManager.Layers)16, (Rect)temp_rect, (bool)false, (Material)((BaseUIClass)this).mat[0]);
            bg_sprite = (GM2GUITouchAI)((GM2GUITouchAI)((List<GM2GUITouchAI>)((GUIMgrInfo)gui_mgr).list_sprite)[((GUIMgrInfo)gui_mgr).list_sprite.Count - 1]);
        }
        else {
            ((BaseUIClass)this).mat[0] = ((Material)((GUIMgrInfo)gui_mgr).guimgr.material);
            ((Material)((BaseUIClass)this).mat[0]).mainTexture = (Texture)(Texture)ImageLoad.self.Get_Texture((string)(MyDevice.DevicePath + "UITexture/common/"), (string)"bg00");
            if (bg_sprite == null) {
                bg_sprite = (GM2GUITouchAI)((GM2GUITouchAI)((List<GM2GUITouchAI>)((GUIMgrInfo)gui_mgr).list_sprite)[((GUIMgrInfo)gui_mgr).list_sprite.Count - 1]);
            }
        }
        gui_mgr = ImageLoad.self.Get_Mgrinfo((string)"credits");
        if (RuntimeServices.EqualityOperator((object)gui_mgr, (object)null)) {
            ((BaseUIClass)this).mat[2] = ImageLoad.self.Create_Material();
            ((Material)((BaseUIClass)this).mat[2]).mainTexture = (Texture)(Texture)ImageLoad.self.Get_Texture((string)(MyDevice.DevicePath + "UITexture/common/"), (string)"credits");
            temp_rect = new Rect((float)((Screen.width) / 2), (float)((Screen.height) / 2), (float)(((Texture)((Material)((BaseUIClass)this).mat[2]).mainTexture).width), (float)(((Texture)((Material)((BaseUIClass)this).mat[2]).mainTexture).height));
            gui_mgr = (GUIMgrInfo)ImageLoad.self.Create_SpriteList((string)"credits", (GUIManager.Layers)15, (Rect)temp_rect, (bool)false, (Material)((BaseUIClass)this).mat[2]);
            spriteCredits = (GM2GUITouchAI)((GM2GUITouchAI)((List<GM2GUITouchAI>)((GUIMgrInfo)gui_mgr).list_sprite)[((GUIMgrInfo)gui_mgr).list_sprite.Count - 1]);
        }
        else {
            ((BaseUIClass)this).mat[2] = ((Material)((GUIMgrInfo)gui_mgr).guimgr.material);
            ((Material)((BaseUIClass)this).mat[2]).mainTexture = (Texture)(Texture)ImageLoad.self.Get_Texture((string)(MyDevice.DevicePath + "UITexture/common/"), (string)"credits");
            if (spriteCredits == null) {
                spriteCredits = (GM2GUITouchAI)((GM2GUITouchAI)((List<GM2GUITouchAI>)((GUIMgrInfo)gui_mgr).list_sprite)[((GUIMgrInfo)gui_mgr).list_sprite.Count - 1]);
            }
        }
        gui_mgr = ImageLoad.self.Get_Mgrinfo((string)"menu00");
        if (RuntimeServices.EqualityOperator((object)gui_mgr, (object)null)) {
            ((BaseUIClass)this).mat[1] = ImageLoad.self.Create_Material();
            ((Material)((BaseUIClass)this).mat[1]).mainTexture = (Texture)(Texture)ImageLoad.self.Get_Texture((string)(MyDevice.DevicePath + "UITexture/" + Global.LocalPath), (string)"menu00");
            gui_mgr = (GUIMgrInfo)ImageLoad.self.Create_SpriteList((string)"menu00", (UnityScript.Lang.Array)((BaseUIClass)this).list_info_tex[0], (UnityScript.Lang.Array)((BaseUIClass)this).list_info_plist[0], (GUIManager.Layers)8, (Material)((BaseUIClass)this).mat[1]);
            list_sprite_menu00 = (List<GM2GUITouchAI>)((GUIMgrInfo)gui_mgr).list_sprite;
        }
        else {
            list_sprite_menu00 = (List<GM2GUITouchAI>)((GUIMgrInfo)gui_mgr).list_sprite;
            ((BaseUIClass)this).mat[1] = ((Material)((GUIMgrInfo)gui_mgr).guimgr.material);
            ((Material)((BaseUIClass)this).mat[1]).mainTexture = (Texture)(Texture)ImageLoad.self.Get_Texture((string)(MyDevice.DevicePath + "UITexture/" + Global.LocalPath), (string)"menu00");
        }
        isCredit = true;
        Show((int)0, (bool)true);
        ShowBase((bool)true);
        bg_sprite.SetColor((Color)Color.gray);
        ((BaseUIClass)this).buttonTouch.Switch((int)4, (bool)true);
        return;
    }
    public override void CheckOut()
    {
        Show((int)0, (bool)false);
        Show((int)1, (bool)false);
        ShowBase((bool)false);
        ManagerText.self.SetEnable((int)0, (bool)false);
        ((BaseUIClass)this).buttonTouch.Switch((int)4, (bool)false);
        int i = 0;
        while (((i < ((BaseUIClass)this).mat.Length)? 1 : 0) != 0) {
            ((Material)((BaseUIClass)this).mat[i]).mainTexture = (Texture)null;
            i++;
        }
        ImageLoad.self.UnLoadRes();
        return;
    }
    public override int CheckButton()
    {
        EM_MenuState mode = (EM_MenuState)((BaseUIClass)this).keyState;
        ((BaseUIClass)this).buttonTouch.Check();
        if (((BaseUIClass)this).buttonTouch.touchState == TOUCHSTATE.down) {
            int b = (int)((BaseUIClass)this).buttonTouch.touchIndex;
            if (b == 4) {
                ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite_menu00)[5]).SetSize((float)1.2, (float)1.2);
                SoundPlay.Self.PlaySound((string)"button");
            }
            else {
                ChangeCredit();
            }
        }
        else {
            if (((BaseUIClass)this).buttonTouch.touchState == TOUCHSTATE.sameup) {
                int b = (int)((BaseUIClass)this).buttonTouch.touchIndex;
                if (b == 4) {
                    ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite_menu00)[5]).SetSize((float)1, (float)1);
                    mode = (EM_MenuState)EM_MenuState.begin;
                }
            }
            else {
                if (((BaseUIClass)this).buttonTouch.touchState == TOUCHSTATE.anotherup) {
                    int b = (int)((BaseUIClass)this).buttonTouch.touchIndex;
                    if (b == 4) {
                        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite_menu00)[5]).SetSize((float)1, (float)1);
                    }
                }
            }
        }
        if (((BaseUIClass)this).buttonTouch.Check_ButtonBack()) {
            mode = (EM_MenuState)EM_MenuState.begin;
        }
        return (int)mode;
    }
    public virtual void ChangeCredit()
    {
        int hide_state = 0;
        if (!(isCredit)) {
            hide_state = 1;
        }
        Show((int)hide_state, (bool)false);
        isCredit = !isCredit;
        int show_state = 0;
        if (!(isCredit)) {
            show_state = 1;
        }
        Show((int)show_state, (bool)true);
        return;
    }
    public virtual void Show(int state, bool visible)
    {
        int page = (int)state;
        if (page == 0) {
            spriteCredits.SetVisible((bool)visible);
        }
        else {
            if (page == 1) {
                ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite_menu00)[15]).SetVisible((bool)visible);
                int i = 16;
                while (((i <= 32)? 1 : 0) != 0) {
                    ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite_menu00)[i]).SetVisible((bool)visible);
                    i++;
                }
            }
        }
        return;
    }
    public virtual void ShowBase(bool visible)
    {
        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite_menu00)[5]).SetVisible((bool)visible);
        bg_sprite.SetVisible((bool)visible);
        return;
    }
}
