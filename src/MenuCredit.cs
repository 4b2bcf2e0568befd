/*
 * Shows the credits screen. CheckIn sets up the version text and the bg, credits and menu00 sprite
 * managers, reusing any that exist, then shows page 0 (the credits image) over a gray background
 * with a back button. A down on any touch index other than back flips between page 0 and page 1
 * (the logo and credit sprites). A release on back, or the back-button check, returns to begin.
 * CheckOut hides both pages, disables the text and back touch, and detaches all three textures
 * before unloading.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityScript.Lang;

[Serializable]
public class MenuCredit : BaseUIClass
{
    [Serializable]
    public enum EM_TEXT
    {
        /// <summary>
        /// A single text slot at index 0, matching DDMenuCredit's one text entry.
        /// </summary>
        version,
        max
    }
    public List<GM2GUITouchAI> list_sprite_menu00;
    public GM2GUITouchAI bg_sprite;
    private GM2GUITouchAI spriteCredits;
    /// <summary>
    /// True while page 0 is showing; ChangeCredit flips it.
    /// </summary>
    private bool isCredit = true;
    private DDMenuCredit dd_credit = new DDMenuCredit();
    public override void Init(MyTouchRect[] touchRect, UnityScript.Lang.Array[] list_info_tex, UnityScript.Lang.Array[] list_info_plist)
    {
        buttonTouch.touchRect = touchRect;
        this.list_info_plist = list_info_plist;
        this.list_info_tex = list_info_tex;
        keyState = (int)EM_MenuState.credits;
        // Slot 0 holds the background, slot 1 the menu00 atlas and slot 2 the credits image.
        mat = new Material[3];
        // The device-specific text layout is computed once here and applied at each CheckIn.
        dd_credit.Init();
    }
    public override void CheckIn()
    {
        int j = 0;
        // Text objects from index 0 up to EM_TEXT.max get the device layout; ManagerMenu creates
        // index 0 in Start.
        while (j < (int)EM_TEXT.max) {
            GUITextObj text_obj = ManagerText.self.GetTextObj(j);
            dd_credit.Set_TextInfo(j, text_obj);
            j++;
        }
        ManagerText.self.SetText((int)EM_TEXT.version, "Ver. " + MyGameSetting.ver);
        GUIMgrInfo gui_mgr = ImageLoad.self.Get_Mgrinfo("bg");
        Rect rect = default(Rect);
        if (gui_mgr == null) {
            mat[0] = ImageLoad.self.Create_Material();
            mat[0].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "bg00");
            rect = new Rect(mat[0].mainTexture.width / 2, mat[0].mainTexture.height / 2, mat[0].mainTexture.width, mat[0].mainTexture.height);
            gui_mgr = ImageLoad.self.Create_SpriteList("bg", GUIManager.Layers.UI, rect, false, mat[0]);
            bg_sprite = gui_mgr.list_sprite[gui_mgr.list_sprite.Count - 1];
        }
        else {
            mat[0] = gui_mgr.guimgr.material;
            mat[0].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "bg00");
            // The cached sprite is filled in only when null, so a manager created by another
            // screen still yields its last sprite.
            if (bg_sprite == null) {
                bg_sprite = gui_mgr.list_sprite[gui_mgr.list_sprite.Count - 1];
            }
        }
        gui_mgr = ImageLoad.self.Get_Mgrinfo("credits");
        if (gui_mgr == null) {
            mat[2] = ImageLoad.self.Create_Material();
            mat[2].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "credits");
            // The credits image is centered on the screen, unlike the background, which is
            // centered at half its own size; a 960x640 screen gives (480, 320).
            rect = new Rect(Screen.width / 2, Screen.height / 2, mat[2].mainTexture.width, mat[2].mainTexture.height);
            gui_mgr = ImageLoad.self.Create_SpriteList("credits", GUIManager.Layers.Window, rect, false, mat[2]);
            spriteCredits = gui_mgr.list_sprite[gui_mgr.list_sprite.Count - 1];
        }
        else {
            mat[2] = gui_mgr.guimgr.material;
            mat[2].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "credits");
            if (spriteCredits == null) {
                spriteCredits = gui_mgr.list_sprite[gui_mgr.list_sprite.Count - 1];
            }
        }
        gui_mgr = ImageLoad.self.Get_Mgrinfo("menu00");
        if (gui_mgr == null) {
            mat[1] = ImageLoad.self.Create_Material();
            mat[1].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/" + Global.LocalPath, "menu00");
            // This uses layer _10Logo, while MenuBegin uses BG. Whichever screen creates the
            // menu00 manager first fixes its layer.
            gui_mgr = ImageLoad.self.Create_SpriteList("menu00", list_info_tex[0], list_info_plist[0], GUIManager.Layers._10Logo, mat[1]);
            list_sprite_menu00 = gui_mgr.list_sprite;
        }
        else {
            list_sprite_menu00 = gui_mgr.list_sprite;
            mat[1] = gui_mgr.guimgr.material;
            mat[1].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/" + Global.LocalPath, "menu00");
        }
        // Entering the screen always restarts on page 0.
        isCredit = true;
        Show(0, true);
        ShowBase(true);
        bg_sprite.SetColor(Color.gray);
        buttonTouch.Switch((int)EM_MenuTouch.back, true);
        return;
    }
    public override void CheckOut()
    {
        Show(0, false);
        Show(1, false);
        ShowBase(false);
        ManagerText.self.SetEnable((int)EM_TEXT.version, false);
        buttonTouch.Switch((int)EM_MenuTouch.back, false);
        int i = 0;
        // Every material slot is dereferenced, so CheckOut relies on CheckIn having filled all
        // three.
        while (i < mat.Length) {
            mat[i].mainTexture = null;
            i++;
        }
        ImageLoad.self.UnLoadRes();
        return;
    }
    public override int CheckButton()
    {
        EM_MenuState mode = (EM_MenuState)keyState;
        buttonTouch.Check();
        if (buttonTouch.touchState == TOUCHSTATE.down) {
            int button = buttonTouch.touchIndex;
            if (button == (int)EM_MenuTouch.back) {
                list_sprite_menu00[(int)EM_MenuSprite00.button_return].SetSize(1.2f, 1.2f);
                SoundPlay.Self.PlaySound("button");
            }
            else {
                // A down on any touch index other than back flips the page at once, before
                // release.
                ChangeCredit();
            }
        }
        else {
            if (buttonTouch.touchState == TOUCHSTATE.sameup) {
                int button = buttonTouch.touchIndex;
                if (button == (int)EM_MenuTouch.back) {
                    list_sprite_menu00[(int)EM_MenuSprite00.button_return].SetSize(1, 1);
                    mode = EM_MenuState.begin;
                }
            }
            else {
                if (buttonTouch.touchState == TOUCHSTATE.anotherup) {
                    int button = buttonTouch.touchIndex;
                    if (button == (int)EM_MenuTouch.back) {
                        list_sprite_menu00[(int)EM_MenuSprite00.button_return].SetSize(1, 1);
                    }
                }
            }
        }
        // Check_ButtonBack also returns to begin and overrides the result of the touch checks.
        if (buttonTouch.Check_ButtonBack()) {
            mode = EM_MenuState.begin;
        }
        return (int)mode;
    }
    public virtual void ChangeCredit()
    {
        // Hides the current page, flips isCredit and shows the other page. With isCredit true,
        // page 0 hides and page 1 shows.
        int hidePage = 0;
        if (!(isCredit)) {
            hidePage = 1;
        }
        Show(hidePage, false);
        isCredit = !isCredit;
        int showPage = 0;
        if (!(isCredit)) {
            showPage = 1;
        }
        Show(showPage, true);
        return;
    }
    public virtual void Show(int page, bool visible)
    {
        // Page 0 is the credits image. Page 1 is the logo plus every sprite from credit01 through
        // credit17 inclusive. Any other page value does nothing.
        if (page == 0) {
            spriteCredits.SetVisible(visible);
        }
        else {
            if (page == 1) {
                list_sprite_menu00[(int)EM_MenuSprite00.logo].SetVisible(visible);
                int i = (int)EM_MenuSprite00.credit01;
                while (i <= (int)EM_MenuSprite00.credit17) {
                    list_sprite_menu00[i].SetVisible(visible);
                    i++;
                }
            }
        }
        return;
    }
    public virtual void ShowBase(bool visible)
    {
        list_sprite_menu00[(int)EM_MenuSprite00.button_return].SetVisible(visible);
        bg_sprite.SetVisible(visible);
        return;
    }
}
