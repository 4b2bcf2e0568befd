using UnityEngine;
using System;
using System.Collections.Generic;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class MenuBegin : BaseUIClass
{
    public List<GM2GUITouchAI> list_sprite;
    public GM2GUITouchAI bg_sprite;
    [NonSerialized]
    private static MenuBegin self;
    public override void Init(MyTouchRect[] touchRect, UnityScript.Lang.Array[] list_info_tex, UnityScript.Lang.Array[] list_info_plist)
    {
        ((BaseUIClass)this).buttonTouch.touchRect = (MyTouchRect[])touchRect;
        ((BaseUIClass)this).list_info_plist = (UnityScript.Lang.Array[])list_info_plist;
        ((BaseUIClass)this).list_info_tex = (UnityScript.Lang.Array[])list_info_tex;
        ((BaseUIClass)this).keyState = (int)0;
        ((BaseUIClass)this).mat = (new Material[2]);
        MenuBegin.self = (MenuBegin)(MenuBegin)this;
    }
    public override void CheckIn()
    {
        MenuBegin _self = (MenuBegin)(MenuBegin)this;
        GUIMgrInfo gui_mgr = ImageLoad.self.Get_Mgrinfo((string)"bg");
        if (RuntimeServices.EqualityOperator((object)gui_mgr, (object)null)) {
            ((BaseUIClass)this).mat[0] = ImageLoad.self.Create_Material();
            ((Material)((BaseUIClass)this).mat[0]).mainTexture = (Texture)(Texture)ImageLoad.self.Get_Texture((string)(MyDevice.DevicePath + "UITexture/common/"), (string)"bg00");
            Rect temp_rect = new Rect((float)((((Texture)((Material)((BaseUIClass)this).mat[0]).mainTexture).width) / 2), (float)((((Texture)((Material)((BaseUIClass)this).mat[0]).mainTexture).height) / 2), (float)(((Texture)((Material)((BaseUIClass)this).mat[0]).mainTexture).width), (float)(((Texture)((Material)((BaseUIClass)this).mat[0]).mainTexture).height));
            gui_mgr = (GUIMgrInfo)ImageLoad.self.Create_SpriteList((string)"bg", (GUIManager.Layers)16, (Rect)temp_rect, (bool)false, (Material)((BaseUIClass)this).mat[0]);
            bg_sprite = (GM2GUITouchAI)((GM2GUITouchAI)((List<GM2GUITouchAI>)((GUIMgrInfo)gui_mgr).list_sprite)[((GUIMgrInfo)gui_mgr).list_sprite.Count - 1]);
        }
        else {
            ((BaseUIClass)this).mat[0] = ((Material)((GUIMgrInfo)gui_mgr).guimgr.material);
            ((Material)((BaseUIClass)this).mat[0]).mainTexture = (Texture)(Texture)ImageLoad.self.Get_Texture((string)(MyDevice.DevicePath + "UITexture/common/"), (string)"bg00");
            bg_sprite.SetColor((Color)Color.white);
        }
        gui_mgr = ImageLoad.self.Get_Mgrinfo((string)"menu00");
        if (RuntimeServices.EqualityOperator((object)gui_mgr, (object)null)) {
            ((BaseUIClass)this).mat[1] = ImageLoad.self.Create_Material();
            ((Material)((BaseUIClass)this).mat[1]).mainTexture = (Texture)(Texture)ImageLoad.self.Get_Texture((string)(MyDevice.DevicePath + "UITexture/" + Global.LocalPath), (string)"menu00");
            gui_mgr = (GUIMgrInfo)ImageLoad.self.Create_SpriteList((string)"menu00", (UnityScript.Lang.Array)((BaseUIClass)this).list_info_tex[0], (UnityScript.Lang.Array)((BaseUIClass)this).list_info_plist[0], (GUIManager.Layers)9, (Material)((BaseUIClass)this).mat[1]);
            list_sprite = (List<GM2GUITouchAI>)((GUIMgrInfo)gui_mgr).list_sprite;
            _self.Set_IapSpriteScale();
        }
        else {
            list_sprite = (List<GM2GUITouchAI>)((GUIMgrInfo)gui_mgr).list_sprite;
            ((BaseUIClass)this).mat[1] = ((Material)((GUIMgrInfo)gui_mgr).guimgr.material);
            ((Material)((BaseUIClass)this).mat[1]).mainTexture = (Texture)(Texture)ImageLoad.self.Get_Texture((string)(MyDevice.DevicePath + "UITexture/" + Global.LocalPath), (string)"menu00");
        }
        Show((bool)true);
        ((BaseUIClass)this).buttonTouch.Switch((int)0, (bool)true);
        ((BaseUIClass)this).buttonTouch.Switch((int)1, (bool)true);
        ((BaseUIClass)this).buttonTouch.Switch((int)2, (bool)true);
        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[33]).SetVisible((bool)true);
        ((BaseUIClass)this).buttonTouch.Switch((int)9, (bool)true);
        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[34]).SetVisible((bool)true);
        ((BaseUIClass)this).buttonTouch.Switch((int)10, (bool)true);
        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[0]).SetVisible((bool)true);
        ((BaseUIClass)this).buttonTouch.Switch((int)11, (bool)true);
        if (!ConfigActiveCode.IsAlreadyGetReward()) {
            ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[4]).SetVisible((bool)true);
            ((BaseUIClass)this).buttonTouch.Switch((int)12, (bool)true);
        }
        else {
            ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[4]).SetVisible((bool)false);
            ((BaseUIClass)this).buttonTouch.Switch((int)12, (bool)false);
        }
        return;
    }
    public override void CheckOut()
    {
        Show((bool)false);
        bg_sprite.SetVisible((bool)false);
        ((BaseUIClass)this).buttonTouch.Switch((int)0, (bool)false);
        ((BaseUIClass)this).buttonTouch.Switch((int)1, (bool)false);
        ((BaseUIClass)this).buttonTouch.Switch((int)2, (bool)false);
        ((BaseUIClass)this).buttonTouch.Switch((int)7, (bool)false);
        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[33]).SetVisible((bool)false);
        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[34]).SetVisible((bool)false);
        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[0]).SetVisible((bool)false);
        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[4]).SetVisible((bool)false);
        ((Material)((BaseUIClass)this).mat[0]).mainTexture = (Texture)null;
        ((Material)((BaseUIClass)this).mat[1]).mainTexture = (Texture)null;
        ImageLoad.self.UnLoadRes();
        return;
    }
    public override int CheckButton()
    {
        EM_MenuState mode = (EM_MenuState)((BaseUIClass)this).keyState;
        ((BaseUIClass)this).buttonTouch.Check();
        if (((BaseUIClass)this).buttonTouch.touchState == TOUCHSTATE.down) {
            int b = (int)((BaseUIClass)this).buttonTouch.touchIndex;
            if (b == 0) {
                ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[1]).SetSize((float)1.2, (float)1.2);
                SoundPlay.Self.PlaySound((string)"button");
            }
            else {
                if (b == 1) {
                    ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[2]).SetSize((float)1.2, (float)1.2);
                    SoundPlay.Self.PlaySound((string)"button");
                }
                else {
                    if (b == 2) {
                        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[3]).SetSize((float)1.2, (float)1.2);
                        SoundPlay.Self.PlaySound((string)"button");
                    }
                    else {
                        if (b == 7) {
                            ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[12]).SetSize((float)1.2, (float)1.2);
                        }
                        else {
                            if (b == 9) {
                                ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[33]).SetSize((float)1.2, (float)1.2);
                                SoundPlay.Self.PlaySound((string)"button");
                            }
                            else {
                                if (b == 10) {
                                    ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[34]).SetSize((float)1.2, (float)1.2);
                                    SoundPlay.Self.PlaySound((string)"button");
                                }
                                else {
                                    if (b == 11) {
                                        SoundPlay.Self.PlaySound((string)"button");
                                    }
                                    else {
                                        if (b == 12) {
                                            ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[4]).SetSize((float)1.2, (float)1.2);
                                            SoundPlay.Self.PlaySound((string)"button");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else {
            if (((BaseUIClass)this).buttonTouch.touchState == TOUCHSTATE.sameup) {
                int b = (int)((BaseUIClass)this).buttonTouch.touchIndex;
                if (b == 0) {
                    ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[1]).SetSize((float)1, (float)1);
                    mode = (EM_MenuState)EM_MenuState.credits;
                }
                else {
                    if (b == 1) {
                        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[2]).SetSize((float)1, (float)1);
                        mode = (EM_MenuState)EM_MenuState.option;
                    }
                    else {
                        if (b == 2) {
                            ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[3]).SetSize((float)1, (float)1);
                            Application.LoadLevel((string)"Scene_Lobby");
                        }
                        else {
                            if (b == 7) {
                                ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[12]).SetSize((float)1, (float)1);
                            }
                            else {
                                if (b == 9) {
                                    ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[33]).SetSize((float)1, (float)1);
                                    onQuitGame((int)0);
                                }
                                else {
                                    if (b == 10) {
                                        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[34]).SetSize((float)1, (float)1);
                                        mode = (EM_MenuState)EM_MenuState.help;
                                    }
                                    else {
                                        if (b == 11) {
                                            ManagerLobby.firstState = (EM_LobbyState)EM_LobbyState.iap;
                                            Application.LoadLevel((string)"Scene_Lobby");
                                        }
                                        else {
                                            if (b == 12) {
                                                PanelActiveCode.ShowPanel();
                                                ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[4]).SetSize((float)1, (float)1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else {
                if (((BaseUIClass)this).buttonTouch.touchState == TOUCHSTATE.anotherup) {
                    int b = (int)((BaseUIClass)this).buttonTouch.touchIndex;
                    if (b == 0) {
                        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[1]).SetSize((float)1, (float)1);
                    }
                    else {
                        if (b == 1) {
                            ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[2]).SetSize((float)1, (float)1);
                        }
                        else {
                            if (b == 2) {
                                ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[3]).SetSize((float)1, (float)1);
                            }
                            else {
                                if (b == 7) {
                                    ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[12]).SetSize((float)1, (float)1);
                                }
                                else {
                                    if (b == 9) {
                                        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[33]).SetSize((float)1, (float)1);
                                    }
                                    else {
                                        if (b == 10) {
                                            ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[34]).SetSize((float)1, (float)1);
                                        }
                                        else {
                                            if (b == 12) {
                                                ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[4]).SetSize((float)1, (float)1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return (int)mode;
    }
    public virtual void Show(bool visible)
    {
        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[1]).SetVisible((bool)visible);
        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[2]).SetVisible((bool)visible);
        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[3]).SetVisible((bool)visible);
        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[13]).SetVisible((bool)visible);
        bg_sprite.SetVisible((bool)visible);
        return;
    }
    public virtual void onQuitGame(int button)
    {
        if (button == 0) {
            Application.Quit();
        }
        return;
    }
    private void Set_IapSpriteScale()
    {
        GM2GUITouchAI sprite = (GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[0];
        sprite.Reset_ScaleAnimation((bool)true);
        GUIScaleSimple gsm = new GUIScaleSimple();
        ((GUIScaleSimple)gsm).Init((float)2, (Vector2)new Vector2((float)1, (float)1), (Vector2)new Vector2((float)1, (float)1));
        ((BaseGUIMove)gsm).Set_Key((int)0);
        gsm.Set_Enabled((bool)true);
        sprite.Add_ScaleAnimation((BaseGUIMove)(BaseGUIMove)gsm);
        int i = 0;
        while (((i < 5)? 1 : 0) != 0) {
            gsm = new GUIScaleSimple();
            ((GUIScaleSimple)gsm).Init((float)0.1, (Vector2)new Vector2((float)1, (float)1), (Vector2)new Vector2((float)1.2, (float)1.2));
            ((BaseGUIMove)gsm).Set_Key((int)0);
            gsm.Set_Enabled((bool)false);
            sprite.Add_ScaleAnimation((BaseGUIMove)(BaseGUIMove)gsm);
            gsm = new GUIScaleSimple();
            ((GUIScaleSimple)gsm).Init((float)0.2, (Vector2)new Vector2((float)1.2, (float)1.2), (Vector2)new Vector2((float)1, (float)1));
            ((BaseGUIMove)gsm).Set_Key((int)1);
            gsm.Set_Enabled((bool)false);
            sprite.Add_ScaleAnimation((BaseGUIMove)(BaseGUIMove)gsm);
            i++;
        }
        return;
    }
    public virtual void CloseActiveCodeButton()
    {
        ((GM2GUITouchAI)((List<GM2GUITouchAI>)this.list_sprite)[4]).SetVisible((bool)false);
        ((BaseUIClass)this).buttonTouch.Switch((int)12, (bool)false);
        return;
    }
    public static void GetActiveReward(int index, string code)
    {
        int choice = (int)index;
        if (choice == 0) {
            if (ConfigActiveCode.CheckCode((string)code)) {
                ActiveRewardInfo[] activeRewards = (ActiveRewardInfo[])ConfigActiveCode.GetRewardInfo();
                int i = 0;
                while (((i < ((ActiveRewardInfo[])activeRewards).Length)? 1 : 0) != 0) {
                    if (((ActiveRewardInfo)activeRewards[i]).type == 0) {
                        SAVEDATA.data.Show_me_gold((int)((ActiveRewardInfo)activeRewards[i]).count);
                    }
                    else {
                        SAVEDATA.data.BuyItem((int)((ActiveRewardInfo)activeRewards[i]).type, (int)((ActiveRewardInfo)activeRewards[i]).count, (int)0);
                    }
                    i++;
                }
                GameSaveLoad.SaveOwnItem();
                GameSaveLoad.SaveGold();
                GameSaveLoad.SaveActiveCode();
                MenuBegin.self.CloseActiveCodeButton();
                AlertViewPlugin.showAlertView((string)string.Empty, (string)MyTips.GetTip((int)44), (string[])((string[])(new string[]{MyTips.GetTip((int)42)})), (AlertViewPlugin.EventType_Int)null);
            }
            else {
                AlertViewPlugin.showAlertView((string)string.Empty, (string)MyTips.GetTip((int)41), (string[])((string[])(new string[]{MyTips.GetTip((int)42)})), (AlertViewPlugin.EventType_Int)null);
            }
        }
        return;
    }
}
