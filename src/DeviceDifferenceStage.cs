/*
 * Sets up the text and marker layout of one screen for several fixed device resolutions and three
 * language families, filling arrays held by BaseDeviceDifference. Init sizes those arrays through
 * Init_Text and Init_Other, then gives each text slot a type, colour and anchor that hold on every
 * device. It then branches on MyDevice.Type to write four pos_other points, call one SetTextPos_
 * method and set font sizes. Each SetTextPos_ method first writes the slots that are the same in
 * every language, then branches on Global.LocalPath for the slots whose y shifts by language.
 */
using System;
using UnityEngine;

[Serializable]
public class DeviceDifferenceStage:BaseDeviceDifference
{

    public virtual void Init()
    {
        // The highest text index written anywhere in this class is 29, so 30 is the smallest count
        // that fits; adding a slot 30 or above without raising this count makes the later writes
        // throw IndexOutOfRangeException.
        Init_Text(30);//使用到的text字段，需要在这短加大
        // The device switch writes pos_other indexes 0 to 3, so this count must stay at least 4.
        Init_Other(4);
        // Only slots 0 to 3, 8 to 15, 20 to 23, 25 and 27 are set to type 1 in this method; every
        // other slot keeps the type that Init_Text gives it.
        fontinfo_text[0].type = 1;
        fontinfo_text[1].type = 1;
		fontinfo_text[2].type = 1;
		fontinfo_text[3].type = 1;
		fontinfo_text[25].type = 1;
		fontinfo_text[27].type = 1;
		anchor_text[0] = TextAnchor.MiddleCenter;
		// Slots 4 to 19 form four column groups of four rows, and j picks the row, so j = 2
		// touches slots 6, 10, 14 and 18. Groups 4 to 7 and 16 to 19 are left-anchored, and groups
		// 8 to 11 and 12 to 15 are right-anchored, which matches the x values the SetTextPos_
		// methods give them.
		for (int j = 0; j < 4; j++)
		{
			fontinfo_text[8+j].type = 1;
			fontinfo_text[12+j].type = 1;
			fontinfo_text[4+j].color = new Color(0.71f, 0.89f, 0.86f);
			fontinfo_text[8+j].color = new Color(0.71f, 0.89f, 0.86f);
			fontinfo_text[12+j].color = new Color(0.71f, 0.89f, 0.86f);
			fontinfo_text[16+j].color = new Color(0.71f, 0.89f, 0.86f);
			anchor_text[4+j] = TextAnchor.MiddleLeft;
			anchor_text[8+j] = TextAnchor.MiddleRight;
			anchor_text[12+j] = TextAnchor.MiddleRight;
			anchor_text[16+j] = TextAnchor.MiddleLeft;
		}
		// Slots 20 to 23 are the four labels that the SetTextPos_ methods place on one shared y,
		// 110 or 74 apart.
		for (int j = 0; j < 4; j++)
		{
			fontinfo_text[20+j].type = 1;
			anchor_text[20+j] = TextAnchor.LowerCenter;
		}
		// Slot 25 uses the same colour as the four row groups, while slots 27 and 29 share a
		// second colour.
		fontinfo_text[25].color = new Color(0.71f, 0.89f, 0.86f);
		fontinfo_text[27].color = new Color(0.93f, 0.73f, 0.15f);
		fontinfo_text[29].color = new Color(0.93f, 0.73f, 0.15f);
		// Slots 24 and 26 sit at the left x and 25 and 27 at the right x on the same y, so each
		// left/right pair reads across one line from both edges.
		anchor_text[25] = TextAnchor.MiddleRight;
		anchor_text[27] = TextAnchor.MiddleRight;
		anchor_text[24] = TextAnchor.MiddleLeft;
		anchor_text[26] = TextAnchor.MiddleLeft;
		anchor_text[3] = TextAnchor.MiddleLeft;
		anchor_text[28] = TextAnchor.UpperCenter;


        //POSLEVELINFO
        switch (MyDevice.Type)
        {
            // These three device types fall through to one shared branch: the same marker points,
            // the same SetTextPos_iPhone4 call, and a size set chosen by the exact type further
            // down.
            case DEVICETYPE.iPhone:
            case DEVICETYPE.iPhone4:
            case DEVICETYPE.Android320x480:
                // The four markers share y 468 and sit 110 apart on x, at 316, 426, 536 and 646.
                // Both x and y are overwritten, so no earlier value of the element survives.
                Vector2 tv_iPhone4_0 = pos_other[0];
                tv_iPhone4_0.x = 316;
                tv_iPhone4_0.y = 468;
                pos_other[0] = tv_iPhone4_0;
                Vector2 tv_iPhone4_1 = pos_other[1];
                tv_iPhone4_1.x = 426;
                tv_iPhone4_1.y = 468;
                pos_other[1] = tv_iPhone4_1;
                Vector2 tv_iPhone4_2 = pos_other[2];
                tv_iPhone4_2.x = 536;
                tv_iPhone4_2.y = 468;
                pos_other[2] = tv_iPhone4_2;
                Vector2 tv_iPhone4_3 = pos_other[3];
                tv_iPhone4_3.x = 646;
                tv_iPhone4_3.y = 468;
                pos_other[3] = tv_iPhone4_3;

			// SetTextPos_iPhone4 runs for all three fall-through types, so iPhone and
			// Android320x480 get the same positions as iPhone4 and differ from it only in font
			// sizes.
			SetTextPos_iPhone4();
                // This test splits the shared branch, and only iPhone4 gets the larger size set
                // that matches iPhone5.
                if (MyDevice.Type == DEVICETYPE.iPhone4)
                {
                    fontinfo_text[0].size = 72;
					fontinfo_text[ 1].size = 32;
					fontinfo_text[ 2].size = 32;
					fontinfo_text[ 3].size = 32;
					fontinfo_text[25].size = 30;
					fontinfo_text[27].size = 30;
					fontinfo_text[24].size = 30;
					fontinfo_text[26].size = 30;
					fontinfo_text[28].size = 32;
					fontinfo_text[20].size = 30;
					fontinfo_text[21].size = 30;
					fontinfo_text[22].size = 30;
					fontinfo_text[23].size = 30;
					fontinfo_text[29].size = 30;
					for (int j = 0; j < 4; j++)
					{
						fontinfo_text[4+j].size = 30;
						fontinfo_text[8+j].size = 30;
						fontinfo_text[12+j].size = 30;
						fontinfo_text[16+j].size = 30;
					}
                }
                else
                {
                    // Reached for iPhone and Android320x480, which get sizes of about half the
                    // iPhone4 values, for example 14 instead of 32 for slots 1 and 2.
                    fontinfo_text[0].size = 48;
					fontinfo_text[ 1].size = 14;
					fontinfo_text[ 2].size = 14;
					fontinfo_text[ 3].size = 16;
					fontinfo_text[25].size = 16;
					fontinfo_text[27].size = 16;
					fontinfo_text[24].size = 16;
					fontinfo_text[26].size = 16;
					fontinfo_text[28].size = 16;
					fontinfo_text[20].size = 16;
					fontinfo_text[21].size = 16;
					fontinfo_text[22].size = 16;
					fontinfo_text[23].size = 16;
					fontinfo_text[29].size = 16;
					for (int j = 0; j < 4; j++)
					{
						fontinfo_text[4+j].size = 16;
						fontinfo_text[8+j].size = 16;
						fontinfo_text[12+j].size = 16;
						fontinfo_text[16+j].size = 16;
					}
                }
                break;
            // The iPhone5 markers keep the 110 spacing and y 468 but are shifted 86 to the right
            // of the iPhone4 ones, since 402 minus 316 is 86.
            case DEVICETYPE.iPhone5:
                Vector2 tv_iPhone5_0 = pos_other[0];
                tv_iPhone5_0.x = 402;
                tv_iPhone5_0.y = 468;
                pos_other[0] = tv_iPhone5_0;
                Vector2 tv_iPhone5_1 = pos_other[1];
                tv_iPhone5_1.x = 512;
                tv_iPhone5_1.y = 468;
                pos_other[1] = tv_iPhone5_1;
                Vector2 tv_iPhone5_2 = pos_other[2];
                tv_iPhone5_2.x = 622;
                tv_iPhone5_2.y = 468;
                pos_other[2] = tv_iPhone5_2;
                Vector2 tv_iPhone5_3 = pos_other[3];
                tv_iPhone5_3.x = 732;
                tv_iPhone5_3.y = 468;
                pos_other[3] = tv_iPhone5_3;

			SetTextPos_iPhone5();
                // These sizes are the same values as the iPhone4 branch, so a change to one set
                // usually needs the same change in the other.
                fontinfo_text[0].size = 72;
				fontinfo_text[ 1].size = 32;
				fontinfo_text[ 2].size = 32;
				fontinfo_text[ 3].size = 32;
				fontinfo_text[25].size = 30;
				fontinfo_text[27].size = 30;
				fontinfo_text[24].size = 30;
				fontinfo_text[26].size = 30;
				fontinfo_text[28].size = 32;
				fontinfo_text[20].size = 30;
				fontinfo_text[21].size = 30;
				fontinfo_text[22].size = 30;
				fontinfo_text[23].size = 30;
				fontinfo_text[29].size = 30;
				for (int j = 0; j < 4; j++)
				{
					fontinfo_text[4+j].size = 30;
					fontinfo_text[8+j].size = 30;
					fontinfo_text[12+j].size = 30;
					fontinfo_text[16+j].size = 30;
				}
                break;
            //(1024,768)
            case DEVICETYPE.iPad:
                // The iPad markers sit lower, at y 534, and keep the 110 step from 347 to 677.
                Vector2 tv_iPad_0 = pos_other[0];
                tv_iPad_0.x = 347;
                tv_iPad_0.y = 534;
                pos_other[0] = tv_iPad_0;
                Vector2 tv_iPad_1 = pos_other[1];
                tv_iPad_1.x = 457;
                tv_iPad_1.y = 534;
                pos_other[1] = tv_iPad_1;
                Vector2 tv_iPad_2 = pos_other[2];
                tv_iPad_2.x = 567;
                tv_iPad_2.y = 534;
                pos_other[2] = tv_iPad_2;
                Vector2 tv_iPad_3 = pos_other[3];
                tv_iPad_3.x = 677;
                tv_iPad_3.y = 534;
                pos_other[3] = tv_iPad_3;

			SetTextPos_iPad();
                // Slots 1 to 3 are sized last, at 30, after the row loop, and the row groups use
                // 28 here instead of 30.
                fontinfo_text[0].size = 72;
				fontinfo_text[25].size = 32;
				fontinfo_text[27].size = 32;
				fontinfo_text[24].size = 32;
				fontinfo_text[26].size = 32;
				fontinfo_text[28].size = 32;
				fontinfo_text[20].size = 30;
				fontinfo_text[21].size = 30;
				fontinfo_text[22].size = 30;
				fontinfo_text[23].size = 30;
				fontinfo_text[29].size = 30;
				for (int j = 0; j < 4; j++)
				{
					fontinfo_text[4+j].size = 28;
					fontinfo_text[8+j].size = 28;
					fontinfo_text[12+j].size = 28;
					fontinfo_text[16+j].size = 28;
				}
				fontinfo_text[1].size = 30;
				fontinfo_text[2].size = 30;
				fontinfo_text[3].size = 30;

                break;
            //(800,480)
            case DEVICETYPE.Android480x800:
                // This resolution uses a tighter step of 74 between markers, at 273, 347, 421 and
                // 495, on y 353.
                Vector2 tv_android800_0 = pos_other[0];
                tv_android800_0.x = 273;
                tv_android800_0.y = 353;
                pos_other[0] = tv_android800_0;
                Vector2 tv_android800_1 = pos_other[1];
                tv_android800_1.x = 347;
                tv_android800_1.y = 353;
                pos_other[1] = tv_android800_1;
                Vector2 tv_android800_2 = pos_other[2];
                tv_android800_2.x = 421;
                tv_android800_2.y = 353;
                pos_other[2] = tv_android800_2;
                Vector2 tv_android800_3 = pos_other[3];
                tv_android800_3.x = 495;
                tv_android800_3.y = 353;
                pos_other[3] = tv_android800_3;

			SetTextPos_android800();
			// Slot 0 keeps 72 as on the larger screens, the row groups and paired slots drop to
			// 24, and slots 20 to 23 stay at 28.
			fontinfo_text[0].size = 72;
			fontinfo_text[25].size = 24;
			fontinfo_text[27].size = 24;
			fontinfo_text[24].size = 24;
			fontinfo_text[26].size = 24;
			fontinfo_text[28].size = 24;
			fontinfo_text[20].size = 28;
			fontinfo_text[21].size = 28;
			fontinfo_text[22].size = 28;
			fontinfo_text[23].size = 28;
			fontinfo_text[29].size = 24;
			for (int j = 0; j < 4; j++)
			{
				fontinfo_text[4+j].size = 24;
				fontinfo_text[8+j].size = 24;
				fontinfo_text[12+j].size = 24;
				fontinfo_text[16+j].size = 24;
			}
			fontinfo_text[1].size = 24;
			fontinfo_text[2].size = 24;
			fontinfo_text[3].size = 24;
                break;
            // Any other device type gets no marker points, no text positions and no font sizes
            // from this method, only the types, colours and anchors set above the switch.
            default:
                break;
        }

    }
	
	/// <summary>
	/// Every position here passes through iPhoneConver.CGM2TextPos, unlike the iPad and Android
	/// methods, which store raw coordinates. Slots 0 to 3, 20 to 23, 25, 27 and 28 are the same in
	/// every language, and the remaining slots are set only inside the language branches below.
	/// </summary>
	public virtual void SetTextPos_iPhone4()
	{
		Vector2 tvs_0 = pos_text[0];
		tvs_0 = iPhoneConver.CGM2TextPos(new Vector2(428, 320));
		pos_text[0] = tvs_0;
		Vector2 tvs_1 = pos_text[1];
		tvs_1 = iPhoneConver.CGM2TextPos(new Vector2(632, 26));
		pos_text[1] = tvs_1;
		Vector2 tvs_2 = pos_text[2];
		tvs_2 = iPhoneConver.CGM2TextPos(new Vector2(818, 26));
		pos_text[2] = tvs_2;
		Vector2 tvs_3 = pos_text[3];
		tvs_3 = iPhoneConver.CGM2TextPos(new Vector2(434, 44));
		pos_text[3] = tvs_3;
		Vector2 tvs_28 = pos_text[28];
		tvs_28 = iPhoneConver.CGM2TextPos(new Vector2(480, 508));
		pos_text[28] = tvs_28;
		Vector2 tvs_20 = pos_text[20];
		tvs_20 = iPhoneConver.CGM2TextPos(new Vector2(364, 530));
		pos_text[20] = tvs_20;
		Vector2 tvs_21 = pos_text[21];
		tvs_21 = iPhoneConver.CGM2TextPos(new Vector2(474, 530));
		pos_text[21] = tvs_21;
		Vector2 tvs_22 = pos_text[22];
		tvs_22 = iPhoneConver.CGM2TextPos(new Vector2(584, 530));
		pos_text[22] = tvs_22;
		Vector2 tvs_23 = pos_text[23];
		tvs_23 = iPhoneConver.CGM2TextPos(new Vector2(694, 530));
		pos_text[23] = tvs_23;
		Vector2 tvs_25 = pos_text[25];
		tvs_25 = iPhoneConver.CGM2TextPos(new Vector2(682, 182));
		pos_text[25] = tvs_25;
		Vector2 tvs_27 = pos_text[27];
		tvs_27 = iPhoneConver.CGM2TextPos(new Vector2(682, 223));
		pos_text[27] = tvs_27;

		// The matches are exact string comparisons that include the trailing slash. Any other
		// LocalPath value leaves slots 4 to 19, 24, 26 and 29 as they were before this call.
		if (Global.LocalPath == "En/")
		{
			Vector2 tvs_24 = pos_text[24];
			tvs_24 = iPhoneConver.CGM2TextPos(new Vector2(273, 182));
			pos_text[24] = tvs_24;
			Vector2 tvs_26 = pos_text[26];
			tvs_26 = iPhoneConver.CGM2TextPos(new Vector2(273, 223));
			pos_text[26] = tvs_26;
			for (int j = 0; j < 4; j++)
			{				
				Vector2 tvs_4a = pos_text[4+j];
				// Rows are 41 apart from y 100, so j = 0..3 gives 100, 141, 182 and 223. The
				// column x values are 273 for 4 to 7, 461 for 8 to 11, 492 for 16 to 19 and 682
				// for 12 to 15.
				tvs_4a = iPhoneConver.CGM2TextPos(new Vector2(273, 100+j*41));
				pos_text[4+j] = tvs_4a;
				Vector2 tvs_8a = pos_text[8+j];
				tvs_8a = iPhoneConver.CGM2TextPos(new Vector2(461, 100+j*41));
				pos_text[8+j] = tvs_8a;
				Vector2 tvs_16a = pos_text[16+j];
				tvs_16a = iPhoneConver.CGM2TextPos(new Vector2(492, 100+j*41));
				pos_text[16+j] = tvs_16a;
				Vector2 tvs_12a = pos_text[12+j];
				tvs_12a = iPhoneConver.CGM2TextPos(new Vector2(682, 100+j*41));
				pos_text[12+j] = tvs_12a;
			}
			Vector2 tvs_29 = pos_text[29];
			tvs_29 = iPhoneConver.CGM2TextPos(new Vector2(273, 298));
			pos_text[29] = tvs_29;
		}
		else if (Global.LocalPath == "zh_TW/" || Global.LocalPath == "zh_CN/")
		{
			Vector2 tvs_24 = pos_text[24];
			tvs_24 = iPhoneConver.CGM2TextPos(new Vector2(273, 177));
			pos_text[24] = tvs_24;
			Vector2 tvs_26 = pos_text[26];
			tvs_26 = iPhoneConver.CGM2TextPos(new Vector2(273, 218));
			pos_text[26] = tvs_26;
			for (int j = 0; j < 4; j++)
			{								
				Vector2 tvs_4a = pos_text[4+j];
				tvs_4a = iPhoneConver.CGM2TextPos(new Vector2(273, 95+j*41));
				pos_text[4+j] = tvs_4a;
				Vector2 tvs_8a = pos_text[8+j];
				tvs_8a = iPhoneConver.CGM2TextPos(new Vector2(461, 100+j*41));
				pos_text[8+j] = tvs_8a;
				Vector2 tvs_16a = pos_text[16+j];
				tvs_16a = iPhoneConver.CGM2TextPos(new Vector2(492, 95+j*41));
				pos_text[16+j] = tvs_16a;
				Vector2 tvs_12a = pos_text[12+j];
				tvs_12a = iPhoneConver.CGM2TextPos(new Vector2(682, 100+j*41));
				pos_text[12+j] = tvs_12a;
			}
			Vector2 tvs_29 = pos_text[29];
			tvs_29 = iPhoneConver.CGM2TextPos(new Vector2(273, 290));
			pos_text[29] = tvs_29;
		}
		else if (Global.LocalPath == "Ja/")
		{
			Vector2 tvs_24 = pos_text[24];
			tvs_24 = iPhoneConver.CGM2TextPos(new Vector2(273, 182));
			pos_text[24] = tvs_24;
			Vector2 tvs_26 = pos_text[26];
			tvs_26 = iPhoneConver.CGM2TextPos(new Vector2(273, 223));
			pos_text[26] = tvs_26;
			for (int j = 0; j < 4; j++)
			{								
				Vector2 tvs_4a = pos_text[4+j];
				tvs_4a = iPhoneConver.CGM2TextPos(new Vector2(273, 95+j*41));
				pos_text[4+j] = tvs_4a;
				Vector2 tvs_8a = pos_text[8+j];
				tvs_8a = iPhoneConver.CGM2TextPos(new Vector2(461, 100+j*41));
				pos_text[8+j] = tvs_8a;
				Vector2 tvs_16a = pos_text[16+j];
				tvs_16a = iPhoneConver.CGM2TextPos(new Vector2(492, 95+j*41));
				pos_text[16+j] = tvs_16a;
				Vector2 tvs_12a = pos_text[12+j];
				tvs_12a = iPhoneConver.CGM2TextPos(new Vector2(682, 100+j*41));
				pos_text[12+j] = tvs_12a;
			}
			Vector2 tvs_29 = pos_text[29];
			tvs_29 = iPhoneConver.CGM2TextPos(new Vector2(273, 298));
			pos_text[29] = tvs_29;
		}
	}

	/// <summary>
	/// The language-independent slots here are stored as raw coordinates, without CGM2TextPos,
	/// while every language-dependent slot below is still converted through
	/// iPhoneConver.CGM2TextPos.
	/// </summary>
	public virtual void SetTextPos_iPhone5()
	{
		Vector2 tvs_0 = pos_text[0];
		tvs_0 = new Vector2(568, 320);
		pos_text[0] = tvs_0;
		Vector2 tvs_1 = pos_text[1];
		tvs_1 = new Vector2(798, 26);
		pos_text[1] = tvs_1;
		Vector2 tvs_2 = pos_text[2];
		tvs_2 = new Vector2(970, 26);
		pos_text[2] = tvs_2;
		Vector2 tvs_3 = pos_text[3];
		tvs_3 = new Vector2(520, 44);
		pos_text[3] = tvs_3;
		Vector2 tvs_28 = pos_text[28];
		tvs_28 = new Vector2(568, 508);
		pos_text[28] = tvs_28;
		Vector2 tvs_20 = pos_text[20];
		tvs_20 = new Vector2(445, 530);
		pos_text[20] = tvs_20;
		Vector2 tvs_21 = pos_text[21];
		tvs_21 = new Vector2(555, 530);
		pos_text[21] = tvs_21;
		Vector2 tvs_22 = pos_text[22];
		tvs_22 = new Vector2(665, 530);
		pos_text[22] = tvs_22;
		Vector2 tvs_23 = pos_text[23];
		tvs_23 = new Vector2(775, 530);
		pos_text[23] = tvs_23;
		Vector2 tvs_25 = pos_text[25];
		tvs_25 = new Vector2(775, 182);
		pos_text[25] = tvs_25;
		Vector2 tvs_27 = pos_text[27];
		tvs_27 = new Vector2(775, 223);
		pos_text[27] = tvs_27;

		// The column x values are 358, 548, 579 and 775, each 85 to 93 to the right of its iPhone4
		// counterpart, with the same row y values.
		if (Global.LocalPath == "En/")
		{
			Vector2 tvs_24 = pos_text[24];
			tvs_24 = iPhoneConver.CGM2TextPos(new Vector2(358, 182));
			pos_text[24] = tvs_24;
			Vector2 tvs_26 = pos_text[26];
			tvs_26 = iPhoneConver.CGM2TextPos(new Vector2(358, 223));
			pos_text[26] = tvs_26;
			for (int j = 0; j < 4; j++)
			{				
				Vector2 tvs_4a = pos_text[4+j];
				tvs_4a = iPhoneConver.CGM2TextPos(new Vector2(358, 100+j*41));
				pos_text[4+j] = tvs_4a;
				Vector2 tvs_8a = pos_text[8+j];
				tvs_8a = iPhoneConver.CGM2TextPos(new Vector2(548, 100+j*41));
				pos_text[8+j] = tvs_8a;
				Vector2 tvs_16a = pos_text[16+j];
				tvs_16a = iPhoneConver.CGM2TextPos(new Vector2(579, 100+j*41));
				pos_text[16+j] = tvs_16a;
				Vector2 tvs_12a = pos_text[12+j];
				tvs_12a = iPhoneConver.CGM2TextPos(new Vector2(775, 100+j*41));
				pos_text[12+j] = tvs_12a;
			}
			Vector2 tvs_29 = pos_text[29];
			tvs_29 = iPhoneConver.CGM2TextPos(new Vector2(358, 298));
			pos_text[29] = tvs_29;
		}
		else if (Global.LocalPath == "zh_TW/" || Global.LocalPath == "zh_CN/")
		{
			Vector2 tvs_24 = pos_text[24];
			tvs_24 = iPhoneConver.CGM2TextPos(new Vector2(358, 177));
			pos_text[24] = tvs_24;
			Vector2 tvs_26 = pos_text[26];
			tvs_26 = iPhoneConver.CGM2TextPos(new Vector2(358, 218));
			pos_text[26] = tvs_26;
			for (int j = 0; j < 4; j++)
			{								
				Vector2 tvs_4a = pos_text[4+j];
				tvs_4a = iPhoneConver.CGM2TextPos(new Vector2(358, 95+j*41));
				pos_text[4+j] = tvs_4a;
				Vector2 tvs_8a = pos_text[8+j];
				tvs_8a = iPhoneConver.CGM2TextPos(new Vector2(548, 100+j*41));
				pos_text[8+j] = tvs_8a;
				Vector2 tvs_16a = pos_text[16+j];
				tvs_16a = iPhoneConver.CGM2TextPos(new Vector2(579, 95+j*41));
				pos_text[16+j] = tvs_16a;
				Vector2 tvs_12a = pos_text[12+j];
				tvs_12a = iPhoneConver.CGM2TextPos(new Vector2(775, 100+j*41));
				pos_text[12+j] = tvs_12a;
			}
			Vector2 tvs_29 = pos_text[29];
			tvs_29 = iPhoneConver.CGM2TextPos(new Vector2(358, 298));
			pos_text[29] = tvs_29;
		}
		else if (Global.LocalPath == "Ja/")
		{
			Vector2 tvs_24 = pos_text[24];
			tvs_24 = iPhoneConver.CGM2TextPos(new Vector2(358, 182));
			pos_text[24] = tvs_24;
			Vector2 tvs_26 = pos_text[26];
			tvs_26 = iPhoneConver.CGM2TextPos(new Vector2(358, 223));
			pos_text[26] = tvs_26;
			for (int j = 0; j < 4; j++)
			{								
				Vector2 tvs_4a = pos_text[4+j];
				tvs_4a = iPhoneConver.CGM2TextPos(new Vector2(358, 95+j*41));
				pos_text[4+j] = tvs_4a;
				Vector2 tvs_8a = pos_text[8+j];
				tvs_8a = iPhoneConver.CGM2TextPos(new Vector2(548, 100+j*41));
				pos_text[8+j] = tvs_8a;
				Vector2 tvs_16a = pos_text[16+j];
				tvs_16a = iPhoneConver.CGM2TextPos(new Vector2(579, 95+j*41));
				pos_text[16+j] = tvs_16a;
				Vector2 tvs_12a = pos_text[12+j];
				tvs_12a = iPhoneConver.CGM2TextPos(new Vector2(775, 100+j*41));
				pos_text[12+j] = tvs_12a;
			}
			Vector2 tvs_29 = pos_text[29];
			tvs_29 = iPhoneConver.CGM2TextPos(new Vector2(358, 298));
			pos_text[29] = tvs_29;
		}
	}
	
	/// <summary>
	/// All iPad positions are raw coordinates; slot 0 is at 512, 384, and slots 20 to 23 share y
	/// 595, 110 apart.
	/// </summary>
	public virtual void SetTextPos_iPad()
	{
		Vector2 tvs_0 = pos_text[0];
		tvs_0 = new Vector2(512, 384);
		pos_text[0] = tvs_0;
		Vector2 tvs_1 = pos_text[1];
		tvs_1 = new Vector2(685, 26);
		pos_text[1] = tvs_1;
		Vector2 tvs_2 = pos_text[2];
		tvs_2 = new Vector2(872, 26);
		pos_text[2] = tvs_2;
		Vector2 tvs_3 = pos_text[3];
		tvs_3 = new Vector2(464, 38);
		pos_text[3] = tvs_3;
		Vector2 tvs_28 = pos_text[28];
		tvs_28 = new Vector2(512, 633);
		pos_text[28] = tvs_28;
		Vector2 tvs_20 = pos_text[20];
		tvs_20 = new Vector2(392, 595);
		pos_text[20] = tvs_20;
		Vector2 tvs_21 = pos_text[21];
		tvs_21 = new Vector2(502, 595);
		pos_text[21] = tvs_21;
		Vector2 tvs_22 = pos_text[22];
		tvs_22 = new Vector2(612, 595);
		pos_text[22] = tvs_22;
		Vector2 tvs_23 = pos_text[23];
		tvs_23 = new Vector2(722, 595);
		pos_text[23] = tvs_23;
		Vector2 tvs_25 = pos_text[25];
		tvs_25 = new Vector2(721, 233);
		pos_text[25] = tvs_25;
		Vector2 tvs_27 = pos_text[27];
		tvs_27 = new Vector2(721, 274);
		pos_text[27] = tvs_27;

		if (Global.LocalPath == "En/")
		{
			Vector2 tvs_24 = pos_text[24];
			tvs_24 = new Vector2(305, 233);
			pos_text[24] = tvs_24;
			Vector2 tvs_26 = pos_text[26];
			tvs_26 = new Vector2(305, 274);
			pos_text[26] = tvs_26;
			// Rows are 41 apart from 151, giving 151, 192, 233 and 274, so slots 24 and 26 at 233
			// and 274 line up with rows j = 2 and j = 3.
			for (int j = 0; j < 4; j++)
			{				
				Vector2 tvs_4a = pos_text[4+j];
				tvs_4a = new Vector2(305, 151+j*41);
				pos_text[4+j] = tvs_4a;
				Vector2 tvs_8a = pos_text[8+j];
				tvs_8a = new Vector2(494, 151+j*41);
				pos_text[8+j] = tvs_8a;
				Vector2 tvs_16a = pos_text[16+j];
				tvs_16a = new Vector2(524, 151+j*41);
				pos_text[16+j] = tvs_16a;
				Vector2 tvs_12a = pos_text[12+j];
				tvs_12a = new Vector2(721, 151+j*41);
				pos_text[12+j] = tvs_12a;
			}
			Vector2 tvs_29 = pos_text[29];
			tvs_29 = new Vector2(305, 298);
			pos_text[29] = tvs_29;
		}
		else if (Global.LocalPath == "zh_TW/" || Global.LocalPath == "zh_CN/")
		{
			Vector2 tvs_24 = pos_text[24];
			tvs_24 = new Vector2(305, 227);
			pos_text[24] = tvs_24;
			Vector2 tvs_26 = pos_text[26];
			tvs_26 = new Vector2(305, 268);
			pos_text[26] = tvs_26;
			for (int j = 0; j < 4; j++)
			{								
				Vector2 tvs_4a = pos_text[4+j];
				tvs_4a = new Vector2(305, 145+j*41);
				pos_text[4+j] = tvs_4a;
				Vector2 tvs_8a = pos_text[8+j];
				tvs_8a = new Vector2(494, 151+j*41);
				pos_text[8+j] = tvs_8a;
				Vector2 tvs_16a = pos_text[16+j];
				tvs_16a = new Vector2(524, 145+j*41);
				pos_text[16+j] = tvs_16a;
				Vector2 tvs_12a = pos_text[12+j];
				tvs_12a = new Vector2(721, 151+j*41);
				pos_text[12+j] = tvs_12a;
			}
			Vector2 tvs_29 = pos_text[29];
			tvs_29 = new Vector2(305, 298);
			pos_text[29] = tvs_29;
		}
		else if (Global.LocalPath == "Ja/")
		{
			Vector2 tvs_24 = pos_text[24];
			tvs_24 = new Vector2(305, 233);
			pos_text[24] = tvs_24;
			Vector2 tvs_26 = pos_text[26];
			tvs_26 = new Vector2(305, 274);
			pos_text[26] = tvs_26;
			for (int j = 0; j < 4; j++)
			{								
				Vector2 tvs_4a = pos_text[4+j];
				tvs_4a = new Vector2(305, 145+j*41);
				pos_text[4+j] = tvs_4a;
				Vector2 tvs_8a = pos_text[8+j];
				tvs_8a = new Vector2(494, 151+j*41);
				pos_text[8+j] = tvs_8a;
				Vector2 tvs_16a = pos_text[16+j];
				tvs_16a = new Vector2(524, 145+j*41);
				pos_text[16+j] = tvs_16a;
				Vector2 tvs_12a = pos_text[12+j];
				tvs_12a = new Vector2(721, 151+j*41);
				pos_text[12+j] = tvs_12a;
			}
			Vector2 tvs_29 = pos_text[29];
			tvs_29 = new Vector2(305, 298);
			pos_text[29] = tvs_29;
		}
	}

	/// <summary>
	/// All positions are raw coordinates for this resolution; slot 0 is at 400, 240, and slots 20
	/// to 23 share y 398, 74 apart.
	/// </summary>
	public virtual void SetTextPos_android800()
	{
		Vector2 tvs_0 = pos_text[0];
		tvs_0 = new Vector2(400, 240);
		pos_text[0] = tvs_0;
		Vector2 tvs_1 = pos_text[1];
		tvs_1 = new Vector2(575, 22);
		pos_text[1] = tvs_1;
		Vector2 tvs_2 = pos_text[2];
		tvs_2 = new Vector2(707, 22);
		pos_text[2] = tvs_2;
		Vector2 tvs_3 = pos_text[3];
		tvs_3 = new Vector2(364, 32);
		pos_text[3] = tvs_3;
		Vector2 tvs_28 = pos_text[28];
		tvs_28 = new Vector2(400, 377);
		pos_text[28] = tvs_28;
		Vector2 tvs_20 = pos_text[20];
		tvs_20 = new Vector2(308, 398);
		pos_text[20] = tvs_20;
		Vector2 tvs_21 = pos_text[21];
		tvs_21 = new Vector2(382, 398);
		pos_text[21] = tvs_21;
		Vector2 tvs_22 = pos_text[22];
		tvs_22 = new Vector2(456, 398);
		pos_text[22] = tvs_22;
		Vector2 tvs_23 = pos_text[23];
		tvs_23 = new Vector2(530, 398);
		pos_text[23] = tvs_23;
		Vector2 tvs_25 = pos_text[25];
		tvs_25 = new Vector2(561, 147);
		pos_text[25] = tvs_25;
		Vector2 tvs_27 = pos_text[27];
		tvs_27 = new Vector2(561, 178);
		pos_text[27] = tvs_27;

		if (Global.LocalPath == "En/")
		{
			Vector2 tvs_24 = pos_text[24];
			tvs_24 = new Vector2(238, 147);
			pos_text[24] = tvs_24;
			Vector2 tvs_26 = pos_text[26];
			tvs_26 = new Vector2(238, 178);
			pos_text[26] = tvs_26;
			// Rows here are 31 apart from 85, giving 85, 116, 147 and 178, so slots 24 and 26 at
			// 147 and 178 line up with rows j = 2 and j = 3.
			for (int j = 0; j < 4; j++)
			{				
				Vector2 tvs_4a = pos_text[4+j];
				tvs_4a = new Vector2(238, 85+j*31);
				pos_text[4+j] = tvs_4a;
				Vector2 tvs_8a = pos_text[8+j];
				tvs_8a = new Vector2(388, 85+j*31);
				pos_text[8+j] = tvs_8a;
				Vector2 tvs_16a = pos_text[16+j];
				tvs_16a = new Vector2(400, 85+j*31);
				pos_text[16+j] = tvs_16a;
				Vector2 tvs_12a = pos_text[12+j];
				tvs_12a = new Vector2(561, 85+j*31);
				pos_text[12+j] = tvs_12a;
			}
			Vector2 tvs_29 = pos_text[29];
			tvs_29 = new Vector2(238, 221);
			pos_text[29] = tvs_29;
		}
		else if (Global.LocalPath == "zh_TW/" || Global.LocalPath == "zh_CN/")
		{
			Vector2 tvs_24 = pos_text[24];
			tvs_24 = new Vector2(238, 142);
			pos_text[24] = tvs_24;
			Vector2 tvs_26 = pos_text[26];
			tvs_26 = new Vector2(238, 173);
			pos_text[26] = tvs_26;
			for (int j = 0; j < 4; j++)
			{								
				Vector2 tvs_4a = pos_text[4+j];
				tvs_4a = new Vector2(238, 80+j*31);
				pos_text[4+j] = tvs_4a;
				Vector2 tvs_8a = pos_text[8+j];
				tvs_8a = new Vector2(388, 85+j*31);
				pos_text[8+j] = tvs_8a;
				Vector2 tvs_16a = pos_text[16+j];
				tvs_16a = new Vector2(400, 80+j*31);
				pos_text[16+j] = tvs_16a;
				Vector2 tvs_12a = pos_text[12+j];
				tvs_12a = new Vector2(561, 85+j*31);
				pos_text[12+j] = tvs_12a;
			}
			Vector2 tvs_29 = pos_text[29];
			tvs_29 = new Vector2(238, 216);
			pos_text[29] = tvs_29;
		}
		else if (Global.LocalPath == "Ja/")
		{
			Vector2 tvs_24 = pos_text[24];
			tvs_24 = new Vector2(238, 147);
			pos_text[24] = tvs_24;
			Vector2 tvs_26 = pos_text[26];
			tvs_26 = new Vector2(238, 178);
			pos_text[26] = tvs_26;
			for (int j = 0; j < 4; j++)
			{								
				Vector2 tvs_4a = pos_text[4+j];
				tvs_4a = new Vector2(238, 80+j*31);
				pos_text[4+j] = tvs_4a;
				Vector2 tvs_8a = pos_text[8+j];
				tvs_8a = new Vector2(388, 85+j*31);
				pos_text[8+j] = tvs_8a;
				Vector2 tvs_16a = pos_text[16+j];
				tvs_16a = new Vector2(400, 80+j*31);
				pos_text[16+j] = tvs_16a;
				Vector2 tvs_12a = pos_text[12+j];
				tvs_12a = new Vector2(561, 85+j*31);
				pos_text[12+j] = tvs_12a;
			}
			Vector2 tvs_29 = pos_text[29];
			tvs_29 = new Vector2(238, 216);
			pos_text[29] = tvs_29;
		}
	}
}
