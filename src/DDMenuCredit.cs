using UnityEngine;
using System;

[Serializable]
public class DDMenuCredit : BaseDeviceDifference
{
    public virtual void Init()
    {
        base.Init_Text((int)1);
        ((BaseDeviceDifference)this).anchor_text[0] = (TextAnchor)TextAnchor.LowerRight;
        DEVICETYPE type = MyDevice.Type;
        if (type == DEVICETYPE.iPhone || type == DEVICETYPE.iPhone4 || type == DEVICETYPE.Android320x480) {
            ((BaseDeviceDifference)this).pos_text[0] = iPhoneConver.CGM2TextPos(new Vector2((float)960, (float)640));
            if (type == DEVICETYPE.iPhone4) {
                ((BaseDeviceDifference)this).fontinfo_text[0].size = (int)20;
            }
            else {
                ((BaseDeviceDifference)this).fontinfo_text[0].size = (int)16;
            }
        }
        else {
            if (type == DEVICETYPE.iPhone5) {
                ((BaseDeviceDifference)this).pos_text[0] = new Vector2((float)1136, (float)640);
                ((BaseDeviceDifference)this).fontinfo_text[0].size = (int)20;
            }
            else {
                if (type == DEVICETYPE.iPad) {
                    ((BaseDeviceDifference)this).pos_text[0] = new Vector2((float)1024, (float)768);
                    ((BaseDeviceDifference)this).fontinfo_text[0].size = (int)20;
                }
                else {
                    if (type == DEVICETYPE.Android480x800) {
                        ((BaseDeviceDifference)this).pos_text[0] = new Vector2((float)800, (float)480);
                        ((BaseDeviceDifference)this).fontinfo_text[0].size = (int)20;
                    }
                }
            }
        }
        return;
    }
}
