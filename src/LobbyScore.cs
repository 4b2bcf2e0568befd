/*
 * Runs a lobby high-score screen. It loads three texture and plist sets (score UI, map
 * backgrounds, stage icons), builds their sprite lists on the first CheckIn and only reshows them
 * afterwards, then fills the rank and score text slots from saved scores for one map and fire
 * mode. CheckButton is polled and turns touch down, same-up and another-up events into button
 * scaling, mode toggles, map paging and a leaderboard call, returning the next lobby state.
 * now_map and autofire are shared by ShowText, Select_Map and the leaderboard index. Init must run
 * before CheckIn, and CheckIn before CheckButton, because each needs the arrays, materials or
 * sprite lists set up by the one before.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections.Generic;

[System.Serializable]
public class LobbyScore : BaseUIClass
{	
	/// <summary>
	/// Values are used directly as indexes into list_sprite_ui, so they depend on the order of that
	/// sprite list.
	/// </summary>
	[System.Serializable]
	public  enum EM_Sprite
	{
		base_rank,
		title,
		
		back,
		next,
		previous,
		
		gamecenter,
		
		manual,
		auto,
		
		max
	}
	
	/// <summary>
	/// CheckIn and CheckOut loop over every id up to max, and ShowText writes to rank01 + i and
	/// score01 + i, so each rank and score block must stay contiguous and in this order.
	/// </summary>
	[System.Serializable]
	public  enum EM_TEXT
	{
		title,
		title_rankL,
		title_rankR,
		title_scoreL,
		title_scoreR,
		
		manual,
		auto,
		
		rank01,
		rank02,
		rank03,
		rank04,
		rank05,
		
		rank06,
		rank07,
		rank08,
		rank09,
		rank10,
		
		rank11,
		rank12,
		rank13,
		rank14,
		rank15,
		
		rank16,
		rank17,
		rank18,
		rank19,
		rank20,
		
		score01,
		score02,
		score03,
		score04,
		score05,
		
		score06,
		score07,
		score08,
		score09,
		score10,
		
		score11,
		score12,
		score13,
		score14,
		score15,
		
		score16,
		score17,
		score18,
		score19,
		score20,
		
		
		max
	}
	
	/// <summary>
	/// Values are button indexes for buttonTouch, and max is passed to Set_Touch as the button
	/// count.
	/// </summary>
	[System.Serializable]
	public  enum EM_UITouch
	{
		back,
		gamecenter,
		next,
		previous,
		manual,
		auto,
		
		max
	}
	
	[System.Serializable]
	public  enum EM_OTHERPOS
	{
		
		max
	}
	
	//==============================================================//
	// Member Variable    
	//==============================================================//
	
	private GUIMgrInfo mgrinfo_ui;
	/// <summary>
	/// Alias of mgrinfo_ui.list_sprite, assigned on the first CheckIn.
	/// </summary>
	private List<GM2GUITouchAI> list_sprite_ui;
	
	private GUIMgrInfo mgrinfo_map;
	private List<GM2GUITouchAI> list_sprite_map;
	
	private GUIMgrInfo mgrinfo_icon;
	private List<GM2GUITouchAI> list_sprite_icon;
	
	/// <summary>
	/// Index into RANKINFO.list of the map being shown. It starts at 0, so the first Select_Map
	/// hides the icon of entry 0.
	/// </summary>
	private int now_map;
	/// <summary>
	/// 1 means auto and 0 means manual. It picks the saved score list, the title tip (11 +
	/// autofire) and part of the leaderboard index.
	/// </summary>
	private int autofire;
	
	private DDLobbyScore dd_score;
	
	//==============================================================//
	// Init/CheckIn/CheckOut
	//==============================================================//
	
	public LobbyScore()
	{
		// These two are replaced on the first CheckIn. mgrinfo_ui is left null so that CheckIn can
		// tell the sprites have not been built yet.
		this.mgrinfo_map = new GUIMgrInfo();
		this.mgrinfo_icon = new GUIMgrInfo();
		
		this.autofire = 1;
		
		this.dd_score = new DDLobbyScore();
	}
	
	public override void Init(MyTouchRect[] touchRect, Array[] list_info_tex, Array[] list_info_plist)
	{	
		this.Set_Touch((int)LobbyScore.EM_UITouch.max, "score");
		
		// Slot 0 holds the score UI, slot 1 map00 and slot 2 iconstage00. The same slot numbers
		// are used for mat.
		this.list_info_tex = new Array[3];
		this.list_info_plist = new Array[3];
		
		for (int i = 0; i < 3; ++i)
		{
			this.list_info_tex[i] = new Array();
			this.list_info_plist[i] = new Array();
		}
		
		ImageLoad.self.Read_tex("score", 		this.list_info_tex[0]);
		ImageLoad.self.Read_plist("score", 		this.list_info_plist[0]);

		ImageLoad.self.Read_tex("map00", 	this.list_info_tex[1]);
		ImageLoad.self.Read_plist("map00",this.list_info_plist[1]);
		
		ImageLoad.self.Read_tex("iconstage00", 		this.list_info_tex[2]);
		ImageLoad.self.Read_plist("iconstage00", 	this.list_info_plist[2]);

		this.keyState = (int)EM_LobbyState.score;
		this.mat = new Material[3] ;
		
		this.mat[0] = ImageLoad.self.Create_Material();
		this.mat[1] = ImageLoad.self.Create_Material();
		this.mat[2] = ImageLoad.self.Create_Material();
		
		this.dd_score.Init();
	}
	
	public override void CheckIn()
	{	
		// Binds every text id, from 0 to max, to its text object in dd_score.
		for (int i = 0; i < (int)EM_TEXT.max; ++i)
		{	
			GUITextObj textObj = ManagerText.self.GetTextObj(i);
		
			this.dd_score.Set_TextInfo(i, textObj);
		}
				
		//---------------- setting material ----------------//
		
		this.mat[0].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "score");
		this.mat[1].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "map00");
		this.mat[2].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "iconstage00");
		
		// Sprite lists are created only once. Later check-ins reuse them and just show them.
		if (this.mgrinfo_ui == null)
		{
			this.mgrinfo_ui = new GUIMgrInfo();
			this.mgrinfo_ui = ImageLoad.self.Create_SpriteList("ui_score", 		this.list_info_tex[0], this.list_info_plist[0], GUIManager.Layers.UI_SCORE, this.mat[0]);
			
			this.list_sprite_ui = this.mgrinfo_ui.list_sprite;
			
			// Manual starts shrunk and auto at full size, matching the default autofire of 1.
			this.list_sprite_ui[(int)EM_Sprite.manual].SetSize(0.8f, 0.8f);
			this.list_sprite_ui[(int)EM_Sprite.auto].SetSize(1f, 1f);
			
			//---------------- setting sprite ----------------//
			
			this.mgrinfo_map = ImageLoad.self.Create_SpriteList("base_map", this.list_info_tex[1], this.list_info_plist[1], GUIManager.Layers.Window, this.mat[1]);
			
			this.list_sprite_map = this.mgrinfo_map.list_sprite;
			
			this.mgrinfo_icon = ImageLoad.self.Create_SpriteList("icon_map", this.list_info_tex[2], this.list_info_plist[2], GUIManager.Layers.UI_SCORE, this.mat[2]);
			
			this.list_sprite_icon = this.mgrinfo_icon.list_sprite;
		}
		else
		{
			this.mgrinfo_ui.Show();
			this.mgrinfo_map.Show();
			this.mgrinfo_icon.Show();
		}
		
		this.Show_UI();
		// Passing -1 makes Select_Map pick the map that belongs to the current mission.
		this.Select_Map(-1);
		
		this.buttonTouch.Switch((int)EM_UITouch.back, true);
		
		// Only the button for the mode that is not active is enabled, so pressing the active mode
		// does nothing.
		if (this.autofire == 0)
			this.buttonTouch.Switch((int)EM_UITouch.auto, true);
		else
			this.buttonTouch.Switch((int)EM_UITouch.manual, true);
									
		//---------------- setting text ----------------//
		
		ManagerText.self.SetText((int)EM_TEXT.title_rankL, 	MyTips.GetTip(13));
		ManagerText.self.SetText((int)EM_TEXT.title_rankR, 	MyTips.GetTip(13));
		
		ManagerText.self.SetText((int)EM_TEXT.title_scoreL, MyTips.GetTip(9));
		ManagerText.self.SetText((int)EM_TEXT.title_scoreR, MyTips.GetTip(9));
		
		ManagerText.self.SetText((int)EM_TEXT.manual, 		MyTips.GetTip(15));
		ManagerText.self.SetText((int)EM_TEXT.auto, 		MyTips.GetTip(14));
	}
	
	public override void CheckOut()
	{
		// Hides all three sprite groups, closes the page and touch buttons, disables every text
		// and removes the Game Center login callback.
		this.mgrinfo_map.Hide();
		this.mgrinfo_ui.Hide();
		this.mgrinfo_icon.Hide();		
		
		this.ClosePageButton();
		this.buttonTouch.SwitchAll(false);
		
		for (int i = 0; i < (int)LobbyScore.EM_TEXT.max; ++i)
			ManagerText.self.SetEnable(i, false);
		
		base.CheckOut();
		
		MyGameCenter.Del_LoggedCall(OnGameCenterLogCall);
	}
	
	//==============================================================//
	// CheckButton
	//==============================================================//
	
	public override int CheckButton()
	{
		// Defaults to the current state, so the screen stays unless back is chosen.
		EM_LobbyState state = (EM_LobbyState)this.keyState; 
		
		this.buttonTouch.Check();
		
		//---------------- Change Sprite Action ----------------//
		
		if (this.buttonTouch.touchState == TOUCHSTATE.down)
		{
			switch(this.buttonTouch.touchIndex)
			{
			case (int)EM_UITouch.back:
				
				this.list_sprite_ui[(int)EM_Sprite.back].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
				break;
				
			case (int)EM_UITouch.gamecenter:
				
				this.list_sprite_ui[(int)EM_Sprite.gamecenter].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
				break;
				
			case (int)EM_UITouch.manual:
				
				this.autofire = 0;
				this.ShowText(this.now_map);
				
				this.buttonTouch.Switch((int)EM_UITouch.manual, false);
				this.buttonTouch.Switch((int)EM_UITouch.auto, true);
				
				this.list_sprite_ui[(int)EM_Sprite.manual].SetSize(1f, 1f);
				this.list_sprite_ui[(int)EM_Sprite.auto].SetSize(0.8f, 0.8f);
				
				SoundPlay.Self.PlaySound("button");
				break;
				
			case (int)EM_UITouch.auto:
				
				this.autofire = 1;
				this.ShowText(this.now_map);
				
				this.buttonTouch.Switch((int)EM_UITouch.manual, true);
				this.buttonTouch.Switch((int)EM_UITouch.auto, false);
				
				this.list_sprite_ui[(int)EM_Sprite.manual].SetSize(0.8f, 0.8f);
				this.list_sprite_ui[(int)EM_Sprite.auto].SetSize(1f, 1f);
				
				SoundPlay.Self.PlaySound("button");
				break;
				
			case (int)EM_UITouch.next:
				
				this.list_sprite_ui[(int)EM_Sprite.next].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
				break;
				
			case (int)EM_UITouch.previous:
				
				this.list_sprite_ui[(int)EM_Sprite.previous].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
				break;
			}
		}
			
		//---------------- state 변경 ----------------//
		
		else if (this.buttonTouch.touchState == TOUCHSTATE.sameup)
		{
			switch(this.buttonTouch.touchIndex)
			{
			case (int)EM_UITouch.back:
				
				this.list_sprite_ui[(int)EM_Sprite.back].SetSize(1f, 1f);
				state = EM_LobbyState.map;
				break;
				
			case (int)EM_UITouch.gamecenter:
				
				this.list_sprite_ui[(int)EM_Sprite.gamecenter].SetSize(1f, 1f);
				// Leaderboard index is now_map * 2 + autofire, so map 3 gives 7 in auto and 6 in
				// manual.
				MyGameCenter.Show(this.now_map*2 + this.autofire);
				break;
				
			case (int)EM_UITouch.next:
				
				this.Select_Map(this.now_map + 1);
				this.list_sprite_ui[(int)EM_Sprite.next].SetSize(1f, 1f);
				break;
				
			case (int)EM_UITouch.previous:
				
				this.Select_Map(this.now_map - 1);
				this.list_sprite_ui[(int)EM_Sprite.previous].SetSize(1f, 1f);
				break;
			}	
		}
		
		//---------------- Touch 초기화 ----------------//
		
		else if (this.buttonTouch.touchState == TOUCHSTATE.anotherup && this.buttonTouch.touchIndex != -1)
		{
			switch(this.buttonTouch.touchIndex)
			{
			case (int)EM_UITouch.back:			this.list_sprite_ui[(int)EM_Sprite.back].SetSize(1f, 1f);		break;
			case (int)EM_UITouch.gamecenter:	this.list_sprite_ui[(int)EM_Sprite.gamecenter].SetSize(1f, 1f); break;
			case (int)EM_UITouch.next:			this.list_sprite_ui[(int)EM_Sprite.next].SetSize(1f, 1f);		break;
			case (int)EM_UITouch.previous:		this.list_sprite_ui[(int)EM_Sprite.previous].SetSize(1f, 1f);	break;
			}
		}
		
		// The device back button also returns to the map state.
		if (this.buttonTouch.Check_ButtonBack() == true)
			state = EM_LobbyState.map;
		
		return (int)state;
	}
	
	//==============================================================//
	// Etc
	//==============================================================//
	
	private void Select_Map(int map_idx)
	{	
		// Choosing the map already shown does nothing, while -1 always goes on to resolve and
		// redraw.
		if (map_idx != -1 && this.now_map == map_idx)
			return;
		
		if (map_idx == -1)
			map_idx = RANKINFO.GetIdx(MISSIONINFO.choose_mission.id_mission);
		
		// The old map's icon is hidden first, so now_map must still hold the previous index at
		// this point.
		this.list_sprite_icon[RANKINFO.list[this.now_map].pic].SetVisible(false);
		this.list_sprite_icon[RANKINFO.list[map_idx].pic].SetVisible(true);
		
		this.ShowText(map_idx);
		
		// now_map is updated only after the icon swap and ShowText, and CheckPageButton then reads
		// the new value.
		this.now_map = map_idx;
		this.CheckPageButton();
	}
	
	/// <summary>
	/// Next is shown only when the map is not the last one, and previous only when the index is
	/// above 0. For example, with Count 5 and now_map 4, only previous shows.
	/// </summary>
	private void CheckPageButton()
	{
		if (this.now_map < RANKINFO.list.Count-1)
		{
			this.list_sprite_ui[(int)EM_Sprite.next].SetVisible(true);
			this.buttonTouch.Switch((int)EM_UITouch.next, true);
		}
		else
		{
			this.list_sprite_ui[(int)EM_Sprite.next].SetVisible(false);
			this.buttonTouch.Switch((int)EM_UITouch.next, false);
		}		
		
		if (this.now_map > 0)
		{
			this.list_sprite_ui[(int)EM_Sprite.previous].SetVisible(true);
			this.buttonTouch.Switch((int)EM_UITouch.previous, true);
		}
		else
		{
			this.list_sprite_ui[(int)EM_Sprite.previous].SetVisible(false);
			this.buttonTouch.Switch((int)EM_UITouch.previous, false);
		}
	}
	
	public virtual void ClosePageButton()
	{
		this.list_sprite_ui[(int)EM_Sprite.next].SetVisible(false);
		this.buttonTouch.Switch((int)EM_UITouch.next, false);
		
		this.list_sprite_ui[(int)EM_Sprite.previous].SetVisible(false);
		this.buttonTouch.Switch((int)EM_UITouch.previous, false);				
	}
	
	private void Show_UI()
	{
		this.list_sprite_ui[(int)EM_Sprite.base_rank].SetVisible(true);
		this.list_sprite_ui[(int)EM_Sprite.title].SetVisible(true);
		this.list_sprite_ui[(int)EM_Sprite.back].SetVisible(true);
		this.list_sprite_ui[(int)EM_Sprite.manual].SetVisible(true);
		this.list_sprite_ui[(int)EM_Sprite.auto].SetVisible(true);
	}
	
	private void ShowText(int map_idx)
	{
		List<int>[] list_score;
		
		// Auto mode reads list_score_a and manual mode reads list_score_m, indexed by map.
		if (this.autofire == 1)
			list_score = SAVEDATA.data.list_score_a;
		else
			list_score = SAVEDATA.data.list_score_m;
		
		// Writes one row per saved entry, and a zero score shows as blank. For example, [1200, 0]
		// gives "1." "1200" and "2." "".
		for (int i = 0; i < list_score[map_idx].Count; ++i)
		{	
			ManagerText.self.SetText((int)EM_TEXT.rank01 + i, 	(i + 1) + ".");
			if (list_score[map_idx][i] == 0)
				ManagerText.self.SetText((int)EM_TEXT.score01 + i, 	string.Empty);
			else
				ManagerText.self.SetText((int)EM_TEXT.score01 + i, 	list_score[map_idx][i].ToString());
		}
		
		// Tip 11 is used for manual and tip 12 for auto.
		ManagerText.self.SetText((int)EM_TEXT.title, MyTips.GetTip(11 + this.autofire));
	}
	
	//==============================================================//
	// Game Center
	//==============================================================//
	
	public virtual void OnGameCenterLogCall(bool bLog)
	{
		// The colour always follows the login state, but the touch is switched only while the
		// screen is enabled.
		if(bLog)
		{
			this.list_sprite_ui[(int)EM_Sprite.gamecenter].SetColor(Color.white);
			
			if (this.enabled == true)
				this.buttonTouch.Switch((int)EM_UITouch.gamecenter, true);
		}
		else
		{
			this.list_sprite_ui[(int)EM_Sprite.gamecenter].SetColor(Color.gray);
			
			if (this.enabled == true)
				this.buttonTouch.Switch((int)EM_UITouch.gamecenter, false);
		}
	}
}
