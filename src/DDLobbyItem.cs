using Boo.Lang.Runtime;
using System;
using UnityEngine;

[System.Serializable]
public class DDLobbyItem : BaseDeviceDifference
{
    public DDLobbyItem()
    {
    }

    public virtual void Init()
    {
      Init_Text(16);
      Init_Other(3);
      fontinfo_text[0].type = 1;
      fontinfo_text[1].type = 1;
      for (int i = 6; i <= 15; i++)
      {
        fontinfo_text[i].type = 1;
        anchor_text[i] = TextAnchor.LowerCenter;
      }
      fontinfo_text[1].color = new Color(0.93f, 0.89f, 0.16f);
      fontinfo_text[0].color = new Color(0.68f, 0.06f, (float)0);
      fontinfo_text[2].color = new Color((float)1, (float)1, (float)1);
      fontinfo_text[3].color = new Color(0.93f, 0.89f, 0.16f);
      fontinfo_text[4].color = new Color(0.85f, 0.91f, 0.91f);
      fontinfo_text[5].color = new Color(0.16f, 0.66f, 0.81f);
      anchor_text[3] = TextAnchor.UpperRight;
      switch (MyDevice.Type)
      {
        case DEVICETYPE.iPhone:
        case DEVICETYPE.iPhone4:
        case DEVICETYPE.Android320x480:
        {
          pos_other[0] = new Vector2((float)177, (float)73);
          pos_other[1] = new Vector2((float)163, (float)125);
          pos_text[0] = iPhoneConver.CGM2TextPos(new Vector2((float)534, (float)18));
          pos_text[1] = iPhoneConver.CGM2TextPos(new Vector2((float)743, (float)18));
          pos_text[2] = iPhoneConver.CGM2TextPos(new Vector2((float)50, (float)331));
          pos_text[3] = iPhoneConver.CGM2TextPos(new Vector2((float)823, (float)331));
          pos_text[5] = iPhoneConver.CGM2TextPos(new Vector2((float)50, (float)376));
          pos_text[4] = iPhoneConver.CGM2TextPos(new Vector2((float)50, (float)418));
          pos_text[6] = iPhoneConver.CGM2TextPos(new Vector2((float)218, (float)177));
          pos_text[7] = iPhoneConver.CGM2TextPos(new Vector2((float)348, (float)177));
          pos_text[8] = iPhoneConver.CGM2TextPos(new Vector2((float)478, (float)177));
          pos_text[9] = iPhoneConver.CGM2TextPos(new Vector2((float)608, (float)177));
          pos_text[10] = iPhoneConver.CGM2TextPos(new Vector2((float)738, (float)177));
          pos_text[11] = iPhoneConver.CGM2TextPos(new Vector2((float)218, (float)217));
          pos_text[12] = iPhoneConver.CGM2TextPos(new Vector2((float)348, (float)217));
          pos_text[13] = iPhoneConver.CGM2TextPos(new Vector2((float)478, (float)217));
          pos_text[14] = iPhoneConver.CGM2TextPos(new Vector2((float)608, (float)217));
          pos_text[15] = iPhoneConver.CGM2TextPos(new Vector2((float)738, (float)217));
          if (MyDevice.Type == DEVICETYPE.iPhone4)
          {
            SetTextSize_iPhone4();
            pos_other[2] = new Vector2((float)774, (float)142);
          }
          else
          {
            SetTextSize_iPhone();
            pos_other[2] = new Vector2((float)387, (float)71);
          }
          break;
        }
        default:
          if (MyDevice.Type != DEVICETYPE.iPhone5)
          {
            if (MyDevice.Type != DEVICETYPE.iPad)
            {
              if (MyDevice.Type != DEVICETYPE.Android480x800)
                break;
              pos_other[0] = new Vector2((float)174, (float)53);
              pos_other[1] = new Vector2((float)139, (float)72);
              pos_other[2] = new Vector2((float)720, (float)114);
              pos_text[0] = new Vector2((float)455, (float)14);
              pos_text[1] = new Vector2((float)621, (float)14);
              pos_text[2] = new Vector2((float)40, (float)242);
              pos_text[3] = new Vector2((float)706, (float)242);
              pos_text[5] = new Vector2((float)40, (float)275);
              pos_text[4] = new Vector2((float)40, (float)305);
              pos_text[6] = new Vector2((float)205, (float)134);
              pos_text[7] = new Vector2((float)300, (float)134);
              pos_text[8] = new Vector2((float)395, (float)134);
              pos_text[9] = new Vector2((float)490, (float)134);
              pos_text[10] = new Vector2((float)585, (float)134);
              pos_text[11] = new Vector2((float)205, (float)217);
              pos_text[12] = new Vector2((float)300, (float)217);
              pos_text[13] = new Vector2((float)395, (float)217);
              pos_text[14] = new Vector2((float)490, (float)217);
              pos_text[15] = new Vector2((float)585, (float)217);
              SetTextSize_android800();
            }
            else
            {
              pos_other[0] = new Vector2((float)208, (float)112);
              pos_other[1] = new Vector2((float)195, (float)154);
              pos_other[2] = new Vector2((float)774, (float)142);
              pos_text[0] = new Vector2((float)540, (float)28);
              pos_text[1] = new Vector2((float)748, (float)28);
              pos_text[2] = new Vector2((float)84, (float)431);
              pos_text[3] = new Vector2((float)856, (float)431);
              pos_text[5] = new Vector2((float)84, (float)470);
              pos_text[4] = new Vector2((float)84, (float)509);
              pos_text[6] = iPhoneConver.CGM2TextPos(new Vector2((float)254, (float)220));
              pos_text[7] = iPhoneConver.CGM2TextPos(new Vector2((float)384, (float)220));
              pos_text[8] = iPhoneConver.CGM2TextPos(new Vector2((float)514, (float)220));
              pos_text[9] = iPhoneConver.CGM2TextPos(new Vector2((float)644, (float)220));
              pos_text[10] = iPhoneConver.CGM2TextPos(new Vector2((float)774, (float)220));
              pos_text[11] = iPhoneConver.CGM2TextPos(new Vector2((float)254, (float)260));
              pos_text[12] = iPhoneConver.CGM2TextPos(new Vector2((float)384, (float)260));
              pos_text[13] = iPhoneConver.CGM2TextPos(new Vector2((float)514, (float)260));
              pos_text[14] = iPhoneConver.CGM2TextPos(new Vector2((float)644, (float)260));
              pos_text[15] = iPhoneConver.CGM2TextPos(new Vector2((float)774, (float)260));
              SetTextSize_iPad();
            }
          }
          else
          {
            pos_other[0] = new Vector2((float)266, (float)73);
            pos_other[1] = new Vector2((float)163, (float)125);
            pos_other[2] = new Vector2((float)955, (float)142);
            pos_text[0] = new Vector2((float)710, (float)18);
            pos_text[1] = new Vector2((float)917, (float)18);
            pos_text[2] = new Vector2((float)84, (float)331);
            pos_text[3] = new Vector2((float)1006, (float)331);
            pos_text[4] = new Vector2((float)84, (float)418);
            pos_text[5] = new Vector2((float)84, (float)376);
            pos_text[6] = new Vector2((float)308, (float)177);
            pos_text[7] = new Vector2((float)438, (float)177);
            pos_text[8] = new Vector2((float)568, (float)177);
            pos_text[9] = new Vector2((float)698, (float)177);
            pos_text[10] = new Vector2((float)828, (float)177);
            pos_text[11] = new Vector2((float)308, (float)217);
            pos_text[12] = new Vector2((float)438, (float)217);
            pos_text[13] = new Vector2((float)568, (float)217);
            pos_text[14] = new Vector2((float)698, (float)217);
            pos_text[15] = new Vector2((float)828, (float)217);
            SetTextSize_iPhone4();
          }
          break;
      }
    }

    private void SetTextSize_iPhone()
    {
      for (int i = 6; i <= 15; i++)
        fontinfo_text[i].size = 12;
      string localPath = Global.LocalPath;
      if (localPath == "En/")
      {
        fontinfo_text[0].size = 14;
        fontinfo_text[1].size = 14;
        fontinfo_text[2].size = 16;
        fontinfo_text[3].size = 16;
        fontinfo_text[5].size = 16;
        fontinfo_text[4].size = 14;
      }
      else if (localPath == "zh_TW/" || localPath == "zh_CN/")
      {
        fontinfo_text[0].size = 14;
        fontinfo_text[1].size = 14;
        fontinfo_text[2].size = 20;
        fontinfo_text[3].size = 16;
        fontinfo_text[5].size = 18;
        fontinfo_text[4].size = 18;
      }
      else if (localPath == "Ja/")
      {
        fontinfo_text[0].size = 14;
        fontinfo_text[1].size = 14;
        fontinfo_text[2].size = 16;
        fontinfo_text[3].size = 16;
        fontinfo_text[5].size = 16;
        fontinfo_text[4].size = 14;
      }
    }

    private void SetTextSize_iPhone4()
    {
      for (int i = 6; i <= 15; i++)
        fontinfo_text[i].size = 22;
      string localPath = Global.LocalPath;
      if (localPath == "En/")
      {
        fontinfo_text[0].size = 32;
        fontinfo_text[1].size = 32;
        fontinfo_text[2].size = 28;
        fontinfo_text[3].size = 28;
        fontinfo_text[5].size = 24;
        fontinfo_text[4].size = 28;
      }
      else if (localPath == "zh_TW/" || localPath == "zh_CN/")
      {
        fontinfo_text[0].size = 32;
        fontinfo_text[1].size = 32;
        fontinfo_text[2].size = 32;
        fontinfo_text[3].size = 30;
        fontinfo_text[5].size = 30;
        fontinfo_text[4].size = 30;
      }
      else if (localPath == "Ja/")
      {
        fontinfo_text[0].size = 32;
        fontinfo_text[1].size = 32;
        fontinfo_text[2].size = 28;
        fontinfo_text[3].size = 28;
        fontinfo_text[5].size = 24;
        fontinfo_text[4].size = 28;
      }
    }

    private void SetTextSize_iPad()
    {
      for (int i = 6; i <= 15; i++)
        fontinfo_text[i].size = 22;
      string localPath = Global.LocalPath;
      if (localPath == "En/")
      {
        fontinfo_text[0].size = 24;
        fontinfo_text[1].size = 24;
        fontinfo_text[2].size = 32;
        fontinfo_text[3].size = 28;
        fontinfo_text[5].size = 28;
        fontinfo_text[4].size = 28;
      }
      else if (localPath == "zh_TW/" || localPath == "zh_CN/")
      {
        fontinfo_text[0].size = 24;
        fontinfo_text[1].size = 24;
        fontinfo_text[2].size = 32;
        fontinfo_text[3].size = 28;
        fontinfo_text[5].size = 32;
        fontinfo_text[4].size = 32;
      }
      else if (localPath == "Ja/")
      {
        fontinfo_text[0].size = 24;
        fontinfo_text[1].size = 24;
        fontinfo_text[2].size = 32;
        fontinfo_text[3].size = 28;
        fontinfo_text[5].size = 28;
        fontinfo_text[4].size = 28;
      }
    }

    private void SetTextSize_android800()
    {
      for (int i = 6; i <= 15; i++)
        fontinfo_text[i].size = 20;
      string localPath = Global.LocalPath;
      if (localPath == "En/")
      {
        fontinfo_text[0].size = 24;
        fontinfo_text[1].size = 24;
        fontinfo_text[2].size = 24;
        fontinfo_text[3].size = 24;
        fontinfo_text[5].size = 24;
        fontinfo_text[4].size = 24;
      }
      else if (localPath == "zh_TW/" || localPath == "zh_CN/")
      {
        fontinfo_text[0].size = 24;
        fontinfo_text[1].size = 24;
        fontinfo_text[2].size = 28;
        fontinfo_text[3].size = 28;
        fontinfo_text[5].size = 24;
        fontinfo_text[4].size = 24;
      }
      else if (localPath == "Ja/")
      {
        fontinfo_text[0].size = 24;
        fontinfo_text[1].size = 24;
        fontinfo_text[2].size = 24;
        fontinfo_text[3].size = 24;
        fontinfo_text[5].size = 24;
        fontinfo_text[4].size = 24;
      }
    }
  }
