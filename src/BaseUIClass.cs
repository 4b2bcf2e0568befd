/*
 * Base class for screen controllers. It holds the screen's materials, its ButtonTouch and a key
 * state, and supplies overridable hooks, several of which do nothing here. CheckIn and CheckOut
 * mark the start and end of a screen's active period, and Set_Touch loads the button rectangles
 * that ButtonTouch hit-tests.
 */
using UnityEngine;
using System;

[Serializable]
public class BaseUIClass
{
    public Material[] mat;
    public ButtonTouch buttonTouch = new ButtonTouch();
    public int keyState;
    public bool enabled;

    public UnityScript.Lang.Array[] list_info_tex;
    public UnityScript.Lang.Array[] list_info_plist;

    public Rect[] before_rect;

    public bool bFirst_CheckIn = false;

    public virtual void Init(MyTouchRect[] touchRect, UnityScript.Lang.Array[] list_info_tex, UnityScript.Lang.Array[] list_info_plist)
    {
        
    }

    public virtual void CheckIn()
    {
        enabled = true;
    }

    public virtual void CheckOut()
    {
        // Textures are detached from each material before ImageLoad.self.UnLoadRes runs, so no
        // material still refers to one at that point. mat must already be assigned.
        for (int i = 0; i < mat.Length; i++)
            mat[i].mainTexture = null;
        ImageLoad.self.UnLoadRes();
        enabled = false;
    }

    public virtual int CheckButton()
    {
        return 0;
    }

    public virtual int Get_KeyState()
    {
        return keyState;
    }

    public virtual void Set_Enabled(bool enabled)
    {
        this.enabled = enabled;
    }

    public virtual bool Check_State(int state)
    {
        return (state == keyState);
    }

    public virtual void ApplicationPause(bool pause)
    {

    }

    public virtual void Set_Touch(int count, string name)
    {
        before_rect = new Rect[count];
        ReadFile.ReadtTouchInfoFile(MyDevice.DevicePath + "TexFile/" + name, before_rect);
        // before_rect keeps the values exactly as read from the file; only the clone is converted
        // and turned into touch rectangles.
        Rect[] rects = (Rect[]) before_rect.Clone();

        iPhoneConver.CGM2RectArray(rects);
        buttonTouch.touchRect = MyTouchRect.ConverRect(rects);
    }

    public virtual void OnApplicationPause(bool pause)
    {
        
    }
}
