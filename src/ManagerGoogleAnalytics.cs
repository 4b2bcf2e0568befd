/*
 * Turns game events into GoogleAnalytics.TrackEvent calls with a category, action, label and
 * value, using the Get_*_Label helpers to sort counts into range labels. Static Init creates a
 * persistent "Analytics" object whose Awake starts the tracker. Pausing stops tracking and saves
 * the close time; resuming restarts it and runs CheckDaily, which sends the daily reports and
 * resets the daily counter once the calendar day has changed. Play-time figures come from
 * GAMETIMEINFO.info and are saved through GameSaveLoad.
 */
using System;
using UnityEngine;

public class ManagerGoogleAnalytics : MonoBehaviour
{	
	/// <summary>
	/// Indexed by typeUp - 1 in Send_Analytics_PlayerUp, so typeUp runs from 1 to 9.
	/// </summary>
	private static string[] sTypeUp = new string[] {"Mp","MpR","AimRange","Speed","Lucky","Bullet","Dodge","God","GoldRange"};

	// 얼마나 오랜시간 사용하나
	public static void Send_Analytics_UseTime( EM_ANALYTICSACTION action, int id, int count ) 
	{
		string aid = null ;
		string alabel = null ;
	
		// Summon, item and character send the id as the label; expert and rookie ignore id. Any
		// other action leaves aid and alabel null.
		switch( action )
		{
			case EM_ANALYTICSACTION.summon :
				aid = "Summon" ;
				alabel = id.ToString();
				break;
			case EM_ANALYTICSACTION.item :
				aid = "Item" ;
				alabel = id.ToString();
				break;
			case EM_ANALYTICSACTION.character :
				aid = "Character" ;
				alabel = id.ToString();
				break;
			case EM_ANALYTICSACTION.expert :
				aid = "Expert" ;
				alabel = "Expert" ;
				break;
			case EM_ANALYTICSACTION.rookie :
				aid = "Rookie" ;
				alabel = "Rookie" ;
				break;
		}
		
		GoogleAnalytics.TrackEvent("Use Time", aid, alabel, count ) ;
	}
	
	public static void Send_Analytics_UseTime( EM_ANALYTICSACTION action, int id ) {	Send_Analytics_UseTime(action,id,1);	}
	
	//라운드
    public static void Send_Analytics_Round( EM_ANALYTICSACTION action, int map, int round ) 
    {
        string aid = null ;
        
        switch( action )
        {
            case EM_ANALYTICSACTION.expert:aid="Expert_Hurt_"+map;  break;
            case EM_ANALYTICSACTION.rookie:aid="Rookie_Hurt_"+map;  break;
        }
        
        // The round is padded to two digits: round 7 becomes "round_07", while 123 stays
        // "round_123".
        GoogleAnalytics.TrackEvent("Round", aid, "round_"+round.ToString("00"), 1 ) ;
    }
    
    //코인
    public static void Send_Analytics_Coin( EM_ANALYTICSACTION action, int map, int coin ) 
    {
        string aid = null ;
        string alabel = null ;
    
        // The two game modes share the label helpers and differ only in the action text; the
        // number is the map.
        switch( action )
        {
            case EM_ANALYTICSACTION.coin_number_ex:
                aid = "One Game Coin Expert_"+map;  
                alabel = Get_One_Game_Coin_Label(coin);
                break;
            case EM_ANALYTICSACTION.pig_coin_number_ex:
                aid = "Pig Coin Expert_"+map;  
                alabel = Get_Pig_Coin_Label(coin);
                break;
             case EM_ANALYTICSACTION.coin_number_rookie:
                aid = "One Game Coin Rookie_"+map;  
                alabel = Get_One_Game_Coin_Label(coin);
                break;
             case EM_ANALYTICSACTION.pig_coin_number_rookie:
                aid = "Pig Coin Rookie_"+map;  
                alabel = Get_Pig_Coin_Label(coin);
                break;
        }
        
        GoogleAnalytics.TrackEvent("Coin Number", aid,alabel , 1 ) ;
    }
    
    public static string Get_One_Game_Coin_Label( int coin )
    {
        string result = null;
    
        // Each upper bound is inclusive, so the boundary values fall into the lower range: 250
        // gives "100-250" and 251 gives "250-500"; negative coins give "Less than 100".
        if ( coin < 100 )           result = "Less than 100";
        else if(coin<=250)          result = "100-250";
        else if(coin<=500)          result = "250-500";
        else if(coin<=1000)         result = "500-1000";
        else if(coin<=1500)         result = "1000-1500";
        else if(coin<=2000)         result = "1500-2000";
        else if(coin<=2500)         result = "2000-2500";
        else if(coin<=3000)         result = "2500-3000";
        else if(coin<=3500)         result = "3000-3500";
        else if(coin<=4000)         result = "3500-4000";
        else if(coin<=4500)         result = "4000-4500";
        else if(coin<=5000)         result = "4500-5000";
        else                        result = "More than 5000";
        
        return result;
    }
    
    public static string Get_Pig_Coin_Label( int coin )
    {
        string result = null;
    
        // Same scheme as the one-game labels, but the lowest range ends at 500: 500 gives
        // "500-1000" and 5001 gives "More than 5000".
        if ( coin < 500 )           result = "Less than 500";
        else if(coin<=1000)         result = "500-1000";
        else if(coin<=1500)         result = "1000-1500";
        else if(coin<=2000)         result = "1500-2000";
        else if(coin<=2500)         result = "2000-2500";
        else if(coin<=3000)         result = "2500-3000";
        else if(coin<=3500)         result = "3000-3500";
        else if(coin<=4000)         result = "3500-4000";
        else if(coin<=4500)         result = "4000-4500";
        else if(coin<=5000)         result = "4500-5000";
        else                        result = "More than 5000";
        
        return result;
    }
    
	public static void Send_Analytics_FirstBuy()
	{
	    // Sends two events under the same action, one labelled with real time since first open and
	    // one with accumulated play time.
	    GoogleAnalytics.TrackEvent("Iap", "First Buy", "Real_Time : "+Get_FirstBuy_RealTime_Label(), 1 ) ;
	    GoogleAnalytics.TrackEvent("Iap", "First Buy", "Game_Time : "+Get_FirstBuy_GameTime_Label(), 1 ) ;
	}
	
	public static string Get_FirstBuy_RealTime_Label()
    {
        string result = null;
        // Measured from the stored first-open time to the device clock at purchase.
        double totalHours = (DateTime.Now - GAMETIMEINFO.info.FirstOpen).TotalHours;
        Debug.Log("Real Time of First Buy Total hours : "+totalHours);
        // Above 24 hours the days are truncated: 30 hours gives day 1, which falls in "1-7_day".
        // Exactly 24 hours drops to the hour branch and gives "8-24_hour".
        if ( totalHours > 24 )
        {
            int day = (int)(totalHours/24);
            if(day<=7)    result = "1-7_day";
            else if(day<=14)    result = "1-2_week";
            else if(day<=21)    result = "2-3_week";
            else if(day<=28)    result = "3-4_week";
            else               result = "More_than_4_week";
            
        }   
        else if ( totalHours >= 1 )
        {
            if ( totalHours <=2 )    result = "1-2_hour";
            else if(totalHours<=4)    result = "2-4_hour";
            else if(totalHours<=8)    result = "4-8_hour";
            else                     result = "8-24_hour";
        }
        else
            result = "Less_than_1_hour";

        return result;
    }
    
    public static string Get_FirstBuy_GameTime_Label()
    {
        string result = null;
    
        // Integer division by 3600 truncates, so 10799 gives 2 hours and "Less_than_3_hour", and
        // 10800 gives 3 and "3-6_hour".
        int totalHours = GAMETIMEINFO.info.total/60/60 ;
        Debug.Log("Game Time of First Buy Total hours : "+totalHours);
        if ( totalHours < 3)             result = "Less_than_3_hour";
        else if ( totalHours <=6)    result = "3-6_hour";
        else if(totalHours<=12)    result = "6-12_hour";
        else if(totalHours<=18)    result = "12-18_hour";
        else if(totalHours<=24)    result = "18-24_hour";
        else if(totalHours<=30)    result = "24-30_hour";
        else if(totalHours<=36)    result = "30-36_hour";
        else if(totalHours<=42)    result = "36-42_hour";
        else if(totalHours<=48)    result = "42-48_hour";
        else                     result =  "More_than_48_hour";
        
      return result;
    }
	
	//일일 게임 진행 시간
	public static void Send_Analytics_DailyGameTime()
	{
	        // The daily counter is converted to whole minutes and sent as the event value, not as
	        // the label.
	        int minutes = GAMETIMEINFO.info.daily/60;
	        GoogleAnalytics.TrackEvent("Average Time", "Daily game time", "Game Time", minutes ) ;
	}
	
	//일일 게임 진행 시간  (사람 수)
	public static void Send_Analytics_People_DailyTime()
	{
        int time = GAMETIMEINFO.info.daily/60;      
        GoogleAnalytics.TrackEvent("Number of people", "Daily time of number", "Time_"+Get_DailyTime_Label(time) , 1 ) ;
	}
	
    public static string Get_DailyTime_Label( int min )
	{
   	    string result = null;
        // Upper bounds are inclusive: 10 gives "0-10" and 11 gives "11-20"; zero and negative
        // minutes fall into "0-10".
        if(min<=10)                 result = "0-10"; 
        else if(min<=20)            result = "11-20"; 
        else if(min<=30)            result = "21-30"; 
        else if(min<=40)            result = "31-40"; 
        else if(min<=50)            result = "41-50"; 
        else if(min<=60)            result = "51-60"; 
        else if(min<=75)            result = "61-75"; 
        else if(min<=95)            result = "76-95"; 
        else                            result = "More than 95" ;

        return result;
	}
	
	//일일 접속자 수
	public static void Send_Analytics_People_Daily()
	{
	    GoogleAnalytics.TrackEvent("Number of people", "Daily people of number", "People", 1 ) ;
	}

	//콘텐츠 개방
	public static void Send_Analytics_Unlock( EM_ANALYTICSACTION action, int id ) 
	{
		string aid = null ;
		
		switch( action )
		{
			case EM_ANALYTICSACTION.summon :
				aid = "Summon" ;
				break;
			case EM_ANALYTICSACTION.character :
				aid = "Character" ;
				break;
			case EM_ANALYTICSACTION.weapon :
				aid = "Weapon" ;
				break;
		}
		// The unlocked item's id is the label; actions other than summon, character or weapon send
		// a null action.
		GoogleAnalytics.TrackEvent("UnLock", aid , id.ToString(), 1 ) ;
	}


	//킬 수
	public static void Send_Analytics_Kill( EM_ANALYTICSACTION action, int map, int count ) 
	{
		string aid = null ;
		
		switch( action )
		{
			case EM_ANALYTICSACTION.expert :
			    aid = "Expert_"+map;  
				break;
			case EM_ANALYTICSACTION.rookie :
				aid = "Rookie_"+map;  
				break;
		}
		
		GoogleAnalytics.TrackEvent("Kill", aid , Get_Kill_Label(count), 1 ) ;
	}
	
	public static string Get_Kill_Label( int count )
    {
        string total = null;
        // The first range excludes 1000, so 999 gives "0-1000" and 1000 gives "1000-2000"; above
        // 5000 the ranges widen to 2000.
        if ( count < 1000 )         total = "0-1000";
        else if(count<=2000)        total = "1000-2000";
        else if(count<=3000)        total = "2000-3000";
        else if(count<=4000)        total = "3000-4000";
        else if(count<=5000)        total = "4000-5000";
        else if(count<=7000)        total = "5000-7000";
        else if(count<=9000)        total = "7000-9000";
        else if(count<=11000)       total = "9000-11000";
        else if(count<=13000)       total = "11000-13000";
        else                        total = "More than 13000";
        
         return total;
    }
	
	//최고 점수
    public static void Send_Analytics_Score( EM_ANALYTICSACTION action, int map, int score ) 
    {
        string aid = null ;
        
        switch( action )
        {
          case EM_ANALYTICSACTION.expert :
                aid = "Expert_"+map;  
                break;
            case EM_ANALYTICSACTION.rookie :
                aid = "Rookie_"+map;
                break;
        }
       
        GoogleAnalytics.TrackEvent("Score", aid , Get_Score_Label(score), 1 ) ;
    }
    
    public static string Get_Score_Label( int score )
    {
        string result = null;
        // Integer division puts the score in a 500-wide range: 1234 gives index 2 and "1000-1499",
        // and 14999 gives index 29 and "14500-14999". Index 30 and above, from 15000, gives "More
        // than 15000".
        int index = score/500;
       
        if ( index == 0 )         result = "Less than 500";
        else if(index>=30)        result = "More than 15000";
        else              result = ""+(500*index)+"-"+(500*(index+1)-1) ;

        return result;
    }
    
    //캐릭터  강화  
    public static void Send_Analytics_PlayerUp( int id, int typeUp, int lv ) 
	{
        // Builds the action as id plus the upgrade name, e.g. id 3 with typeUp 2 gives "3_MpR";
        // the level is the label.
        string label = ""+id+"_"+sTypeUp[typeUp-1];
	    
		GoogleAnalytics.TrackEvent("PlayerUp", label , ""+lv, 1 ) ;
	}
	
	//무기 강화
	public static void Send_Analytics_WeaponUp( int id, int lv ) 
	{
		GoogleAnalytics.TrackEvent("WeaponUp", ""+id, ""+lv, 1 ) ;
	}
	//아이템 강화
	public static void Send_Analytics_SeedUp( int id, int lv ) 
	{
		GoogleAnalytics.TrackEvent("SeedUp", ""+id, ""+lv, 1 ) ;
	}

    public static void CheckDaily ()
    {
        // Cuts the previous open time down to midnight, so the daily reports fire on the first
        // check after the calendar day changes. Example: opened at 23:00 and checked at 00:30 the
        // next day, the gap is 24.5 hours and Days is 1.
        DateTime previousOpen = new DateTime(GAMETIMEINFO.info.PreOpen.Year,GAMETIMEINFO.info.PreOpen.Month,GAMETIMEINFO.info.PreOpen.Day);

        var duration = DateTime.Now - previousOpen;

        if ( duration.Days >= 1 )
        {
            ManagerGoogleAnalytics.Send_Analytics_DailyGameTime();
            ManagerGoogleAnalytics.Send_Analytics_People_DailyTime();
            ManagerGoogleAnalytics.Send_Analytics_People_Daily();
        
            // Moves the reference day to now and zeroes the daily counter, then saves both, so the
            // reports are sent once per day.
            GAMETIMEINFO.info.PreOpen = DateTime.Now;
            GAMETIMEINFO.info.daily = 0;
            GameSaveLoad.SavePreOpenTime();
            GameSaveLoad.SaveDailyGameTime();
        }
    }
    
    /// <summary>
    /// Adding the component runs its Awake right away, which starts the tracker.
    /// </summary>
    public static void Init ()
    {
        var go = new GameObject("Analytics");
        go.AddComponent(typeof(ManagerGoogleAnalytics));
    }


	public void Awake () 
	{
		// Keeps the object across scene loads so OnApplicationPause keeps running.
		GameObject.DontDestroyOnLoad(gameObject);
        	
        _InitGoogleAnalytic();
		
	}

	public void _InitGoogleAnalytic()
    {
        GoogleAnalytics.Init("YOUR_GA_TRACKER_CODE", "/Fantashooting_android");
    }
    
    /// <summary>
    /// Saves the close time and stops tracking on pause. On resume the tracker is started again
    /// before CheckDaily sends any events.
    /// </summary>
    public void OnApplicationPause( bool pause )
    {
        if ( pause )
        {
            GAMETIMEINFO.info.PreClose = DateTime.Now;
            GameSaveLoad.SavePreCloseTime();
            GoogleAnalytics.StopTrack();
        }
        else
        {
            _InitGoogleAnalytic();
            CheckDaily();
        }
        
    }
}
