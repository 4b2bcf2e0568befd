/*
 * Builds per-device, per-language text layout tables for two lobby screens. In each class, Init
 * sizes the inherited slot arrays through the base class and sets fixed styles and anchors. It
 * then switches on MyDevice.Type to fill pos_text, pos_other and font sizes from hard-coded pixel
 * values, using private helpers called only from Init. Some sizes and positions also branch on
 * Global.LocalPath, which handles "En/", "zh_TW/", "zh_CN/" and "Ja/". Text positions for iPhone,
 * iPhone4 and Android320x480 pass through iPhoneConver.CGM2TextPos, while iPhone5, iPad and
 * Android480x800 store coordinates directly.
 */
using System;

/// <summary>
/// Lays out seven text slots and one other element: judging by the coordinates in Init, slots 0 and
/// 1 sit on the top row, slots 2, 3 and 5 stack down the left edge, slot 4 sits at the right, and
/// slot 6 sits near the middle.
/// </summary>
[Serializable]
public class DDLobbyRole : BaseDeviceDifference
{
	/// <summary>
	/// Does nothing, so a new instance has no device layout until Init is called.
	/// </summary>
	public DDLobbyRole ()
	{
	}

	/// <summary>
	/// Fills the layout in stages: font types and colors that do not depend on the device, then the
	/// right anchor for slot 4, then positions and sizes chosen by MyDevice.Type.
	/// </summary>
	public virtual void Init() 
	{	
		// Runs before any slot write below; the counts match the indices used, which are text
		// slots 0 to 6 and other slot 0.
		this.Init_Text(7);		
		this.Init_Other(1);	

		this.fontinfo_text[0].type = FONTTYPE.BOLD;
		this.fontinfo_text[1].type = FONTTYPE.BOLD;

		this.fontinfo_text[0].color = new UnityEngine.Color(0.68f, 0.06f, 0);
		this.fontinfo_text[1].color = new UnityEngine.Color(0.93f, 0.89f ,0.16f);
		this.fontinfo_text[2].color = new UnityEngine.Color(1,1,1);
		// Color is a struct, so this copies the value, and a later change to slot 0's color does
		// not recolor slot 4.
		this.fontinfo_text[4].color = this.fontinfo_text[0].color;
		
		this.fontinfo_text[5].color = new UnityEngine.Color(0.85f, 0.91f ,0.91f);
		
		this.fontinfo_text[3].color = new UnityEngine.Color(0.16f, 0.66f ,0.81f);

		this.fontinfo_text[6].type = FONTTYPE.BOLD;
		this.fontinfo_text[6].color = new UnityEngine.Color(1, 0.8f , 0);
		
		//最高记录的锚点
		this.anchor_text[4] = UnityEngine.TextAnchor.UpperRight;

		// There is no default branch, so a device type not listed keeps only the styles and anchor
		// set above.
		switch(MyDevice.Type)
		{
		// iPhone, iPhone4 and Android320x480 share one set of text coordinates passed through
		// iPhoneConver.CGM2TextPos and differ only in pos_other and text sizes.
		case DEVICETYPE.iPhone:
		case DEVICETYPE.iPhone4:
		case DEVICETYPE.Android320x480:
			this.pos_text[0]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(534, 18));
			this.pos_text[1]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(743, 18));
			this.pos_text[2]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(50, 331));
			this.pos_text[4]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(823, 331));
			this.pos_text[5]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(50, 418));
			this.pos_text[3]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(50, 376));
			this.pos_text[6]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(456, 284));

			// iPhone4 gets exactly double the other two devices' pos_other (387 × 2 = 774, 71 × 2
			// = 142) together with the larger size table.
			if (MyDevice.Type == DEVICETYPE.iPhone4)
			{
				this.SetTextSize_iPhone4();
				
				this.pos_other[0] = new UnityEngine.Vector2(774, 142);
			}
			else
			{
				this.SetTextSize_iPhone();

				this.pos_other[0] = new UnityEngine.Vector2(387, 71);
			}			
			break;
		// Uses raw coordinates instead of CGM2TextPos, built as the iPhone values plus per-slot x
		// offsets with y unchanged; for example, slot 0 is 534 + 176 = 710. Slot 6 starts from 423
		// instead of the 456 used above, which gives 550. Sizes reuse the iPhone4 table.
		case DEVICETYPE.iPhone5:
			this.pos_other[0] = new UnityEngine.Vector2(955,142);			
			
			this.pos_text[0]  = new UnityEngine.Vector2(534 + 176, 18);
			this.pos_text[1]  = new UnityEngine.Vector2(743 + 174, 18);
			this.pos_text[2]  = new UnityEngine.Vector2(50 + 34, 331);
			this.pos_text[4]  = new UnityEngine.Vector2(823 + 183, 331);
			this.pos_text[5]  = new UnityEngine.Vector2(50 + 34, 418);
			this.pos_text[3]  = new UnityEngine.Vector2(50 + 34, 376);
			this.pos_text[6]  = new UnityEngine.Vector2(423 + 127, 284);

			this.SetTextSize_iPhone4();
			break;
		// Both x and y are offset from the iPhone values, so slot 2 lands at (84, 431) and slot 6
		// at (489, 327); pos_other matches the iPhone4 value.
		case DEVICETYPE.iPad:
			this.pos_other[0] = new UnityEngine.Vector2(774,142);
			
			this.pos_text[0]  = new UnityEngine.Vector2(534 + 6, 18 + 10);
			this.pos_text[1]  = new UnityEngine.Vector2(743 + 5, 18 + 10);
			this.pos_text[2]  = new UnityEngine.Vector2(50 + 34, 331 + 100);
			this.pos_text[4]  = new UnityEngine.Vector2(823 + 51, 331 + 100);
			this.pos_text[5]  = new UnityEngine.Vector2(50 + 34, 418 + 91);
			this.pos_text[3]  = new UnityEngine.Vector2(50 + 34, 376 + 94);
			this.pos_text[6]  = new UnityEngine.Vector2(423 + 66, 262 + 65);

			this.SetTextSize_iPad();
			break;
		// Coordinates are absolute, with no offsets. Sizes are set before positions here, which
		// does no harm because the two steps write different arrays.
		case DEVICETYPE.Android480x800:
			this.SetTextSize_android800();

			this.pos_other[0] = new UnityEngine.Vector2(720,114);

			this.pos_text[0]  = new UnityEngine.Vector2(455, 14);
			this.pos_text[1]  = new UnityEngine.Vector2(621, 14);
			this.pos_text[2]  = new UnityEngine.Vector2(40, 242);
			this.pos_text[4]  = new UnityEngine.Vector2(706, 242);
			this.pos_text[3]  = new UnityEngine.Vector2(40, 275);
			this.pos_text[5]  = new UnityEngine.Vector2(40, 305);
			this.pos_text[6]  = new UnityEngine.Vector2(381, 215);
			break;

		}
	}
	
	/// <summary>
	/// Sets slot 6's size for every locale but slots 0 to 5 only for the four recognised LocalPath
	/// values; any other value leaves those six sizes as they were.
	/// </summary>
	void SetTextSize_iPhone()
	{		
		this.fontinfo_text[6].size = 12;

		if (Global.LocalPath == "En/")
		{
			this.fontinfo_text[0].size = 14;			
			this.fontinfo_text[1].size = 14;
			this.fontinfo_text[2].size = 16;			
			this.fontinfo_text[4].size = 12;			
			this.fontinfo_text[3].size = 14;			
			this.fontinfo_text[5].size = 14;
		}
		else if (Global.LocalPath == "zh_TW/" || Global.LocalPath == "zh_CN/")
		{
			this.fontinfo_text[0].size = 14;			
			this.fontinfo_text[1].size = 14;			
			this.fontinfo_text[2].size = 20;			
			this.fontinfo_text[4].size = 16;			
			this.fontinfo_text[3].size = 14;			
			this.fontinfo_text[5].size = 18;
		}
		else if (Global.LocalPath == "Ja/")
		{
			this.fontinfo_text[0].size = 14;			
			this.fontinfo_text[1].size = 14;			
			this.fontinfo_text[2].size = 16;			
			this.fontinfo_text[4].size = 12;			
			this.fontinfo_text[3].size = 14;			
			this.fontinfo_text[5].size = 14;
		}		
	}

	/// <summary>
	/// Used by both iPhone4 and iPhone5; Ja/ again matches En/ exactly.
	/// </summary>
	void SetTextSize_iPhone4()
	{
		this.fontinfo_text[6].size = 20;
				
		if (Global.LocalPath == "En/")
		{
			this.fontinfo_text[0].size = 32;
			this.fontinfo_text[1].size = 32;
			this.fontinfo_text[2].size = 28;			
			this.fontinfo_text[4].size = 28;			
			this.fontinfo_text[3].size = 24;			
			this.fontinfo_text[5].size = 28;
		}
		else if (Global.LocalPath == "zh_TW/" || Global.LocalPath == "zh_CN/")
		{
			this.fontinfo_text[0].size = 32;			
			this.fontinfo_text[1].size = 32;			
			this.fontinfo_text[2].size = 32;			
			this.fontinfo_text[4].size = 30;			
			this.fontinfo_text[3].size = 30;			
			this.fontinfo_text[5].size = 30;
		}
		else if (Global.LocalPath == "Ja/")
		{
			this.fontinfo_text[0].size = 32;			
			this.fontinfo_text[1].size = 32;			
			this.fontinfo_text[2].size = 28;			
			this.fontinfo_text[4].size = 28;			
			this.fontinfo_text[3].size = 24;			
			this.fontinfo_text[5].size = 28;
		}
	}
	
	/// <summary>
	/// Unlike the phone tables, Ja/ differs from En/ here: slot 3 is 28 instead of 24.
	/// </summary>
	void SetTextSize_iPad()
	{
		this.fontinfo_text[6].size = 20;
		
		if (Global.LocalPath == "En/")
		{
			this.fontinfo_text[0].size = 24;
			this.fontinfo_text[1].size = 24;
			this.fontinfo_text[2].size = 32;			
			this.fontinfo_text[4].size = 24;			
			this.fontinfo_text[3].size = 24;			
			this.fontinfo_text[5].size = 28;
		}
		else if (Global.LocalPath == "zh_TW/" || Global.LocalPath == "zh_CN/")
		{
			this.fontinfo_text[0].size = 24;			
			this.fontinfo_text[1].size = 24;			
			this.fontinfo_text[2].size = 32;			
			this.fontinfo_text[4].size = 28;			
			this.fontinfo_text[3].size = 28;			
			this.fontinfo_text[5].size = 32;
		}
		else if (Global.LocalPath == "Ja/")
		{
			this.fontinfo_text[0].size = 24;			
			this.fontinfo_text[1].size = 24;			
			this.fontinfo_text[2].size = 32;			
			this.fontinfo_text[4].size = 24;			
			this.fontinfo_text[3].size = 28;			
			this.fontinfo_text[5].size = 28;
		}
	}

	/// <summary>
	/// Slot 3 is 20 in all three branches. Only zh_TW/ and zh_CN/ differ from En/, enlarging slots
	/// 2 and 4 to 28, while Ja/ matches En/.
	/// </summary>
	void SetTextSize_android800()
	{
		this.fontinfo_text[6].size = 16;
		
		if (Global.LocalPath == "En/")
		{
			this.fontinfo_text[0].size = 24;
			this.fontinfo_text[1].size = 24;
			this.fontinfo_text[2].size = 24;			
			this.fontinfo_text[4].size = 24;			
			this.fontinfo_text[3].size = 20;			
			this.fontinfo_text[5].size = 24;
		}
		else if (Global.LocalPath == "zh_TW/" || Global.LocalPath == "zh_CN/")
		{
			this.fontinfo_text[0].size = 24;			
			this.fontinfo_text[1].size = 24;			
			this.fontinfo_text[2].size = 28;			
			this.fontinfo_text[4].size = 28;			
			this.fontinfo_text[3].size = 20;			
			this.fontinfo_text[5].size = 24;
		}
		else if (Global.LocalPath == "Ja/")
		{
			this.fontinfo_text[0].size = 24;			
			this.fontinfo_text[1].size = 24;			
			this.fontinfo_text[2].size = 24;			
			this.fontinfo_text[4].size = 24;			
			this.fontinfo_text[3].size = 20;			
			this.fontinfo_text[5].size = 24;
		}
	}

}

/// <summary>
/// Lays out 47 text slots and no other elements. Slots 0 to 6 are single items described by the
/// anchor comments in Init, and slots 7 to 26 and 27 to 46 are two 20-slot blocks, each drawn as
/// two columns of ten rows.
/// </summary>
[Serializable]
public class DDLobbyScore : BaseDeviceDifference
{
	/// <summary>
	/// Empty; Init must be called to fill the layout.
	/// </summary>
	public DDLobbyScore ()
	{
	}

	/// <summary>
	/// Styles the two blocks and anchors the seven single slots, then MyDevice.Type picks one
	/// position helper and one size helper; device types not listed get anchors and bold fonts
	/// only.
	/// </summary>
	public virtual void Init() 
	{	
		// 47 = 7 single slots + 2 blocks of 20, and the loop below writes up to 27 + 19 = 46, the
		// last index.
		this.Init_Text(47);		
		this.Init_Other(0);	
		
		// Block 7–26 is centered like slots 1 and 2 and block 27–46 is right-aligned like slots 3
		// and 4, matching the shared x positions set in the position helpers.
		for (int i = 0; i < 20; ++i)
		{
			this.anchor_text[7 + i] = UnityEngine.TextAnchor.LowerCenter;
			this.anchor_text[27 + i] = UnityEngine.TextAnchor.LowerRight;
			
			this.fontinfo_text[7 + i].type = FONTTYPE.BOLD;
			this.fontinfo_text[27 + i].type = FONTTYPE.BOLD;
		}
		
		this.anchor_text[0] = UnityEngine.TextAnchor.LowerCenter;//此为“恭喜！您取得了以下成绩”的锚点
		this.anchor_text[1] = UnityEngine.TextAnchor.LowerCenter;//第一个基础分
		this.anchor_text[2] = UnityEngine.TextAnchor.LowerCenter;//第二个基础分的位置
		this.anchor_text[3] = UnityEngine.TextAnchor.LowerRight;//第三个基础分的位置
		this.anchor_text[4] = UnityEngine.TextAnchor.LowerRight;//第四个基础分的位置
		this.anchor_text[5] = UnityEngine.TextAnchor.MiddleCenter;//“本次游戏部分”的锚点
		this.anchor_text[6] = UnityEngine.TextAnchor.MiddleCenter;//“本次奖励部分”的锚点
		
		
		switch(MyDevice.Type)
		{
		case DEVICETYPE.iPhone:
		case DEVICETYPE.iPhone4:
		case DEVICETYPE.Android320x480:
			// iPhone4 shares the iPhone positions and differs only in the size table chosen.
			this.SetTextPos_iPhone();			
			if (MyDevice.Type == DEVICETYPE.iPhone4)
		   		this.SetTextSize_iPhone4();
			else
				this.SetTextSize_iPhone();
			break;
		case DEVICETYPE.iPhone5:
			// iPhone5 has its own positions but reuses the iPhone4 size table.
			this.SetTextPos_iPhone5();
			this.SetTextSize_iPhone4();
			break;
		case DEVICETYPE.iPad:
			this.SetTextPos_iPad();
			this.SetTextSize_iPad();
			break;
		case DEVICETYPE.Android480x800:
			this.SetTextPos_android800();
			this.SetTextSize_android800();
			break;
		}
	}
	
	/// <summary>
	/// Localized slots 0, 5 and 6 are set only for the four recognised LocalPath values and
	/// otherwise left as they were; zh_TW/ and zh_CN/ place them 3 to 4 pixels higher.
	/// </summary>
	void SetTextPos_iPhone()
	{
		//设置文字位置
		if (Global.LocalPath == "En/")
		{
			this.pos_text[0]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(480, 77));			
			this.pos_text[5]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(62, 153));			
			this.pos_text[6]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(62, 226));
		}
		else if (Global.LocalPath == "zh_TW/" || Global.LocalPath == "zh_CN/")
		{
			this.pos_text[0]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(480, 74));			
			this.pos_text[5]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(62, 149));			
			this.pos_text[6]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(62, 222));
		}
		else if (Global.LocalPath == "Ja/")
		{
			this.pos_text[0]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(480, 77));			
			this.pos_text[5]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(62, 153));			
			this.pos_text[6]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(62, 226));
		}
		
		// Each of these sits at the x of one grid column below: 186 and 546 for the centered
		// block, 437 and 797 for the right-aligned block.
		this.pos_text[1]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(186, 121));
		this.pos_text[2]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(546, 121));
		this.pos_text[3]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(437, 121));
		this.pos_text[4]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(797, 121));
		
		// i picks the column and j the row, so the index is 7 + i*10 + j, with x stepping 360 per
		// column and y stepping 37 per row. For i = 1 and j = 3, slot 20 lands at (546, 275) and
		// its right-aligned partner, slot 40, at (797, 275).
		for (int i = 0;i<2;++i)
		{
			for (int j = 0;j< 10;++j)
			{
				this.pos_text[7 + i * 10 + j]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(186 + i * 360, 164 + j * 37));
				this.pos_text[27 + i * 10 + j]  = iPhoneConver.CGM2TextPos(new UnityEngine.Vector2(437 + i * 360, 164 + j * 37));
			}
		}
	}

	/// <summary>
	/// Same grid as SetTextPos_iPhone shifted right by 88 with y unchanged and no CGM2TextPos;
	/// slots 5 and 6 shift right by 78 instead.
	/// </summary>
	void SetTextPos_iPhone5()
	{
		if (Global.LocalPath == "En/")
		{
			this.pos_text[0]  = new UnityEngine.Vector2(480 + 88, 77);			
			this.pos_text[5]  = new UnityEngine.Vector2(62 + 78, 153);			
			this.pos_text[6]  = new UnityEngine.Vector2(62 + 78, 226);		
		}
		else if (Global.LocalPath == "zh_TW/" || Global.LocalPath == "zh_CN/")
		{
			this.pos_text[0]  = new UnityEngine.Vector2(480 + 88, 74);			
			this.pos_text[5]  = new UnityEngine.Vector2(62 + 78, 149);			
			this.pos_text[6]  = new UnityEngine.Vector2(62 + 78, 222);	
		}
		else if (Global.LocalPath == "Ja/")
		{
			this.pos_text[0]  = new UnityEngine.Vector2(480 + 88, 77);			
			this.pos_text[5]  = new UnityEngine.Vector2(62 + 78, 153);			
			this.pos_text[6]  = new UnityEngine.Vector2(62 + 78, 226);	
		}
		
		this.pos_text[1]  = new UnityEngine.Vector2(186 + 88, 121);
		this.pos_text[2]  = new UnityEngine.Vector2(546 + 88, 121);
		this.pos_text[3]  = new UnityEngine.Vector2(437 + 88, 121);
		this.pos_text[4]  = new UnityEngine.Vector2(797 + 88, 121);
		
		for (int i = 0;i<2;++i)
		{
			for (int j = 0;j< 10;++j)
			{
				this.pos_text[7 + i * 10 + j]  = new UnityEngine.Vector2(186 + i * 360 + 88, 164 + j * 37);
				this.pos_text[27 + i * 10 + j]  = new UnityEngine.Vector2(437 + i * 360 + 88, 164 + j * 37);
			}
		}
	}
	
	/// <summary>
	/// The centered column shifts right by 31 and the right-aligned one by 30, and rows start at y
	/// 230 instead of 164 with the same 37 step.
	/// </summary>
	void SetTextPos_iPad()
	{
		if (Global.LocalPath == "En/")
		{
			this.pos_text[0]  = new UnityEngine.Vector2(495 + 17, 143);			
			this.pos_text[5]  = new UnityEngine.Vector2(62 + 31, 220);			
			// 1024 - 732 evaluates to 292, while the zh_TW/ and zh_CN/ branch uses 288.
			this.pos_text[6]  = new UnityEngine.Vector2(62 + 31, 1024-732);		
		}
		else if (Global.LocalPath == "zh_TW/" || Global.LocalPath == "zh_CN/")
		{
			this.pos_text[0]  = new UnityEngine.Vector2(495 + 17, 140);			
			this.pos_text[5]  = new UnityEngine.Vector2(62 + 31, 216);			
			this.pos_text[6]  = new UnityEngine.Vector2(62 + 31, 288);	
		}
		else if (Global.LocalPath == "Ja/")
		{
			this.pos_text[0]  = new UnityEngine.Vector2(495 + 17, 143);			
			this.pos_text[5]  = new UnityEngine.Vector2(62 + 31, 220);			
			this.pos_text[6]  = new UnityEngine.Vector2(62 + 31, 1024-732);	
		}
		
		this.pos_text[1]  = new UnityEngine.Vector2(186 + 31, 191);
		this.pos_text[2]  = new UnityEngine.Vector2(546 + 31, 191);
		this.pos_text[3]  = new UnityEngine.Vector2(437 + 30, 191);
		this.pos_text[4]  = new UnityEngine.Vector2(797 + 30, 191);
		
		for (int i = 0;i<2;++i)
		{
			for (int j = 0;j< 10;++j)
			{
				this.pos_text[7 + i * 10 + j]  = new UnityEngine.Vector2(186 + i * 360 + 31, 230 + j * 37);
				this.pos_text[27 + i * 10 + j]  = new UnityEngine.Vector2(437 + i * 360 + 30, 230 + j * 37);
			}
		}
	}

	/// <summary>
	/// A tighter grid with columns 270 apart and rows 27 apart starting at y 123; for example, slot
	/// 16 (i = 0, j = 9) lands at (165, 366).
	/// </summary>
	void SetTextPos_android800()
	{
		//设置文字位置
		if (Global.LocalPath == "En/")
		{
			this.pos_text[0]  = new UnityEngine.Vector2(400, 62);			
			this.pos_text[5]  = new UnityEngine.Vector2(68, 122);			
			this.pos_text[6]  = new UnityEngine.Vector2(68, 194);
		}
		else if (Global.LocalPath == "zh_TW/" || Global.LocalPath == "zh_CN/")
		{
			this.pos_text[0]  = new UnityEngine.Vector2(400, 58);			
			this.pos_text[5]  = new UnityEngine.Vector2(68, 119);			
			this.pos_text[6]  = new UnityEngine.Vector2(68, 191);
		}
		else if (Global.LocalPath == "Ja/")
		{
			this.pos_text[0]  = new UnityEngine.Vector2(400, 62);			
			this.pos_text[5]  = new UnityEngine.Vector2(68, 122);			
			this.pos_text[6]  = new UnityEngine.Vector2(68, 194);
		}
		
		this.pos_text[1]  = new UnityEngine.Vector2(165, 93);
		this.pos_text[2]  = new UnityEngine.Vector2(435, 93);
		this.pos_text[3]  = new UnityEngine.Vector2(370, 93);
		this.pos_text[4]  = new UnityEngine.Vector2(640, 93);
		
		for (int i = 0;i<2;++i)
		{
			for (int j = 0;j< 10;++j)
			{
				this.pos_text[7 + i * 10 + j]  = new UnityEngine.Vector2(165 + i * 270, 123 + j * 27);
				this.pos_text[27 + i * 10 + j]  = new UnityEngine.Vector2(370 + i * 270, 123 + j * 27);
			}
		}
	}
	
	/// <summary>
	/// Sizes here do not depend on LocalPath, and every block slot, at 16, is larger than every
	/// single slot.
	/// </summary>
	void SetTextSize_iPhone()
	{		
		//设置文字大小
		{
			this.fontinfo_text[0].size = 14;
			this.fontinfo_text[1].size = 12;
			this.fontinfo_text[2].size = 12;
			this.fontinfo_text[3].size = 12;
			this.fontinfo_text[4].size = 12;
			this.fontinfo_text[5].size = 12;			
			this.fontinfo_text[6].size = 12;
			
			for (int i = 0;i<20;++i)
			{
				this.fontinfo_text[7 + i].size = 16;
				this.fontinfo_text[27 + i].size = 16;
			}
		}
	}

	/// <summary>
	/// Used by both iPhone4 and iPhone5; slot 0 is 30 while the other single slots are 20.
	/// </summary>
	void SetTextSize_iPhone4()
	{
		{
			this.fontinfo_text[0].size = 30;
			this.fontinfo_text[1].size = 20;
			this.fontinfo_text[2].size = 20;
			this.fontinfo_text[3].size = 20;
			this.fontinfo_text[4].size = 20;
			this.fontinfo_text[5].size = 20;			
			this.fontinfo_text[6].size = 20;
			
			for (int i = 0;i<20;++i)
			{
				this.fontinfo_text[7 + i].size = 24;
				this.fontinfo_text[27 + i].size = 24;
			}
		}
	}
	
	/// <summary>
	/// Slots 5 and 6 are 28 here, larger than slots 1 to 4.
	/// </summary>
	void SetTextSize_iPad()
	{
		{
			this.fontinfo_text[0].size = 32;
			this.fontinfo_text[1].size = 20;
			this.fontinfo_text[2].size = 20;
			this.fontinfo_text[3].size = 20;
			this.fontinfo_text[4].size = 20;
			this.fontinfo_text[5].size = 28;
			this.fontinfo_text[6].size = 28;
			for (int i = 0;i<20;++i)
			{
				this.fontinfo_text[7 + i].size = 24;
				this.fontinfo_text[27 + i].size = 24;
			}
		}		
	}

	/// <summary>
	/// Slots 1 to 4 are not uniform here: slot 1 is 14 and slots 2 to 4 are 16.
	/// </summary>
	void SetTextSize_android800()
	{
		{
			this.fontinfo_text[0].size = 28;
			this.fontinfo_text[1].size = 14;
			this.fontinfo_text[2].size = 16;
			this.fontinfo_text[3].size = 16;
			this.fontinfo_text[4].size = 16;
			this.fontinfo_text[5].size = 20;
			this.fontinfo_text[6].size = 20;
			for (int i = 0;i<20;++i)
			{
				this.fontinfo_text[7 + i].size = 24;
				this.fontinfo_text[27 + i].size = 24;
			}
		}		
	}
}
