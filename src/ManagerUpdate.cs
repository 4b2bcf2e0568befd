/*
 * Shows a single-button update notice. Start sets the resolution for one Android device type and
 * builds the centered sprite and its touch area. Update waits for a press on that button and plays
 * a click sound whose end callback loads the main menu.
 */
using System.Security.Cryptography;
using System;
using UnityEngine;

[Serializable]
public class ManagerUpdate : MonoBehaviour
{
    ButtonTouch buttonTouch = new ButtonTouch();

    public void Start()
    {
        CheckResolution();
    }

    public virtual void CheckResolution()
    {
        DEVICETYPE type = MyDevice.Type;
        // Screen.SetResolution takes the width first, so 800 by 480 is landscape. SetGUI runs for
        // every device type.
        if (type == DEVICETYPE.Android480x800)
            Screen.SetResolution(800, 480, true);
        SetGUI();
    }

    public virtual void SetGUI()
    {
        Material mat = ImageLoad.self.Create_Material();
        mat.mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/" + Global.LocalPath, "update");
        Rect rect = new Rect(GUIManager.sScreenWidth / 2, GUIManager.sScreenHeight / 2, mat.mainTexture.width, mat.mainTexture.height);
        GUIMgrInfo mgrinfo = ImageLoad.self.Create_SpriteList("Update", GUIManager.Layers.UI6, rect, true, mat);

        Rect[] rectUpdate = new Rect[1];
        ReadFile.ReadtTouchInfoFile(MyDevice.DevicePath + "TexFile/update", rectUpdate);
        // The rectangle is converted in place, because the raw value is not kept.
        iPhoneConver.CGM2RectArray(rectUpdate);

        buttonTouch.touchRect = MyTouchRect.ConverRect(rectUpdate);
        buttonTouch.Switch(0, true);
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
                    {
                        MyAudio clickSound = SoundManager.CreateOnceAudio(SoundPlay.Self.Get_Sound("button"), SoundManager.vol_sound, "touch");
                        // The scene changes when the click sound ends, not at the moment of the
                        // press.
                        clickSound.Set_EndCall(onClickEnd);
                        break;
                    }
            }
        }
    }

    public void onClickEnd()
    {
        Application.LoadLevel("Scene_MainMenu");
    }
}
