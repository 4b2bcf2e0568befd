/*
 * Decides when to offer the rating prompt and handles its three answers through static state that
 * GameSaveLoad.SaveRate saves.
 */
using System;
using UnityEngine;

public class ManagerRate : MonoBehaviour
{
    public static int rate_count;   //게임 플레이 횟수
    public static int rate;  //1 완료 , 0 미완료
    public static DateTime RateUnLockDay;
    
    /// <summary>
    /// Offers the prompt only when rating is not done, after more than 7 plays (so from the 8th),
    /// and not in the lite build.
    /// </summary>
    public static bool CanRate()
    {
        if ( rate == 1 )  return false ;
        if ( rate_count <= 7 ) return false ;
        if ( Global.bLite ) return false ;
      
        return true ;
    }
	
	public static void Rate()
	{
		// The three buttons map to indices 0, 1 and 2 in onRate.
		MyPopPanel.CreatePanel( "", MyTips.GetTip(16), new string[] { MyTips.GetTip(17), MyTips.GetTip(18), MyTips.GetTip(19) }, onRate );
	}

	public static void onRate ( int index )
	{
		// Index 0 opens the store page for the device type, grants 1000 gold and marks rating
		// done. Index 1 changes nothing, so the prompt can return. Index 2 marks rating done
		// without gold.
		if ( index == 0 )
		{	
			string urlStr = null ;
			switch ( MyDevice.Type )
			{
				case DEVICETYPE.iPhone:
				case DEVICETYPE.iPhone4:
				case DEVICETYPE.iPhone5:
					urlStr = "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_IPHONE_APP_ID";
					SAVEDATA.data.Show_me_gold(1000);
					GameSaveLoad.SaveGold();
					break;
				case DEVICETYPE.iPad:
					urlStr = "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_IPAD_APP_ID";
					SAVEDATA.data.Show_me_gold(1000);
					GameSaveLoad.SaveGold();
				break;
				case DEVICETYPE.Android480x800:
					urlStr = "market://details?id=YOUR_ANDROID_PACKAGE_ID";
					SAVEDATA.data.Show_me_gold(1000);
					GameSaveLoad.SaveGold();
				break;
			}
			
			rate = 1;
			GameSaveLoad.SaveRate();
            		
			Application.OpenURL(urlStr);
		}
		else if ( index == 1 )
		{			
		    return ;
		} 
		else if ( index == 2 )
		{
		    rate = 1;
			GameSaveLoad.SaveRate();
		}
	}
}
