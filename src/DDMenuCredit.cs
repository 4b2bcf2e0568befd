/*
 * Sets the position and font size of the single lower-right-anchored text slot on the credits
 * screen, based on MyDevice.Type. MenuCredit calls Init once, then passes these settings to its
 * text object through Set_TextInfo.
 */
using UnityEngine;
using System;

[Serializable]
public class DDMenuCredit : BaseDeviceDifference
{
    public virtual void Init()
    {
        base.Init_Text(1);
        anchor_text[0] = TextAnchor.LowerRight;
        DEVICETYPE type = MyDevice.Type;
        if (type == DEVICETYPE.iPhone || type == DEVICETYPE.iPhone4 || type == DEVICETYPE.Android320x480) {
            // The three small device types share one position, given in the 960x640 layout and
            // converted by CGM2TextPos. Only iPhone4 gets size 20 here; the other two get 16.
            pos_text[0] = iPhoneConver.CGM2TextPos(new Vector2(960, 640));
            if (type == DEVICETYPE.iPhone4) {
                fontinfo_text[0].size = 20;
            }
            else {
                fontinfo_text[0].size = 16;
            }
        }
        else {
            if (type == DEVICETYPE.iPhone5) {
                pos_text[0] = new Vector2(1136, 640);
                fontinfo_text[0].size = 20;
            }
            else {
                if (type == DEVICETYPE.iPad) {
                    pos_text[0] = new Vector2(1024, 768);
                    fontinfo_text[0].size = 20;
                }
                else {
                    // For any other device type, this method assigns neither a position nor a
                    // size.
                    if (type == DEVICETYPE.Android480x800) {
                        pos_text[0] = new Vector2(800, 480);
                        fontinfo_text[0].size = 20;
                    }
                }
            }
        }
        return;
    }
}
