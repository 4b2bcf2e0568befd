/*
 * Lays out a lobby screen's thirteen text labels and three extra positions for the device the game
 * runs on. Init sizes the slot arrays through the base class and sets the bold styles, colors and
 * anchors every device shares. It then switches on MyDevice.Type to fill pos_text and pos_other,
 * and calls one of four size methods. Each size method first sizes the six-label row in slots 7 to
 * 12. It then sizes slots 0 to 6 by the language folder string read from Global.LocalPath.
 */
using System;
using UnityEngine;

[Serializable]
public class DDLobbyWeapon : BaseDeviceDifference
{
	/// <summary>
	/// Init_Text and Init_Other must run first, because every later line writes into the arrays
	/// they size. Indices up to 12 and 2 rely on the counts 13 and 3.
	/// </summary>
	public virtual void Init()
	{
        Init_Text(13);
        Init_Other(3);

        fontinfo_text[0].type = FONTTYPE.BOLD;
        fontinfo_text[1].type = FONTTYPE.BOLD;
		
        // Slots 7 to 12 form one horizontal row of six labels. Each is bold and anchored at its
        // lower center, so its x marks the label's middle.
        for (int nIdx = 7; nIdx <= 12; nIdx++)
        {
			fontinfo_text[nIdx].type = FONTTYPE.BOLD;
			anchor_text[nIdx] = TextAnchor.LowerCenter;
        }
		
		fontinfo_text[0].color = new Color(0.68f,0.06f,0);
		fontinfo_text[1].color = new Color(0.93f,0.89f,0.16f);
		fontinfo_text[2].color = new Color(1,1,1);
		fontinfo_text[3].color = new Color(0.93f,0.89f,0.16f);
		fontinfo_text[4].color = new Color(0.85f,0.91f,0.91f);
		fontinfo_text[5].color = new Color(0.16f,0.66f,0.81f);
		// Anchoring the price at its upper right makes its x the right edge, so prices of
		// different lengths line up on that edge.
		anchor_text[3] = TextAnchor.UpperRight;

		anchor_text[6] = TextAnchor.LowerCenter;
		
		// Device types not named below get no positions or sizes from this method, only the shared
		// styles above.
		switch(MyDevice.Type)
		{
            // These three device types share one set of coordinates. The iPhone4 check further
            // down chooses only the size table and pos_other[0].
            case DEVICETYPE.iPhone:
            case DEVICETYPE.iPhone4:
            case DEVICETYPE.Android320x480:
			pos_text[0] = iPhoneConver.CGM2TextPos(new Vector2(534,18)); 	//kill
			pos_text[1] = iPhoneConver.CGM2TextPos(new Vector2(743,18));	//coin
			pos_text[2] = iPhoneConver.CGM2TextPos(new Vector2(50,331));	//itemname
			pos_text[3] = iPhoneConver.CGM2TextPos(new Vector2(823,331));	//price
			pos_text[4] = iPhoneConver.CGM2TextPos(new Vector2(50,418));	//win
			pos_text[5] = iPhoneConver.CGM2TextPos(new Vector2(50,376));	//own
			pos_text[6] = iPhoneConver.CGM2TextPos(new Vector2(107,302));	//word
	
			// Row labels step 83 units apart before conversion, so slot 9 gets x = 370 + 83 * 2 =
			// 536 at y = 261.
			for (int nIdx = 7; nIdx <= 12; nIdx++)
				pos_text[nIdx] = iPhoneConver.CGM2TextPos(new Vector2((370 + (83 * (nIdx - 7))),261));
			
			pos_other[1] = new Vector2(59,178);
			pos_other[2] = new Vector2(160,178);
			
			if(MyDevice.Type == DEVICETYPE.iPhone4)
			{
				SetTextSize_iPhone4();
				pos_other[0] = new Vector2(774,142);
			}
			else
			{
				SetTextSize_iPhone();
				pos_other[0] = new Vector2(387,71);
			}
			break;
            
			// Slots 0 to 6 are stored here without CGM2TextPos, while the row in slots 7 to 12
			// still goes through it. This device reuses the iPhone4 size table.
			case DEVICETYPE.iPhone5:
			pos_other[1] = new Vector2(59,178);
			pos_other[2] = new Vector2(160,178);
			pos_other[0] = new Vector2(955,142);

			pos_text[0] = new Vector2(710,18); 	//kill
			pos_text[1] = new Vector2(917,18);	//coin
			pos_text[2] = new Vector2(84,331);	//itemname
			pos_text[3] = new Vector2(1006,331);	//price
			pos_text[4] = new Vector2(84,418);	//win
			pos_text[5] = new Vector2(84,376);	//own
			pos_text[6] = new Vector2(109,302);	//word
			
			for (int nIdx = 7; nIdx <= 12; nIdx++)
				pos_text[nIdx] = iPhoneConver.CGM2TextPos(new Vector2((481 + (90 * (nIdx - 7))),261));
				
			SetTextSize_iPhone4();
			break;
			
			// iPad coordinates are stored directly, so slot 12 lands at x = 400 + 102 * 5 = 910, y
			// = 308.
			case DEVICETYPE.iPad:
			pos_other[0] = new Vector2(774,142);
			pos_other[1] = new Vector2(99,221);
			pos_other[2] = new Vector2(200,221);
			
			pos_text[0] = new Vector2(540,28); 	//kill
			pos_text[1] = new Vector2(748,28);		
			pos_text[2] = new Vector2(84,431);	//itemname
			pos_text[3] = new Vector2(856,431);	//price
			pos_text[4] = new Vector2(84,509);	//win
			pos_text[5] = new Vector2(84,470);	//own
			pos_text[6] = new Vector2(142,345);	//word

			for (int nIdx = 7; nIdx <= 12; nIdx++)
				pos_text[nIdx] = new Vector2((400 + (102 * (nIdx - 7))),308);

			SetTextSize_iPad();
			break;	
			
			// This device type also uses direct coordinates. Its row steps 64 units, putting slot
			// 7 at x 348 and slot 12 at x 668.
			case DEVICETYPE.Android480x800:
			pos_other[0] = new Vector2(720,114);
			pos_other[1] = new Vector2(97,133);
			pos_other[2] = new Vector2(168,133);
			
			pos_text[0] = new Vector2(455,14); 	//kill
			pos_text[1] = new Vector2(621,14);		
			pos_text[2] = new Vector2(40,242);	//itemname
			pos_text[3] = new Vector2(706,242);	//price
			pos_text[4] = new Vector2(40,305);	//win
			pos_text[5] = new Vector2(40,275);	//own
			pos_text[6] = new Vector2(130,230);	//word

			for (int nIdx = 7; nIdx <= 12; nIdx++)
				pos_text[nIdx] = new Vector2((348 + (64 * (nIdx - 7))),199);
			
			SetTextSize_android800();
			break;
		}
	}
	
	/// <summary>
	/// The row size is written before the language check, so it applies for every language. Slots 0
	/// to 6 keep their earlier sizes when the path matches none of the compared strings.
	/// </summary>
	private void SetTextSize_iPhone()
	{
        for (int nIdx = 7; nIdx <= 12; nIdx++)
                fontinfo_text[nIdx].size = 12;
                
		string strLocalFull = Global.LocalPath;
		if(strLocalFull == "En/")
		{
			fontinfo_text[0].size = 14;//kill gold
			fontinfo_text[1].size = 14;
			fontinfo_text[2].size = 16;//name
			fontinfo_text[3].size = 16;//price
			fontinfo_text[5].size = 16;
			fontinfo_text[4].size = 14;//caption
			fontinfo_text[6].size = 12;
		}else if(strLocalFull == "zh_TW/" || strLocalFull == "zh_CN/")
		{
			fontinfo_text[0].size = 14;//kill gold
			fontinfo_text[1].size = 14;
			fontinfo_text[2].size = 20;//name
			fontinfo_text[3].size = 16;//price
			fontinfo_text[5].size = 18;
			fontinfo_text[4].size = 18;
			fontinfo_text[6].size = 14;
		}else if(strLocalFull == "Ja/")
		{
			fontinfo_text[0].size = 14;//kill gold
			fontinfo_text[1].size = 14;
			fontinfo_text[2].size = 16;//name
			fontinfo_text[3].size = 16;//price
			fontinfo_text[5].size = 16;
			fontinfo_text[4].size = 14;//caption
			fontinfo_text[6].size = 14;
		}	
	}
	
	/// <summary>
	/// Follows the same pattern as SetTextSize_iPhone with larger sizes, and serves both the
	/// iPhone4 and iPhone5 branches of Init.
	/// </summary>
	private void SetTextSize_iPhone4()
	{
        for (int nIdx = 7; nIdx <= 12; nIdx++)
            fontinfo_text[nIdx].size = 24;
        
		string strLocalFull = Global.LocalPath;
		if(strLocalFull == "En/")
		{
			fontinfo_text[0].size = 32;
			fontinfo_text[1].size = 32;
			fontinfo_text[2].size = 28;
			fontinfo_text[3].size = 28;
			fontinfo_text[5].size = 24;
			fontinfo_text[4].size = 28;
			fontinfo_text[6].size = 24;
		}else if(strLocalFull == "zh_TW/" || strLocalFull == "zh_CN/")
		{
			fontinfo_text[0].size = 32;
			fontinfo_text[1].size = 32;
			fontinfo_text[2].size = 32;
			fontinfo_text[3].size = 30;
			fontinfo_text[5].size = 30;
			fontinfo_text[4].size = 30;
			fontinfo_text[6].size = 24;
		}else if(strLocalFull == "Ja/")
		{
			fontinfo_text[0].size = 32;
			fontinfo_text[1].size = 32;
			fontinfo_text[2].size = 28;
			fontinfo_text[3].size = 28;
			fontinfo_text[5].size = 24;
			fontinfo_text[4].size = 28;
			fontinfo_text[6].size = 24;
		}	
	}
	
	/// <summary>
	/// The English and Japanese tables are identical here, while the Chinese paths enlarge slots 4
	/// and 5 to 32.
	/// </summary>
	private void SetTextSize_iPad()
	{
        for (int nIdx = 7; nIdx <= 12; nIdx++)
                fontinfo_text[nIdx].size = 24;
        
		string strLocalFull = Global.LocalPath;
		if(strLocalFull == "En/")
		{
			fontinfo_text[0].size = 24;
			fontinfo_text[1].size = 24;
			fontinfo_text[2].size = 32;
			fontinfo_text[3].size = 28;
			fontinfo_text[5].size = 28;
			fontinfo_text[4].size = 28;
			fontinfo_text[6].size = 24;
		}else if(strLocalFull == "zh_TW/" || strLocalFull == "zh_CN/")
		{
			fontinfo_text[0].size = 24;
			fontinfo_text[1].size = 24;
			fontinfo_text[2].size = 32;
			fontinfo_text[3].size = 28;
			fontinfo_text[5].size = 32;
			fontinfo_text[4].size = 32;
			fontinfo_text[6].size = 24;
		}else if(strLocalFull == "Ja/")
		{
			fontinfo_text[0].size = 24;
			fontinfo_text[1].size = 24;
			fontinfo_text[2].size = 32;
			fontinfo_text[3].size = 28;
			fontinfo_text[5].size = 28;
			fontinfo_text[4].size = 28;
			fontinfo_text[6].size = 24;
		}	
	}
	
	/// <summary>
	/// Only the Chinese paths differ here, raising slots 2 and 3 to 28.
	/// </summary>
	private void SetTextSize_android800()
	{
        for (int nIdx = 7; nIdx <= 12; nIdx++)
                fontinfo_text[nIdx].size = 16;
        
		string strLocalFull = Global.LocalPath;
		if(strLocalFull == "En/")
		{
			fontinfo_text[0].size = 24;
			fontinfo_text[1].size = 24;
			fontinfo_text[2].size = 24;
			fontinfo_text[3].size = 24;
			fontinfo_text[5].size = 24;
			fontinfo_text[4].size = 24;
			fontinfo_text[6].size = 20;
		}else if(strLocalFull == "zh_TW/" || strLocalFull == "zh_CN/")
		{
			fontinfo_text[0].size = 24;
			fontinfo_text[1].size = 24;
			fontinfo_text[2].size = 28;
			fontinfo_text[3].size = 28;
			fontinfo_text[5].size = 24;
			fontinfo_text[4].size = 24;
			fontinfo_text[6].size = 20;
		}else if(strLocalFull == "Ja/")
		{
			fontinfo_text[0].size = 24;
			fontinfo_text[1].size = 24;
			fontinfo_text[2].size = 24;
			fontinfo_text[3].size = 24;
			fontinfo_text[5].size = 24;
			fontinfo_text[4].size = 24;
			fontinfo_text[6].size = 20;
		}	
	}
}
