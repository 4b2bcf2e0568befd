/*
 * Provides the title screen of the main menu. CheckIn reuses or creates the bg and menu00 sprite
 * managers and shows the credits, option, play, esc, help and iap buttons; the activation-code
 * button appears only until a code has been redeemed. CheckButton grows a pressed button to 1.2
 * and plays a click, restores size 1 on release, and acts only when the release is on the same
 * button, returning the next menu state or loading another scene. CheckOut hides everything and
 * detaches both textures. The static self lets the static GetActiveReward reach the live screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityScript.Lang;

[Serializable]
public class MenuBegin : BaseUIClass
{
    /// <summary>
    /// Sprites of the menu00 atlas, indexed by EM_MenuSprite00; MenuCredit gets the same list
    /// through the shared menu00 manager.
    /// </summary>
    public List<GM2GUITouchAI> list_sprite;
    public GM2GUITouchAI bg_sprite;
    /// <summary>
    /// Set in Init, so it holds the most recently initialized MenuBegin; GetActiveReward uses it.
    /// </summary>
    [NonSerialized]
    private static MenuBegin self;
    public override void Init(MyTouchRect[] touchRect, UnityScript.Lang.Array[] list_info_tex, UnityScript.Lang.Array[] list_info_plist)
    {
        buttonTouch.touchRect = touchRect;
        this.list_info_plist = list_info_plist;
        this.list_info_tex = list_info_tex;
        keyState = (int)EM_MenuState.begin;
        // Slot 0 holds the background material and slot 1 the menu00 atlas material.
        mat = new Material[2];
        MenuBegin.self = this;
    }
    public override void CheckIn()
    {
        GUIMgrInfo gui_mgr = ImageLoad.self.Get_Mgrinfo("bg");
        // A new bg manager is built only when none exists; otherwise its material is reused and
        // only the texture is fetched again.
        if (gui_mgr == null) {
            mat[0] = ImageLoad.self.Create_Material();
            mat[0].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "bg00");
            Rect rect = new Rect(mat[0].mainTexture.width / 2, mat[0].mainTexture.height / 2, mat[0].mainTexture.width, mat[0].mainTexture.height);
            gui_mgr = ImageLoad.self.Create_SpriteList("bg", GUIManager.Layers.UI, rect, false, mat[0]);
            bg_sprite = gui_mgr.list_sprite[gui_mgr.list_sprite.Count - 1];
        }
        else {
            mat[0] = gui_mgr.guimgr.material;
            mat[0].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "bg00");
            // The tint is reset to white here because MenuCredit tints the background gray.
            bg_sprite.SetColor(Color.white);
        }
        gui_mgr = ImageLoad.self.Get_Mgrinfo("menu00");
        if (gui_mgr == null) {
            mat[1] = ImageLoad.self.Create_Material();
            mat[1].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/" + Global.LocalPath, "menu00");
            // The atlas is built on the BG layer from the texture and plist info that
            // ManagerMenu.Start read.
            gui_mgr = ImageLoad.self.Create_SpriteList("menu00", list_info_tex[0], list_info_plist[0], GUIManager.Layers.BG, mat[1]);
            list_sprite = gui_mgr.list_sprite;
            // The iap pulse animation is attached only when the atlas is first created, so
            // re-entering the screen does not add more keys.
            Set_IapSpriteScale();
        }
        else {
            list_sprite = gui_mgr.list_sprite;
            mat[1] = gui_mgr.guimgr.material;
            mat[1].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/" + Global.LocalPath, "menu00");
        }
        Show(true);
        buttonTouch.Switch((int)EM_MenuTouch.credits, true);
        buttonTouch.Switch((int)EM_MenuTouch.option, true);
        buttonTouch.Switch((int)EM_MenuTouch.play, true);
        list_sprite[(int)EM_MenuSprite00.button_esc].SetVisible(true);
        buttonTouch.Switch((int)EM_MenuTouch.esc, true);
        list_sprite[(int)EM_MenuSprite00.button_help].SetVisible(true);
        buttonTouch.Switch((int)EM_MenuTouch.help, true);
        list_sprite[(int)EM_MenuSprite00.button_iap].SetVisible(true);
        buttonTouch.Switch((int)EM_MenuTouch.iap, true);
        // The code button stays hidden and its touch stays off once ConfigActiveCode holds a saved
        // code.
        if (!ConfigActiveCode.IsAlreadyGetReward()) {
            list_sprite[(int)EM_MenuSprite00.button_active].SetVisible(true);
            buttonTouch.Switch((int)EM_MenuTouch.active, true);
        }
        else {
            list_sprite[(int)EM_MenuSprite00.button_active].SetVisible(false);
            buttonTouch.Switch((int)EM_MenuTouch.active, false);
        }
        return;
    }
    public override void CheckOut()
    {
        Show(false);
        bg_sprite.SetVisible(false);
        buttonTouch.Switch((int)EM_MenuTouch.credits, false);
        buttonTouch.Switch((int)EM_MenuTouch.option, false);
        buttonTouch.Switch((int)EM_MenuTouch.play, false);
        buttonTouch.Switch((int)EM_MenuTouch.facebook, false);
        list_sprite[(int)EM_MenuSprite00.button_esc].SetVisible(false);
        list_sprite[(int)EM_MenuSprite00.button_help].SetVisible(false);
        list_sprite[(int)EM_MenuSprite00.button_iap].SetVisible(false);
        list_sprite[(int)EM_MenuSprite00.button_active].SetVisible(false);
        // Both textures are detached before UnLoadRes; the next CheckIn fetches them again with
        // Get_Texture.
        mat[0].mainTexture = null;
        mat[1].mainTexture = null;
        ImageLoad.self.UnLoadRes();
        return;
    }
    public override int CheckButton()
    {
        // The result defaults to this screen's own state, so nothing switches unless a release
        // selects credits, option or help.
        EM_MenuState mode = (EM_MenuState)keyState;
        buttonTouch.Check();
        // On touch down, the pressed button grows to 1.2 and plays the button sound. Facebook
        // grows without a sound, and iap plays the sound without resizing.
        if (buttonTouch.touchState == TOUCHSTATE.down) {
            int button = buttonTouch.touchIndex;
            if (button == (int)EM_MenuTouch.credits) {
                list_sprite[(int)EM_MenuSprite00.button_credits].SetSize(1.2f, 1.2f);
                SoundPlay.Self.PlaySound("button");
            }
            else {
                if (button == (int)EM_MenuTouch.option) {
                    list_sprite[(int)EM_MenuSprite00.button_option].SetSize(1.2f, 1.2f);
                    SoundPlay.Self.PlaySound("button");
                }
                else {
                    if (button == (int)EM_MenuTouch.play) {
                        list_sprite[(int)EM_MenuSprite00.button_play].SetSize(1.2f, 1.2f);
                        SoundPlay.Self.PlaySound("button");
                    }
                    else {
                        if (button == (int)EM_MenuTouch.facebook) {
                            list_sprite[(int)EM_MenuSprite00.button_facebook].SetSize(1.2f, 1.2f);
                        }
                        else {
                            if (button == (int)EM_MenuTouch.esc) {
                                list_sprite[(int)EM_MenuSprite00.button_esc].SetSize(1.2f, 1.2f);
                                SoundPlay.Self.PlaySound("button");
                            }
                            else {
                                if (button == (int)EM_MenuTouch.help) {
                                    list_sprite[(int)EM_MenuSprite00.button_help].SetSize(1.2f, 1.2f);
                                    SoundPlay.Self.PlaySound("button");
                                }
                                else {
                                    if (button == (int)EM_MenuTouch.iap) {
                                        SoundPlay.Self.PlaySound("button");
                                    }
                                    else {
                                        if (button == (int)EM_MenuTouch.active) {
                                            list_sprite[(int)EM_MenuSprite00.button_active].SetSize(1.2f, 1.2f);
                                            SoundPlay.Self.PlaySound("button");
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
            // sameup means the release was on the pressed button, so its action runs and its size
            // returns to 1.
            if (buttonTouch.touchState == TOUCHSTATE.sameup) {
                int button = buttonTouch.touchIndex;
                if (button == (int)EM_MenuTouch.credits) {
                    list_sprite[(int)EM_MenuSprite00.button_credits].SetSize(1, 1);
                    mode = EM_MenuState.credits;
                }
                else {
                    if (button == (int)EM_MenuTouch.option) {
                        list_sprite[(int)EM_MenuSprite00.button_option].SetSize(1, 1);
                        mode = EM_MenuState.option;
                    }
                    else {
                        if (button == (int)EM_MenuTouch.play) {
                            list_sprite[(int)EM_MenuSprite00.button_play].SetSize(1, 1);
                            // Play loads the lobby scene directly; mode stays begin, so no menu
                            // screen switch happens.
                            Application.LoadLevel("Scene_Lobby");
                        }
                        else {
                            if (button == (int)EM_MenuTouch.facebook) {
                                list_sprite[(int)EM_MenuSprite00.button_facebook].SetSize(1, 1);
                            }
                            else {
                                if (button == (int)EM_MenuTouch.esc) {
                                    list_sprite[(int)EM_MenuSprite00.button_esc].SetSize(1, 1);
                                    onQuitGame(0);
                                }
                                else {
                                    if (button == (int)EM_MenuTouch.help) {
                                        list_sprite[(int)EM_MenuSprite00.button_help].SetSize(1, 1);
                                        mode = EM_MenuState.help;
                                    }
                                    else {
                                        if (button == (int)EM_MenuTouch.iap) {
                                            // Setting firstState before loading makes the lobby
                                            // open on its iap screen.
                                            ManagerLobby.firstState = EM_LobbyState.iap;
                                            Application.LoadLevel("Scene_Lobby");
                                        }
                                        else {
                                            if (button == (int)EM_MenuTouch.active) {
                                                // Opens the activation-code panel and restores the
                                                // button size.
                                                PanelActiveCode.ShowPanel();
                                                list_sprite[(int)EM_MenuSprite00.button_active].SetSize(1, 1);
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
                // anotherup means the release was off the pressed button, so only the size is
                // restored and nothing is triggered. iap has no case here because it was never
                // resized.
                if (buttonTouch.touchState == TOUCHSTATE.anotherup) {
                    int button = buttonTouch.touchIndex;
                    if (button == (int)EM_MenuTouch.credits) {
                        list_sprite[(int)EM_MenuSprite00.button_credits].SetSize(1, 1);
                    }
                    else {
                        if (button == (int)EM_MenuTouch.option) {
                            list_sprite[(int)EM_MenuSprite00.button_option].SetSize(1, 1);
                        }
                        else {
                            if (button == (int)EM_MenuTouch.play) {
                                list_sprite[(int)EM_MenuSprite00.button_play].SetSize(1, 1);
                            }
                            else {
                                if (button == (int)EM_MenuTouch.facebook) {
                                    list_sprite[(int)EM_MenuSprite00.button_facebook].SetSize(1, 1);
                                }
                                else {
                                    if (button == (int)EM_MenuTouch.esc) {
                                        list_sprite[(int)EM_MenuSprite00.button_esc].SetSize(1, 1);
                                    }
                                    else {
                                        if (button == (int)EM_MenuTouch.help) {
                                            list_sprite[(int)EM_MenuSprite00.button_help].SetSize(1, 1);
                                        }
                                        else {
                                            if (button == (int)EM_MenuTouch.active) {
                                                list_sprite[(int)EM_MenuSprite00.button_active].SetSize(1, 1);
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
        list_sprite[(int)EM_MenuSprite00.button_credits].SetVisible(visible);
        list_sprite[(int)EM_MenuSprite00.button_option].SetVisible(visible);
        list_sprite[(int)EM_MenuSprite00.button_play].SetVisible(visible);
        list_sprite[(int)EM_MenuSprite00.copyright].SetVisible(visible);
        bg_sprite.SetVisible(visible);
        return;
    }
    public virtual void onQuitGame(int button)
    {
        // Only index 0 quits; the esc release calls this with 0.
        if (button == 0) {
            Application.Quit();
        }
        return;
    }
    /// <summary>
    /// Rebuilds the iap button's scale animation. First comes a hold of duration 2 at scale 1, with
    /// key 0, enabled. Then come five pulses, each a disabled 0.1 grow from 1 to 1.2 with key 0 and
    /// a disabled 0.2 shrink back with key 1. That makes 1 + 5 × 2 = 11 entries after the reset.
    /// </summary>
    private void Set_IapSpriteScale()
    {
        GM2GUITouchAI sprite = list_sprite[(int)EM_MenuSprite00.button_iap];
        sprite.Reset_ScaleAnimation(true);
        GUIScaleSimple gsm = new GUIScaleSimple();
        gsm.Init(2, new Vector2(1, 1), new Vector2(1, 1));
        gsm.Set_Key(0);
        gsm.Set_Enabled(true);
        sprite.Add_ScaleAnimation(gsm);
        int i = 0;
        while (i < 5) {
            gsm = new GUIScaleSimple();
            gsm.Init(0.1f, new Vector2(1, 1), new Vector2(1.2f, 1.2f));
            gsm.Set_Key(0);
            gsm.Set_Enabled(false);
            sprite.Add_ScaleAnimation(gsm);
            gsm = new GUIScaleSimple();
            gsm.Init(0.2f, new Vector2(1.2f, 1.2f), new Vector2(1, 1));
            gsm.Set_Key(1);
            gsm.Set_Enabled(false);
            sprite.Add_ScaleAnimation(gsm);
            i++;
        }
        return;
    }
    /// <summary>
    /// Hides the code button and disables its touch immediately, without waiting for the next
    /// CheckIn.
    /// </summary>
    public virtual void CloseActiveCodeButton()
    {
        list_sprite[(int)EM_MenuSprite00.button_active].SetVisible(false);
        buttonTouch.Switch((int)EM_MenuTouch.active, false);
        return;
    }
    public static void GetActiveReward(int index, string code)
    {
        // Only index 0 is handled. On failure, including when a code was already redeemed, tip 41
        // is shown with tip 42 as the only button.
        if (index == 0) {
            // CheckCode stores the code, so a second redemption fails. It has also just loaded the
            // asset that GetRewardInfo reads.
            if (ConfigActiveCode.CheckCode((string)code)) {
                ActiveRewardInfo[] activeRewards = ConfigActiveCode.GetRewardInfo();
                int i = 0;
                while (i < activeRewards.Length) {
                    // Type 0 adds count as gold; any other type passes type, count and 0 to
                    // BuyItem.
                    if (activeRewards[i].type == 0) {
                        SAVEDATA.data.Show_me_gold(activeRewards[i].count);
                    }
                    else {
                        SAVEDATA.data.BuyItem(activeRewards[i].type, activeRewards[i].count, 0);
                    }
                    i++;
                }
                // Items, gold and the code are saved once, after all rewards are applied.
                GameSaveLoad.SaveOwnItem();
                GameSaveLoad.SaveGold();
                GameSaveLoad.SaveActiveCode();
                // Goes through the static self because this callback is itself static.
                MenuBegin.self.CloseActiveCodeButton();
                AlertViewPlugin.showAlertView(string.Empty, MyTips.GetTip(44), new string[]{MyTips.GetTip(42)}, null);
            }
            else {
                AlertViewPlugin.showAlertView(string.Empty, MyTips.GetTip(41), new string[]{MyTips.GetTip(42)}, null);
            }
        }
        return;
    }
}
