/*
 * Sets up the per-device layout of the lobby screen by filling base-class arrays for 17 text items
 * and 4 other items. Init first applies font type, color and anchor, which are the same on every
 * device. It then branches on MyDevice.Type to choose a set of positions and one of four private
 * size setters. Each size setter gives items 7–16 one shared size and sets items 0–6 by the exact
 * value of Global.LocalPath. A device type with no case, or a locale string with no branch, leaves
 * the affected entries at whatever the base class already holds.
 */
using UnityEngine;

[System.Serializable]
public class DDLobbyUp : BaseDeviceDifference
{
    public virtual void  Init (){
		    // The counts, 17 and 4, are one past the highest indices this class writes: 16 in the
		    // text arrays and 3 in pos_other.
		    base.Init_Text(17);
		    base.Init_Other(4);
		
		    // Items 0 and 4 share the same dark red. Item 6 gets no type or color here, so it
		    // keeps the base value.
		    fontinfo_text[0].type = FONTTYPE.BOLD;
		    fontinfo_text[1].type = FONTTYPE.BOLD;
		    fontinfo_text[0].color = new Color(0.680f,0.06f,0.0f);
		    fontinfo_text[1].color = new Color(0.93f,0.89f,0.16f);
		    fontinfo_text[2].color = new Color(1.0f,1.0f,1.0f); 
		    fontinfo_text[4].color = new Color(0.680f,0.06f,0.0f);
		     fontinfo_text[5].color = new Color(0.85f,0.91f,0.91f); 
		    fontinfo_text[3].color = new Color(0.16f,0.66f,0.81f); 
		
		    fontinfo_text[7].type = FONTTYPE.BOLD;
		    fontinfo_text[7].color = new Color(0.87f,0.70f,0.0f); 
		    // Item 7 and the nine items 8–16 all end up bold in the same gold, so the nine items
		    // laid out as a grid below match item 7.
		    for(int i = 8;i<=16;i++)
		    {
				    fontinfo_text[i].color = new Color(0.87f,0.70f,0.0f); 
				    fontinfo_text[i].type = FONTTYPE.BOLD;
		    }
		    // Only items 4, 6 and 7 get an anchor here; every other item keeps the base value.
		    anchor_text[4] = TextAnchor.UpperRight;
		    anchor_text[6] = TextAnchor.LowerCenter;
		    anchor_text[7] = TextAnchor.LowerLeft;


			
		    switch(MyDevice.Type)
		    {
			    // The empty iPhone case falls through to the iPhone4 label. So iPhone, iPhone4 and
			    // Android320x480 share one block and are told apart only by the type check further
			    // down.
			    case DEVICETYPE.iPhone :
				
			    case DEVICETYPE.iPhone4 :
			    case DEVICETYPE.Android320x480 :
				    {
					    // Only this block passes its text coordinates through
					    // iPhoneConver.CGM2TextPos. The other branches store raw Vector2 values,
					    // so numbers in the two kinds of branch are not directly comparable.
					    pos_text[0] = iPhoneConver.CGM2TextPos(new Vector2(534.0f,18.0f));
					    pos_text[1] = iPhoneConver.CGM2TextPos(new Vector2(748.0f,18.0f));
					
					    pos_text[2] = iPhoneConver.CGM2TextPos(new Vector2(50.0f,331));
					    pos_text[4] = iPhoneConver.CGM2TextPos(new Vector2(823.0f,331));
					    pos_text[5] = iPhoneConver.CGM2TextPos(new Vector2(50.0f,418));
					    pos_text[3] = iPhoneConver.CGM2TextPos(new Vector2(50.0f,376.0f));
					    
					    pos_text[6] = iPhoneConver.CGM2TextPos(new Vector2(156.0f,261.0f));
					    pos_text[7] = iPhoneConver.CGM2TextPos(new Vector2(150.0f,300f));
					    
					    // Items 8–12 form a row of five at y=156 and items 13–16 a row of four at
					    // y=285, stepping 130 in x. For example, item 10 sits at 403+2·130=663 and
					    // item 15 at 663 in the lower row.
					    pos_text[8] = iPhoneConver.CGM2TextPos(new Vector2(403.0f,156.0f));
					    pos_text[9] = iPhoneConver.CGM2TextPos(new Vector2(533.0f,156.0f));
					    pos_text[10] = iPhoneConver.CGM2TextPos(new Vector2(663.0f,156.0f));
					    pos_text[11] = iPhoneConver.CGM2TextPos(new Vector2(793.0f,156.0f));
					    pos_text[12] = iPhoneConver.CGM2TextPos(new Vector2(923.0f,156.0f));
					    pos_text[13] = iPhoneConver.CGM2TextPos(new Vector2(403.0f,285));
					    pos_text[14] = iPhoneConver.CGM2TextPos(new Vector2(533.0f,285));
					    pos_text[15] = iPhoneConver.CGM2TextPos(new Vector2(663.0f,285));
					    pos_text[16] = iPhoneConver.CGM2TextPos(new Vector2(793.0f,285));
					    // pos_other entries are stored as given, without the conversion applied to
					    // pos_text in this block.
					    pos_other[1] = new Vector2 (480.0f,320.0f);
					    pos_other[2] = new Vector2 (0.0f,-195.10f);
					
					    pos_other[3] = new Vector2(0.038f,0.25f);
					
					    // pos_other[0] for iPhone4, (774,142), is exactly twice the (387,71) used
					    // for the other two types. This mirrors the size tables:
					    // SetTextSize_iPhone4 gives items 7–16 a size of 24, against 12 in
					    // SetTextSize_iPhone.
					    if(MyDevice.Type == DEVICETYPE.iPhone4)
					    {
							    SetTextSize_iPhone4();
							    pos_other[0] = new Vector2 (774.0f,142.0f);
					    }
					    else
					    {
							    SetTextSize_iPhone();
							    pos_other[0] = new Vector2 (387.0f,71.0f);
					    }
				    }
				    break;
			    // iPhone5 reuses the iPhone4 font sizes but has its own raw positions. Its grid
			    // keeps the 130 step in x, starting at 576, and the same rows at 156 and 285.
			    case DEVICETYPE.iPhone5:
			    {
				    pos_other[0] = new Vector2 (955.0f,142.0f);
				    pos_text[0] = new Vector2(710.0f,18.0f);
				    pos_text[1] = new Vector2(917.0f,18.0f);
				
				    pos_text[2] = new Vector2(84.0f,331);
				    pos_text[4] = new Vector2(1006.0f,331);
				    pos_text[5] = new Vector2(84,418);
				    pos_text[3] = new Vector2(84.0f,376.0f);
				    
				    pos_text[6] = new Vector2(254.0f,261.0f);
				    pos_text[7] = new Vector2(247f,300f);
				    
				    pos_text[8] = new Vector2(576,156.0f);
				    pos_text[9] = new Vector2(706,156.0f);
				    pos_text[10] = new Vector2(836,156.0f);
				    pos_text[11] = new Vector2(966,156.0f);
				    pos_text[12] = new Vector2(1096,156.0f);
				    pos_text[13] = new Vector2(576,285);
				    pos_text[14] = new Vector2(706,285);
				    pos_text[15] = new Vector2(836,285);
				    pos_text[16] = new Vector2(966,285);
				    pos_other[1] = new Vector2 (568.0f,320.0f);
				    pos_other[2] = new Vector2 (-3.58f,-208.34f);
				
				    pos_other[3] = new Vector2(0.059f,0.325f);
				
			
				    SetTextSize_iPhone4();
			    }
			    break;
			    // The iPad grid also steps 130 in x, with a row gap of 129 (199 to 328), matching
			    // the iPhone layouts.
			    case DEVICETYPE.iPad:
			    {
				    pos_other[0] = new Vector2 (774.0f,142.0f);
				    pos_text[0] = new Vector2(540.0f,28.0f);
				    pos_text[1] = new Vector2(748.0f,28.0f);
				
				    pos_text[2] = new Vector2(84.0f,431);
				    pos_text[4] = new Vector2(874.0f,431);
				    pos_text[5] = new Vector2(84,509);
				    pos_text[3] = new Vector2(84.0f,470.0f);
				    
				    pos_text[6] = new Vector2(187.0f,310);
				    pos_text[7] = new Vector2(180f,348f);
				    
				    pos_text[8] = new Vector2(460.0f,199.0f);
				    pos_text[9] = new Vector2(590.0f,199.0f);
				    pos_text[10] = new Vector2(720.0f,199.0f);
				    pos_text[11] = new Vector2(850.0f,199.0f);
				    pos_text[12] = new Vector2(980.0f,199.0f);
				    pos_text[13] = new Vector2(460.0f,328);
				    pos_text[14] = new Vector2(590.0f,328);
				    pos_text[15] = new Vector2(720.0f,328);
				    pos_text[16] = new Vector2(850.0f,328);
				    pos_other[1] = new Vector2 (512.0f,384.0f);
				    pos_other[2] = new Vector2 (-3.16f,-208.34f);
				
				
				    pos_other[3] = new Vector2(0.03f,0.3f);
				    SetTextSize_iPad();
			    }
			    break;
			    // Android480x800 uses a tighter grid: it steps 94 in x (378, 472, …, 754) with a
			    // row gap of 97 (116 to 213). Its pos_other[1] of (400,240) is half of the 800 by
			    // 480 in the type name.
			    case DEVICETYPE.Android480x800:
			    {
				    
				    // Calling the size setter before the position writes is harmless, because it
				    // touches only fontinfo_text sizes.
				    SetTextSize_android800();
				    pos_other[0] = new Vector2 (720.0f,114.0f);
				    pos_text[0] = new Vector2(455.0f,14.0f);
				    pos_text[1] = new Vector2(621.0f,14.0f);
				
				    pos_text[2] = new Vector2(40.0f,242.0f);
				    pos_text[4] = new Vector2(706.0f,242.0f);
				   
				    pos_text[3] = new Vector2(40.0f,275.0f);
				    pos_text[5] = new Vector2(40.0f,305.0f);
				    pos_text[6] = new Vector2(151f, 191.0f);
				    pos_text[7] = new Vector2(147f, 227.0f);
				    pos_text[8] = new Vector2(378.0f,116.0f);
				    pos_text[9] = new Vector2(472.0f,116.0f);
				    pos_text[10] = new Vector2(566.0f,116.0f);
				    pos_text[11] = new Vector2(660.0f,116.0f);
				    pos_text[12] = new Vector2(754.0f,116.0f);
				    pos_text[13] = new Vector2(378.0f,213.0f);
				    pos_text[14] = new Vector2(472.0f,213.0f);
				    pos_text[15] = new Vector2(566.0f,213.0f);
				    pos_text[16] = new Vector2(660.0f,213.0f);
				    pos_other[1] = new Vector2 (400.0f,240.0f);
				    pos_other[2] = new Vector2 (0.0f,-151.4f);
				
				    pos_other[3] = new Vector2(0.029f,0.315f);
			    }
				    break;
		    }
		
    }
    /// <summary>
    /// Sizes for iPhone and Android320x480. Items 7–16 are always set. Items 0–6 are set only when
    /// Global.LocalPath equals one of the compared strings exactly, trailing slash included. Any
    /// other value leaves them unchanged.
    /// </summary>
    private void  SetTextSize_iPhone (){
		    int i=8;for(;i<=16;i++)fontinfo_text[i].size = 12;
		    fontinfo_text[7].size = 12;
		    string path  = Global.LocalPath;
		    if(path == "En/")
		    {
				    fontinfo_text[0].size =  14;
				    fontinfo_text[1].size =  14;
				    fontinfo_text[2].size = 16;
				    fontinfo_text[4].size =  12;
				    fontinfo_text[3].size =  16;
				    fontinfo_text[5].size =  14;
				    fontinfo_text[6].size =  12;
		    }
		    else if((path == "zh_TW/")||(path == "zh_CN/"))
		    {
				    fontinfo_text[0].size =  14;
				    fontinfo_text[1].size =  14;
				    fontinfo_text[2].size = 20;
				    fontinfo_text[4].size =  16;
				    fontinfo_text[3].size =  18;
				    fontinfo_text[5].size =  18;
				    fontinfo_text[6].size =  12;
		    }
		    else if(path == "Ja/")
		    {
				    fontinfo_text[0].size =  14;
				    fontinfo_text[1].size =  14;
				    fontinfo_text[2].size = 16;
				    fontinfo_text[4].size =  12;
				    fontinfo_text[3].size =  16;
				    fontinfo_text[5].size =  14;
				    fontinfo_text[6].size =  8;
		    }
    }
    /// <summary>
    /// Used by both iPhone4 and iPhone5. It roughly doubles the iPhone table; items 7–16 go from 12
    /// to 24 and items 0 and 1 from 14 to 32.
    /// </summary>
    private void  SetTextSize_iPhone4 (){
		    int i=8;for(;i<=16;i++)fontinfo_text[i].size = 24;
		    fontinfo_text[7].size = 24;
		    string path  = Global.LocalPath;
		    if(path == "En/")
		    {
				    fontinfo_text[0].size =  32;
				    fontinfo_text[1].size =  32;
				    fontinfo_text[2].size = 28;
				    fontinfo_text[4].size =  28;
				    fontinfo_text[3].size =  24;
				    fontinfo_text[5].size =  28;
				    fontinfo_text[6].size =  20;
		    }
		    else if((path == "zh_TW/")||(path == "zh_CN/"))
		    {
				    fontinfo_text[0].size =  32;
				    fontinfo_text[1].size =  32;
				    fontinfo_text[2].size = 32;
				    fontinfo_text[4].size =  30;
				    fontinfo_text[3].size =  30;
				    fontinfo_text[5].size =  30;
				    fontinfo_text[6].size =  24;
		    }
		    else if(path == "Ja/")
		    {
				    fontinfo_text[0].size =  32;
				    fontinfo_text[1].size =  32;
				    fontinfo_text[2].size = 28;
				    fontinfo_text[4].size =  28;
				    fontinfo_text[3].size =  24;
				    fontinfo_text[5].size =  28;
				    fontinfo_text[6].size =  14;
		    }
    }
    /// <summary>
    /// For iPad, items 7–16 get a size of 22, between the iPhone table (12) and the iPhone4 table
    /// (24).
    /// </summary>
    private void  SetTextSize_iPad (){
		    int i=8;for(;i<=16;i++)fontinfo_text[i].size = 22;
		    fontinfo_text[7].size = 22;
		    string path  = Global.LocalPath;
		    if(path == "En/")
		    {
				    fontinfo_text[0].size =  24;
				    fontinfo_text[1].size =  24;
				    fontinfo_text[2].size = 32;
				    fontinfo_text[4].size =  24;
				    fontinfo_text[3].size =  28;
				    fontinfo_text[5].size =  28;
				    fontinfo_text[6].size =  20;
		    }
		    else if((path == "zh_TW/")||(path == "zh_CN/"))
		    {
				    fontinfo_text[0].size =  24;
				    fontinfo_text[1].size =  24;
				    fontinfo_text[2].size = 32;
				    fontinfo_text[4].size =  28;
				    fontinfo_text[3].size =  32;
				    fontinfo_text[5].size =  32;
				    fontinfo_text[6].size =  24;
		    }
		    else if(path == "Ja/")
		    {
				    fontinfo_text[0].size =  24;
				    fontinfo_text[1].size =  24;
				    fontinfo_text[2].size = 32;
				    fontinfo_text[4].size =  24;
				    fontinfo_text[3].size =  28;
				    fontinfo_text[5].size =  28;
				    fontinfo_text[6].size =  14;
		    }
    }
    /// <summary>
    /// For Android480x800, items 7–16 get a size of 16. English sets every item from 0 to 5 to 24,
    /// and Japanese changes only item 6, from 14 to 10.
    /// </summary>
    private void  SetTextSize_android800 (){
		    int i=8;for(;i<=16;i++)fontinfo_text[i].size = 16;
		    fontinfo_text[7].size = 16;
		    string path  = Global.LocalPath;
		    if(path == "En/")
		    {
				    fontinfo_text[0].size =  24;
				    fontinfo_text[1].size =  24;
				    fontinfo_text[2].size = 24;
				    fontinfo_text[4].size =  24;
				    fontinfo_text[3].size =  24;
				    fontinfo_text[5].size =  24;
				    fontinfo_text[6].size =  14;
		    }
		    else if((path == "zh_TW/")||(path == "zh_CN/"))
		    {
				    fontinfo_text[0].size =  24;
				    fontinfo_text[1].size =  24;
				    fontinfo_text[2].size = 28;
				    fontinfo_text[4].size =  28;
				    fontinfo_text[3].size =  24;
				    fontinfo_text[5].size =  24;
				    fontinfo_text[6].size =  16;
		    }
		    else if(path == "Ja/")
		    {
				    fontinfo_text[0].size =  24;
				    fontinfo_text[1].size =  24;
				    fontinfo_text[2].size = 24;
				    fontinfo_text[4].size =  24;
				    fontinfo_text[3].size =  24;
				    fontinfo_text[5].size =  24;
				    fontinfo_text[6].size =  10;
		    }
    }
}
