/*
 * Sets up lobby text and element layout for the current device. Init picks fonts, colours and
 * anchors, then positions and sizes for MyDevice.Type. It hands text sizing to one of four
 * SetTextSize helpers, each of which also branches on Global.LocalPath. All values are written in
 * place into the inherited arrays fontinfo_text, anchor_text, pos_text and pos_other. Device type
 * and locale are each read once here, so both must be set before Init runs.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[System.Serializable]
public class DDLobbyItem : BaseDeviceDifference
{
    public DDLobbyItem()
    {
    }

    /// <summary>
    /// The code below indexes entries 0–15 of the text arrays and 0–2 of pos_other, matching the
    /// counts passed to Init_Text and Init_Other. Any new index past those counts needs the count
    /// raised as well.
    /// </summary>
    public virtual void Init()
    {
      Init_Text(16);
      Init_Other(3);
      fontinfo_text[0].type = FONTTYPE.BOLD;
      fontinfo_text[1].type = FONTTYPE.BOLD;
      // Entries 6 to 15 are ten bold, bottom-centre anchored labels that every device branch
      // places as two rows of five. For example, on iPhone the columns sit at x 218, 348, 478, 608
      // and 738 (step 130), with rows at y 177 and 217.
      for (int i = 6; i <= 15; i++)
      {
        fontinfo_text[i].type = FONTTYPE.BOLD;
        anchor_text[i] = TextAnchor.LowerCenter;
      }
      // Colours are set before the device switch, so they apply on every device, including a type
      // that matches no branch.
      fontinfo_text[1].color = new Color(0.93f, 0.89f, 0.16f);
      fontinfo_text[0].color = new Color(0.68f, 0.06f, 0);
      fontinfo_text[2].color = new Color(1, 1, 1);
      fontinfo_text[3].color = new Color(0.93f, 0.89f, 0.16f);
      fontinfo_text[4].color = new Color(0.85f, 0.91f, 0.91f);
      fontinfo_text[5].color = new Color(0.16f, 0.66f, 0.81f);
      anchor_text[3] = TextAnchor.UpperRight;
      // iPhone, iPhone4 and Android320x480 share one layout whose text positions go through
      // iPhoneConver.CGM2TextPos. The default branch handles iPhone5, iPad and Android480x800, and
      // any other type gets no positions or sizes from this method.
      switch (MyDevice.Type)
      {
        case DEVICETYPE.iPhone:
        case DEVICETYPE.iPhone4:
        case DEVICETYPE.Android320x480:
        {
          // pos_other values are stored as given, without the CGM2TextPos conversion used for the
          // text positions in this branch.
          pos_other[0] = new Vector2(177, 73);
          pos_other[1] = new Vector2(163, 125);
          pos_text[0] = iPhoneConver.CGM2TextPos(new Vector2(534, 18));
          pos_text[1] = iPhoneConver.CGM2TextPos(new Vector2(743, 18));
          pos_text[2] = iPhoneConver.CGM2TextPos(new Vector2(50, 331));
          pos_text[3] = iPhoneConver.CGM2TextPos(new Vector2(823, 331));
          pos_text[5] = iPhoneConver.CGM2TextPos(new Vector2(50, 376));
          pos_text[4] = iPhoneConver.CGM2TextPos(new Vector2(50, 418));
          pos_text[6] = iPhoneConver.CGM2TextPos(new Vector2(218, 177));
          pos_text[7] = iPhoneConver.CGM2TextPos(new Vector2(348, 177));
          pos_text[8] = iPhoneConver.CGM2TextPos(new Vector2(478, 177));
          pos_text[9] = iPhoneConver.CGM2TextPos(new Vector2(608, 177));
          pos_text[10] = iPhoneConver.CGM2TextPos(new Vector2(738, 177));
          pos_text[11] = iPhoneConver.CGM2TextPos(new Vector2(218, 217));
          pos_text[12] = iPhoneConver.CGM2TextPos(new Vector2(348, 217));
          pos_text[13] = iPhoneConver.CGM2TextPos(new Vector2(478, 217));
          pos_text[14] = iPhoneConver.CGM2TextPos(new Vector2(608, 217));
          pos_text[15] = iPhoneConver.CGM2TextPos(new Vector2(738, 217));
          // The shared layout differs only in text sizes and pos_other[2]. On iPhone4 that value
          // is exactly double the iPhone one (774,142 against 387,71).
          if (MyDevice.Type == DEVICETYPE.iPhone4)
          {
            SetTextSize_iPhone4();
            pos_other[2] = new Vector2(774, 142);
          }
          else
          {
            SetTextSize_iPhone();
            pos_other[2] = new Vector2(387, 71);
          }
          break;
        }
        default:
          if (MyDevice.Type != DEVICETYPE.iPhone5)
          {
            if (MyDevice.Type != DEVICETYPE.iPad)
            {
              // Anything other than Android480x800 breaks out here with no layout applied.
              if (MyDevice.Type != DEVICETYPE.Android480x800)
                break;
              pos_other[0] = new Vector2(174, 53);
              pos_other[1] = new Vector2(139, 72);
              pos_other[2] = new Vector2(720, 114);
              // Android480x800 uses raw positions throughout, and its label columns are 95 apart
              // (205 to 585) instead of 130.
              pos_text[0] = new Vector2(455, 14);
              pos_text[1] = new Vector2(621, 14);
              pos_text[2] = new Vector2(40, 242);
              pos_text[3] = new Vector2(706, 242);
              pos_text[5] = new Vector2(40, 275);
              pos_text[4] = new Vector2(40, 305);
              pos_text[6] = new Vector2(205, 134);
              pos_text[7] = new Vector2(300, 134);
              pos_text[8] = new Vector2(395, 134);
              pos_text[9] = new Vector2(490, 134);
              pos_text[10] = new Vector2(585, 134);
              pos_text[11] = new Vector2(205, 217);
              pos_text[12] = new Vector2(300, 217);
              pos_text[13] = new Vector2(395, 217);
              pos_text[14] = new Vector2(490, 217);
              pos_text[15] = new Vector2(585, 217);
              SetTextSize_android800();
            }
            else
            {
              pos_other[0] = new Vector2(208, 112);
              pos_other[1] = new Vector2(195, 154);
              pos_other[2] = new Vector2(774, 142);
              // On iPad the first six text positions are raw, while labels 6–15 still go through
              // CGM2TextPos with a column step of 130 starting at 254.
              pos_text[0] = new Vector2(540, 28);
              pos_text[1] = new Vector2(748, 28);
              pos_text[2] = new Vector2(84, 431);
              pos_text[3] = new Vector2(856, 431);
              pos_text[5] = new Vector2(84, 470);
              pos_text[4] = new Vector2(84, 509);
              pos_text[6] = iPhoneConver.CGM2TextPos(new Vector2(254, 220));
              pos_text[7] = iPhoneConver.CGM2TextPos(new Vector2(384, 220));
              pos_text[8] = iPhoneConver.CGM2TextPos(new Vector2(514, 220));
              pos_text[9] = iPhoneConver.CGM2TextPos(new Vector2(644, 220));
              pos_text[10] = iPhoneConver.CGM2TextPos(new Vector2(774, 220));
              pos_text[11] = iPhoneConver.CGM2TextPos(new Vector2(254, 260));
              pos_text[12] = iPhoneConver.CGM2TextPos(new Vector2(384, 260));
              pos_text[13] = iPhoneConver.CGM2TextPos(new Vector2(514, 260));
              pos_text[14] = iPhoneConver.CGM2TextPos(new Vector2(644, 260));
              pos_text[15] = iPhoneConver.CGM2TextPos(new Vector2(774, 260));
              SetTextSize_iPad();
            }
          }
          else
          {
            // iPhone5 repeats the iPhone rows shifted right as raw coordinates: label columns
            // start at 308 instead of 218, with y 177 and 217 unchanged. It also reuses the
            // iPhone4 text sizes.
            pos_other[0] = new Vector2(266, 73);
            pos_other[1] = new Vector2(163, 125);
            pos_other[2] = new Vector2(955, 142);
            pos_text[0] = new Vector2(710, 18);
            pos_text[1] = new Vector2(917, 18);
            pos_text[2] = new Vector2(84, 331);
            pos_text[3] = new Vector2(1006, 331);
            pos_text[4] = new Vector2(84, 418);
            pos_text[5] = new Vector2(84, 376);
            pos_text[6] = new Vector2(308, 177);
            pos_text[7] = new Vector2(438, 177);
            pos_text[8] = new Vector2(568, 177);
            pos_text[9] = new Vector2(698, 177);
            pos_text[10] = new Vector2(828, 177);
            pos_text[11] = new Vector2(308, 217);
            pos_text[12] = new Vector2(438, 217);
            pos_text[13] = new Vector2(568, 217);
            pos_text[14] = new Vector2(698, 217);
            pos_text[15] = new Vector2(828, 217);
            SetTextSize_iPhone4();
          }
          break;
      }
    }

    /// <summary>
    /// Each SetTextSize helper first gives the ten labels (6–15) one size, then sets entries 0–5 by
    /// locale. A LocalPath other than "En/", "zh_TW/", "zh_CN/" or "Ja/" leaves entries 0–5 at
    /// whatever size they already had. The comparisons are exact string matches, including the
    /// trailing slash.
    /// </summary>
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

    /// <summary>
    /// This table serves iPhone4 and iPhone5. Labels get 22 instead of the iPhone 12, and entries
    /// 0–1 get 32 in every locale.
    /// </summary>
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

    /// <summary>
    /// iPad keeps the iPhone4 label size of 22 but lowers entries 0–1 to 24 and sets entry 2 to 32
    /// in every locale.
    /// </summary>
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

    /// <summary>
    /// On Android480x800, English and Japanese use a uniform 24 for entries 0–5; only the Chinese
    /// locales raise entries 2 and 3 to 28.
    /// </summary>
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
