/*
 * Static wrapper around GameCenterPlugin for Game Center login, leaderboards and achievements;
 * most public calls do nothing when Global.bLite is set. Init must run first, because it builds
 * the prefixed leaderboard IDs and the achievement prefix that SendLeaderBoard, Show and
 * reportAchievement use. Init also starts authentication and subscribes the static handlers. Login
 * and logout events update IsLogin and notify the callbacks registered through Set_LoggedCall.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


[Serializable]
public class MyGameCenter:MonoBehaviour
{
	[NonSerialized]
	public static bool IsLogin=false;
	public delegate void FunLoggedCall(bool state);
	[NonSerialized]
	public static List<FunLoggedCall> List_LoggedCall=new List<FunLoggedCall>();
	[NonSerialized]
	public static List<string> list_achievemet=new List<string>();
	
	#region static LeaderBoard
	[NonSerialized]
	static string[] _LeaderBoardID;
	[NonSerialized]
	static string _name;
	/// <summary>
	/// The name gains HD on iPad and JA when Global.LocalPath is Ja/, so base name game with entry
	/// lb0 on an iPad becomes gameHD.lb0.
	/// </summary>
	public static void Init(string name,string[] LeaderBoardID)
	{
		if(Global.bLite)
			return;
			
		if(MyDevice.Type==DEVICETYPE.iPad)
		{
			name+="HD";					
		}
		
		if(Global.LocalPath=="Ja/")
		{
			name+="JA";					
		}
		
		_name=name;
		
		
		_LeaderBoardID=new string[LeaderBoardID.Length];
		for(int a=0;a<LeaderBoardID.Length;a++)
		{
			_LeaderBoardID[a]=name+"."+LeaderBoardID[a];
		}
		
		// Log in to GameCenter at startup
		GameCenterPlugin.authenticateLocalPlayer();
		
		// Removing each handler before adding it keeps a repeated Init from subscribing the
		// handler twice.
		GameCenterPlugin.onLocalPlayerLoggedIn-=onLocalPlayerLoggedIn;
		GameCenterPlugin.onLocalPlayerLoggedIn+=onLocalPlayerLoggedIn;
		
		GameCenterPlugin.onLocalPlayerLoggedOut-=onLocalPlayerLoggedOut;
		GameCenterPlugin.onLocalPlayerLoggedOut+=onLocalPlayerLoggedOut;
		
		
		GameCenterPlugin.onReportScoreFinished-=onReportScoreFinished;
		GameCenterPlugin.onReportScoreFinished+=onReportScoreFinished;
		
		GameCenterPlugin.onFailedToReportScore-=onFailedToReportScore;
		GameCenterPlugin.onFailedToReportScore+=onFailedToReportScore;
		
		// Clears any callbacks registered earlier, so Set_LoggedCall must be called after Init.
		List_LoggedCall.Clear();
		
		GameCenterPlugin.setAchievementsAutoUpdate(true);
		GameCenterPlugin.onReportAchievementFinished-=onReportAchievementFinished;
		GameCenterPlugin.onFailedToReportAchievement-=onFailedToReportAchievement;
		GameCenterPlugin.onReportAchievementFinished+=onReportAchievementFinished;
		GameCenterPlugin.onFailedToReportAchievement+=onFailedToReportAchievement;
		
		Debug.Log("GameCenter init");
	}
	
	public static bool CheckAuthenticate()
	{
		if(Global.bLite)
			return false;
		
		return GameCenterPlugin.isPlayerAuthenticated();
	}
	
	public static void Set_LoggedCall(FunLoggedCall fun)
	{
		if(Global.bLite)
			return;
		
		List_LoggedCall.Add(fun);
		
	}
	
	public static void Del_LoggedCall(FunLoggedCall fun)
	{
		List_LoggedCall.Remove(fun);
	}
	
	public static void SendLeaderBoard(int map,int index,int score)
	{
		if(Global.bLite)
			return;
		
		// Assumes two leaderboards per map, so map 2 with index 1 reports to entry 5 of
		// _LeaderBoardID.
		int leaderBoardIndex=map*2+index;
		GameCenterPlugin.reportScore(score,_LeaderBoardID[leaderBoardIndex]);
	}
	
	public static void onReportScoreFinished(long score,string ID)
	{
		Debug.Log("ID : "+ID+", score : "+score);
	}
	
	public static void onFailedToReportScore(long score,string category,string errorDescription)
	{
		Debug.Log("ID : "+category+", score : "+score+", errorDescription : "+errorDescription);
	}
	
	public static void Show(int index)
	{
		if(Global.bLite)
			return;
		
		GameCenterPlugin.showLeaderboard(_LeaderBoardID[index]);
	}
	
	#endregion
	
	
	#region static Achievement
	
	public static void onLocalPlayerLoggedIn()
	{
		IsLogin=true;
		// Every registered callback receives the new login state.
		for(int a=0;a<List_LoggedCall.Count;a++)
			List_LoggedCall[a](IsLogin);
		
		Debug.Log("GameCenter Loggin");
	}
	
	public static void onLocalPlayerLoggedOut()
	{
		IsLogin=false;
		for(int a=0;a<List_LoggedCall.Count;a++)
			List_LoggedCall[a](IsLogin);
		
		Debug.Log("GameCenter Loggout");
	}
	
	/// <summary>
	/// Set true by each successful achievement report through resendAchievement.
	/// </summary>
	public static bool bResendFinish=false;
	public static void resendAchievement()
	{
		bResendFinish=true;
	}
	
	public static void reportAchievement(int id_achievement)
	{
		if(Global.bLite)
			return;
		
		// Achievement 3 with the prefix gameHD becomes gameHD.ach3; _name is set by Init.
		string sID=_name+".ach"+id_achievement;
		Debug.Log("*reportAchievement - "+sID);
		GameCenterPlugin.reportAchievement(sID);
	}
	
	public static void onReportAchievementFinished(string sID,float percentComplete)
	{
		if(Global.bLite)
			return;
		
		Debug.Log("*onReportAchievementFinished - id = "+sID+", complete = "+percentComplete);
		resendAchievement();
	}
	
	public static void onFailedToReportAchievement(string sID,float percentComplete,string errorDescription)
	{
		Debug.Log("*onFailedToReportAchievement - id = "+sID+", complete = "+percentComplete);
		Debug.Log("*error - "+errorDescription);
	}
	
	public static void ShowAchievement()
	{
		if(Global.bLite)
			return;
		
		GameCenterPlugin.showAchievements();
	}
	
	#endregion
	
}
