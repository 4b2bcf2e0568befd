/*
 * Drives the lobby's map-selection screen. Init loads two sprite sheets (role UI and map icons)
 * and their materials. The first CheckIn builds the sprite lists and a horizontally dragged
 * carousel of one icon per RANKINFO entry; later visits only re-show them. CheckButton is polled
 * for touch input: it scales buttons on press, acts on release and returns the next lobby state.
 * SelectMap fills the name, caption, price and star sprites for the carousel's current map, and
 * Check_UnLock, UnLock and OnCMBillingMap turn the stage's save status into the go/unlock buttons
 * or an unlock.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class LobbyMap : BaseUIClass
{
	/// <summary>
	/// Each value indexes list_sprite_ui, so the order must match the sprite list built from
	/// "ui_map". The three stageStarBase and three stageStar values must stay consecutive because
	/// code reaches them as base + i.
	/// </summary>
	[Serializable]
	public enum EM_Sprite
	{
		title,
		back,
		item,
		weapon,
		stage,
		offerwall,
		iap,
		unlock,
		gold,
		kill,
		@lock,
		story,
		achievement,
		leaderboard,
		facebook,
		twitter,
		mail,
		weibo,
		story2,
		gift,
		title_map,
		go,
		select,
		nouse1,
		nouse2,
		nouse3,
		stageStarBase01,
		stageStarBase02,
		stageStarBase03,
		stageStar01,
		stageStar02,
		stageStar03,
		max,
	}

	/// <summary>
	/// Values are the touch indices reported by buttonTouch; unlock is 10, which is why
	/// CheckButton's GetSwitch(10) tests the unlock button.
	/// </summary>
	[Serializable]
	public enum EM_UITouch
	{
		back,
		item,
		weapon,
		stage,
		offerwall,
		iap,
		achievement,
		leaderboard,
		facebook,
		twitter,
		unlock,
		roleHelp,
		mail,
		select,
		story,
		story2,
		roleup,
		max,
	}

	/// <summary>
	/// Indices into ManagerText; UnLock uses the raw numbers 4, 0 and 1 for price, kill and gold.
	/// </summary>
	[Serializable]
	public enum EM_TEXT
	{
		kill,
		gold,
		name,
		type,
		price,
		caption,
		max,
	}

	[Serializable]
	public enum EM_OTHERPOS
	{
		caption_wh,
		max,
	}

	/// <summary>
	/// Stays null until the first CheckIn, so it doubles as the build-once flag for all sprites.
	/// </summary>
	private GUIMgrInfo mgrinfo_ui;

	/// <summary>
	/// Indexed by EM_Sprite.
	/// </summary>
	private System.Collections.Generic.List<GM2GUITouchAI> list_sprite_ui;

	/// <summary>
	/// First sprite of the icon sheet; it draws the frame around the centred map icon.
	/// </summary>
	private GM2GUITouchAI sprite_select;

	private GUIMgrInfo[] mgrinfo_icon;

	/// <summary>
	/// One icon per RANKINFO.list entry in the same order, so a groupmove index is also a
	/// RANKINFO.list index.
	/// </summary>
	private System.Collections.Generic.List<GM2GUITouchAI> list_sprite_icon;

	private int select_index;

	/// <summary>
	/// Map shown by the last SelectMap call; UnLock and OnCMBillingMap act on it.
	/// </summary>
	private MISSIONINFO select_info;

	private GUIGroupMove groupmove;

	private DDLobbyRole dd_role;

	private WrapFeedText text_wrap;

	private C_ROLESTARPLUS roleStarPlus;

	private PLAYERROLEINFO playerInfo;

	public LobbyMap()
	{
		list_sprite_icon = new System.Collections.Generic.List<GM2GUITouchAI>();
		groupmove = new GUIGroupMove();
		dd_role = new DDLobbyRole();
	}

	/// <summary>
	/// Slot 0 of the texture, plist and material arrays holds the role UI sheet and slot 1 the map
	/// icon sheet; CheckIn relies on this order.
	/// </summary>
	public override void Init(MyTouchRect[] touchRect, UnityScript.Lang.Array[] list_info_tex, UnityScript.Lang.Array[] list_info_plist)
	{
		Set_Touch((int)EM_UITouch.max, "role");
		mgrinfo_icon = new GUIMgrInfo[1];
		this.list_info_tex = new UnityScript.Lang.Array[2];
		this.list_info_plist = new UnityScript.Lang.Array[2];
		mat = new Material[2];
		int i = 0;
		for (; i < 2; i++)
		{
			this.list_info_tex[i] = new UnityScript.Lang.Array();
			this.list_info_plist[i] = new UnityScript.Lang.Array();
			mat[i] = ImageLoad.self.Create_Material();
		}
		ImageLoad.self.Read_tex("role", this.list_info_tex[0]);
		ImageLoad.self.Read_tex("iconmap00", this.list_info_tex[1]);
		ImageLoad.self.Read_plist("role00", this.list_info_plist[0]);
		ImageLoad.self.Read_plist("iconmap00", this.list_info_plist[1]);
		dd_role.Init();
		// Reuses the caption text object's WrapFeedText, adding one only when absent, so repeated
		// Init calls leave a single component.
		GUITextObj textObj = ManagerText.self.GetTextObj((int)EM_TEXT.caption);
		text_wrap = (WrapFeedText)textObj.gameObject.GetComponent(typeof(WrapFeedText));
		if (text_wrap == null)
		{
			text_wrap = (WrapFeedText)textObj.gameObject.AddComponent(typeof(WrapFeedText));
		}
		keyState = (int)EM_LobbyState.map;
	}

	/// <summary>
	/// roleStarPlus and playerInfo must be read before SelectMap, which uses both.
	/// </summary>
	public override void CheckIn()
	{
		base.CheckIn();
		int i = 0;
		// Hands every text object to dd_role so its layout data, such as the caption size read in
		// SelectMap, is available.
		while (i < (int)EM_TEXT.max)
		{
			GUITextObj textObj = ManagerText.self.GetTextObj(i);
			dd_role.Set_TextInfo(i, textObj);
			i++;
		}
		ManagerText.self.SetText((int)EM_TEXT.kill, string.Empty + SAVEDATA.getKill());
		ManagerText.self.SetText((int)EM_TEXT.gold, string.Empty + SAVEDATA.data.AllGold());
		mat[0].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "role00");
		mat[1].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "iconmap00");
		if (mgrinfo_ui == null)
		{
			mgrinfo_ui = ImageLoad.self.Create_SpriteList("ui_map", list_info_tex[0], list_info_plist[0], GUIManager.Layers.sixth, mat[0]);
			list_sprite_ui = mgrinfo_ui.list_sprite;
			mgrinfo_icon[0] = ImageLoad.self.Create_SpriteList("icon01", list_info_tex[1], list_info_plist[1], GUIManager.Layers.seven, mat[1]);
			sprite_select = mgrinfo_icon[0].list_sprite[0];
			sprite_select.SetSize(1.6f, 1.6f);
			// Icon sprites start at index pic + 1 because index 0 is the selection frame; item.mat
			// must be 0 since mgrinfo_icon has one entry.
			foreach (RANKINFO item in RANKINFO.list)
			{
				list_sprite_icon.Add(mgrinfo_icon[item.mat].list_sprite[item.pic + 1]);
			}
			groupmove.Init(list_sprite_icon, 5, GUIGroupMove.EM_FIRSTTYPE.mid, list_sprite_icon[0].GetPos(), 210);
			if (MISSIONINFO.choose_mission != null)
			{
				// A negative index from GetIdx is clamped to 0, so the carousel starts on the
				// first map.
				int idx = Mathf.Max(0, RANKINFO.GetIdx(MISSIONINFO.choose_mission.id_mission));
				groupmove.GoTo(idx);
			}
			ShowUI();
		}
		else
		{
			mgrinfo_ui.Show();
			i = 0;
			for (; i < mgrinfo_icon.Length; i++)
			{
				mgrinfo_icon[i].Show();
			}
		}
		roleStarPlus = SAVEDATA.GetRoleStarPlus(SAVEDATA.data.select_role);
		playerInfo = PLAYERROLEINFO.GetData(SAVEDATA.data.select_role);
		SelectMap(groupmove.now_idx);
		CheckIn_Button();
		CheckIn_Iap();
		MyGameCenter.Set_LoggedCall(OnGameCenterLogCall);
	}

	/// <summary>
	/// Removes the login callback added in CheckIn so a hidden screen does not keep getting it.
	/// </summary>
	public override void CheckOut()
	{
		int i = 0;
		while (i < mgrinfo_icon.Length)
		{
			mgrinfo_icon[i].Hide();
			i++;
		}
		mgrinfo_ui.Hide();
		buttonTouch.SwitchAll(false);
		for (i = 0; i < (int)EM_TEXT.max; i++)
		{
			ManagerText.self.SetEnable(i, false);
		}
		base.CheckOut();
		MyGameCenter.Del_LoggedCall(OnGameCenterLogCall);
	}

	/// <summary>
	/// Returns keyState (the map state) unless a release or the back key picks another screen.
	/// Press scales a button to 1.2 and plays a sound, release on the same button restores size 1
	/// and acts, release elsewhere only restores size.
	/// </summary>
	public override int CheckButton()
	{
        EM_LobbyState lobbyState = (EM_LobbyState)keyState;
		buttonTouch.Check();
		if (buttonTouch.touchState == TOUCHSTATE.down)
		{
			int touchIndex = buttonTouch.touchIndex;
			if (touchIndex == (int)EM_UITouch.back)
			{
				list_sprite_ui[(int)EM_Sprite.back].SetSize(1.2f, 1.2f);
                SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == (int)EM_UITouch.iap)
			{
				list_sprite_ui[(int)EM_Sprite.iap].SetSize(1.2f, 1.2f);
                SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == (int)EM_UITouch.unlock)
			{
				list_sprite_ui[(int)EM_Sprite.unlock].SetSize(1.2f, 1.2f);
                SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == (int)EM_UITouch.achievement)
			{
				list_sprite_ui[(int)EM_Sprite.achievement].SetSize(1.2f, 1.2f);
                SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == (int)EM_UITouch.leaderboard)
			{
				list_sprite_ui[(int)EM_Sprite.leaderboard].SetSize(1.2f, 1.2f);
                SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == (int)EM_UITouch.facebook)
			{
				if (Global.LocalPath == "zh_CN/")
				{
					list_sprite_ui[(int)EM_Sprite.weibo].SetSize(1.2f, 1.2f);
				}
				else
				{
					list_sprite_ui[(int)EM_Sprite.facebook].SetSize(1.2f, 1.2f);
				}
                SoundPlay.Self.PlaySound("button");
            }
			else if (touchIndex == (int)EM_UITouch.twitter)
			{
				list_sprite_ui[(int)EM_Sprite.twitter].SetSize(1.2f, 1.2f);
                SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == (int)EM_UITouch.mail)
			{
				list_sprite_ui[(int)EM_Sprite.mail].SetSize(1.2f, 1.2f);
                SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == (int)EM_UITouch.select)
			{
				// Dragging hides the frame, lock and stars until the carousel settles; the
				// move-end callback is cleared so it cannot re-show the frame mid-drag.
				groupmove.DragDown();
				list_sprite_icon[0].Set_MoveEndCall(null);
				sprite_select.SetVisible(false);
				list_sprite_ui[(int)EM_Sprite.@lock].SetVisible(false);
				for (int i = 0; i < 3; i++)
				{
					list_sprite_ui[(int)EM_Sprite.stageStarBase01 + i].SetVisible(false);
					list_sprite_ui[(int)EM_Sprite.stageStar01 + i].SetVisible(false);
				}
			}
			else if (touchIndex == (int)EM_UITouch.stage)
			{
				list_sprite_ui[(int)EM_Sprite.go].SetSize(1.2f, 1.2f);
                SoundPlay.Self.PlaySound("button");
			}
		}
		else if (buttonTouch.touchState == TOUCHSTATE.sameup)
		{
			int touchIndex = buttonTouch.touchIndex;
			if (touchIndex == (int)EM_UITouch.back)
			{
				list_sprite_ui[(int)EM_Sprite.back].SetSize(1f, 1f);
				lobbyState = EM_LobbyState.role;
			}
			else if (touchIndex == (int)EM_UITouch.iap)
			{
				list_sprite_ui[(int)EM_Sprite.iap].SetSize(1f, 1f);
				lobbyState = EM_LobbyState.iap;
			}
			else if (touchIndex == (int)EM_UITouch.unlock)
			{
				list_sprite_ui[(int)EM_Sprite.unlock].SetSize(1f, 1f);
				// In lite builds the unlock button only shows the popup panel.
				if (Global.bLite)
				{
					MyPopPanel.CreatePanel(string.Empty, MyTips.GetTip(23), new string[2]
					{
						MyTips.GetTip(17),
						MyTips.GetTip(19)
					}, ManagerLobby.onLite);
				}
				else
				{
                    UnLock();
                }
			}
			else if (touchIndex == (int)EM_UITouch.achievement)
			{
				list_sprite_ui[(int)EM_Sprite.achievement].SetSize(1f, 1f);
				MyGameCenter.ShowAchievement();
			}
			else if (touchIndex == (int)EM_UITouch.leaderboard)
			{
				list_sprite_ui[(int)EM_Sprite.leaderboard].SetSize(1f, 1f);
				lobbyState = EM_LobbyState.score;
			}
			else if (touchIndex == (int)EM_UITouch.facebook)
			{
				// For locales not matched below url remains null when passed to
				// Application.OpenURL.
				string url = null;
				if (Global.LocalPath == "zh_CN/")
				{
					list_sprite_ui[(int)EM_Sprite.weibo].SetSize(1f, 1f);
					url = "http://e.weibo.com/examplestudio";
				}
				else
				{
					list_sprite_ui[(int)EM_Sprite.facebook].SetSize(1f, 1f);
					if (Global.LocalPath == "zh_TW/")
					{
						url = "https://www.facebook.com/examplestudiotc?refsrc=http%3A%2F%2Fwww.facebook.com%2Fexamplestudiotc&_rdr";
					}
					else if (Global.LocalPath == "En/")
					{
						url = "https://www.facebook.com/examplestudioen?refsrc=http%3A%2F%2Fwww.facebook.com%2Fexamplestudioen&_rdr";
					}
					else if (Global.LocalPath == "Ja/")
					{
						url = "https://www.facebook.com/examplestudioen?refsrc=http%3A%2F%2Fwww.facebook.com%2Fexamplestudioen&_rdr";
					}
				}
				Application.OpenURL(url);
			}
			else if (touchIndex == (int)EM_UITouch.twitter)
			{
				list_sprite_ui[(int)EM_Sprite.twitter].SetSize(1f, 1f);
				string url;
                if (Global.LocalPath == "Ja/")
                {
                    url = "https://twitter.com/ExampleStudiojp";
                }
                else
                {
                    url = "https://twitter.com/ExampleStudio";
                }
                Application.OpenURL(url);
			}
			else if (touchIndex == (int)EM_UITouch.mail)
			{
				list_sprite_ui[(int)EM_Sprite.mail].SetSize(1f, 1f);
				string url = "mailto:games@studio.example";
				Application.OpenURL(url);
			}
			else if (touchIndex == (int)EM_UITouch.select)
			{
				// The drag distance is converted to GUI coordinates before the carousel snaps, and
				// the new centre is selected. Re-arming onIconMoveEnd on the first icon brings the
				// frame back once the snap animation ends.
				groupmove.DragUp(iPhoneConver.ScreenPosToGm2Pos(buttonTouch.GetMove()).x);
				SelectMap(groupmove.now_idx);
				list_sprite_icon[0].Set_MoveEndCall(onIconMoveEnd);
				// A release without changing the selected map, while the unlock button is switched
				// on, counts as a tap on a locked map and tries to unlock it.
				if (!groupmove.IsDifference() && buttonTouch.GetSwitch(10))
				{
					UnLock();
				}
            }
			else if (touchIndex == (int)EM_UITouch.stage)
			{
				list_sprite_ui[(int)EM_Sprite.go].SetSize(1f, 1f);
				// In lite builds every mission other than the one id checked shows the popup panel
				// instead of loading Scene_Stage.
				if (Global.bLite && select_info.id_mission != 101001)
				{
					MyPopPanel.CreatePanel(string.Empty, MyTips.GetTip(23), new string[2]
					{
						MyTips.GetTip(17),
						MyTips.GetTip(19)
					}, ManagerLobby.onLite);
				}
				else
				{
					Application.LoadLevel("Scene_Stage");
				}
			}
		}
		else if (buttonTouch.touchState == TOUCHSTATE.anotherup)
		{
			int touchIndex = buttonTouch.touchIndex;
			if (touchIndex == (int)EM_UITouch.back)
			{
				list_sprite_ui[(int)EM_Sprite.back].SetSize(1f, 1f);
			}
			else if (touchIndex == (int)EM_UITouch.iap)
			{
				list_sprite_ui[(int)EM_Sprite.iap].SetSize(1f, 1f);
			}
			else if (touchIndex == (int)EM_UITouch.unlock)
			{
				list_sprite_ui[(int)EM_Sprite.unlock].SetSize(1f, 1f);
			}
			else if (touchIndex == (int)EM_UITouch.achievement)
			{
				list_sprite_ui[(int)EM_Sprite.achievement].SetSize(1f, 1f);
			}
			else if (touchIndex == (int)EM_UITouch.leaderboard)
			{
				list_sprite_ui[(int)EM_Sprite.leaderboard].SetSize(1f, 1f);
			}
			else if (touchIndex == (int)EM_UITouch.facebook)
			{
				if (Global.LocalPath == "zh_CN/")
				{
					list_sprite_ui[(int)EM_Sprite.weibo].SetSize(1f, 1f);
				}
				else
				{
					list_sprite_ui[(int)EM_Sprite.facebook].SetSize(1f, 1f);
				}
			}
			else if (touchIndex == (int)EM_UITouch.twitter)
			{
				list_sprite_ui[(int)EM_Sprite.twitter].SetSize(1f, 1f);
			}
			else if (touchIndex == (int)EM_UITouch.mail)
			{
				list_sprite_ui[(int)EM_Sprite.mail].SetSize(1f, 1f);
			}
			else if (touchIndex == (int)EM_UITouch.select)
			{
				// A drag that ends off the select area still snaps and selects, as in the
				// same-release case, but never triggers UnLock.
				groupmove.DragUp(iPhoneConver.ScreenPosToGm2Pos(buttonTouch.GetMove()).x);
				SelectMap(groupmove.now_idx);
				list_sprite_icon[0].Set_MoveEndCall(onIconMoveEnd);
				UnityEngine.Debug.Log("drag another up");
			}
			else if (touchIndex == (int)EM_UITouch.stage)
			{
				list_sprite_ui[(int)EM_Sprite.go].SetSize(1f, 1f);
			}
		}
		else if (buttonTouch.touchState == TOUCHSTATE.move)
		{
			int touchIndex = buttonTouch.touchIndex;
			if (touchIndex == (int)EM_UITouch.select)
			{
				groupmove.DragMove(iPhoneConver.ScreenPosToGm2Pos(buttonTouch.GetMove()).x);
			}
		}
		if (buttonTouch.Check_ButtonBack())
		{
			lobbyState = (EM_LobbyState)keyState;
			lobbyState = EM_LobbyState.role;
		}
		return (int)lobbyState;
	}

	/// <summary>
	/// Registered on the first icon after a drag release; shows the selection frame again.
	/// </summary>
	public virtual void onIconMoveEnd()
	{
		sprite_select.SetVisible(true);
	}

	/// <summary>
	/// Only back, select and leaderboard are turned on here; stage and unlock are set per map by
	/// Check_UnLock, iap by CheckIn_Iap, and achievement by the login callback.
	/// </summary>
	private void CheckIn_Button()
	{
		buttonTouch.Switch((int)EM_UITouch.back, true);
		buttonTouch.Switch((int)EM_UITouch.select, true);
		buttonTouch.Switch((int)EM_UITouch.leaderboard, true);
	}

	private void CheckIn_Iap()
	{
		if (MyGameSetting.bIap)
		{
			list_sprite_ui[(int)EM_Sprite.iap].SetVisible(true);
			buttonTouch.Switch((int)EM_UITouch.iap, true);
		}
	}

	/// <summary>
	/// The loop shows sprites 0 through kill except iap, then hides item, weapon, unlock, offerwall
	/// and stage again, so from that range only title, back, gold and kill stay visible.
	/// </summary>
	private void ShowUI()
	{
		for (int i = 0; i <= (int)EM_Sprite.kill; i++)
		{
			if (i != (int)EM_Sprite.iap)
			{
				list_sprite_ui[i].SetVisible(true);
			}
		}
		list_sprite_ui[(int)EM_Sprite.item].SetVisible(false);
		list_sprite_ui[(int)EM_Sprite.weapon].SetVisible(false);
		list_sprite_ui[(int)EM_Sprite.unlock].SetVisible(false);
		list_sprite_ui[(int)EM_Sprite.offerwall].SetVisible(false);
		list_sprite_ui[(int)EM_Sprite.stage].SetVisible(false);
		list_sprite_ui[(int)EM_Sprite.stageStarBase01].SetVisible(true);
		list_sprite_ui[(int)EM_Sprite.stageStarBase02].SetVisible(true);
		list_sprite_ui[(int)EM_Sprite.stageStarBase03].SetVisible(true);
		sprite_select.SetVisible(true);
		list_sprite_ui[(int)EM_Sprite.title_map].SetVisible(true);
		list_sprite_ui[(int)EM_Sprite.go].SetVisible(true);
		list_sprite_ui[(int)EM_Sprite.leaderboard].SetVisible(true);
	}

	/// <summary>
	/// Assumes idx is within RANKINFO.list. When MISSIONINFO.GetData returns null nothing is
	/// updated, leaving the previous map's text and buttons.
	/// </summary>
	private void SelectMap(int idx)
	{
		select_info = MISSIONINFO.GetData(RANKINFO.list[idx].id);
		if (select_info != null)
		{
			int status = Check_UnLock(select_info);
			CAPTIONDETAIL detail = CAPTIONDETAIL.GetData(select_info.id_mission, ManagerLobby.list_mapcaption);
			ManagerText.self.SetText((int)EM_TEXT.name, detail.name);
			// The id divided by 1000 selects the star score entry, e.g. a mission id of 203002
			// gives 203.
			ManagerText.self.SetText((int)EM_TEXT.type, ColdText.Combine(detail.loadown, playerInfo.GetStarNeedScore(select_info.id_mission / 1000)));
			// Only a status of 2 records this map as MISSIONINFO.choose_mission and hides the
			// price; any other status shows the price combined with term_count.
			if (status == 2)
			{
				ManagerText.self.SetEnable((int)EM_TEXT.price, false);
				MISSIONINFO.choose_mission = select_info;
			}
			else
			{
				ManagerText.self.SetText((int)EM_TEXT.price, ColdText.Combine(detail.price, select_info.term_count));
			}
			Vector2 pos = dd_role.Get_OtherPos((int)EM_OTHERPOS.caption_wh);
			text_wrap.SetWrap(pos.x, pos.y, detail.caption);
			ManagerText.self.SetText((int)EM_TEXT.caption, text_wrap.GetPageText(0));
			// Three stars per map, checked against ids id_mission, id_mission + 1 and id_mission +
			// 2; a null roleStarPlus hides all three.
			for (int i = 0; i < 3; i++)
			{
				if (roleStarPlus != null && roleStarPlus.IsStarGet(select_info.id_mission + i))
				{
					list_sprite_ui[(int)EM_Sprite.stageStar01 + i].SetVisible(true);
				}
				else
				{
					list_sprite_ui[(int)EM_Sprite.stageStar01 + i].SetVisible(false);
				}
				list_sprite_ui[(int)EM_Sprite.stageStarBase01 + i].SetVisible(true);
			}
		}
	}

	/// <summary>
	/// Status 2 enables the go button in white and hides the lock and unlock sprites; any other
	/// value greys go, disables it, and shows lock and unlock with the unlock button enabled. The
	/// status is returned unchanged.
	/// </summary>
	private int Check_UnLock(MISSIONINFO check_info)
	{
		int stageStatus = SAVEDATA.CheckStageStatus(check_info.term, check_info.term_count, check_info.id_mission);
		if (stageStatus == 2)
		{
			buttonTouch.Switch((int)EM_UITouch.stage, true);
			list_sprite_ui[(int)EM_Sprite.go].SetColor(Color.white);
			buttonTouch.Switch((int)EM_UITouch.unlock, false);
			list_sprite_ui[(int)EM_Sprite.unlock].SetVisible(false);
			list_sprite_ui[(int)EM_Sprite.@lock].SetVisible(false);
		}
		else
		{
			list_sprite_ui[(int)EM_Sprite.unlock].SetVisible(true);
			list_sprite_ui[(int)EM_Sprite.unlock].SetColor(Color.white);
			buttonTouch.Switch((int)EM_UITouch.stage, false);
			list_sprite_ui[(int)EM_Sprite.go].SetColor(Color.gray);
			list_sprite_ui[(int)EM_Sprite.@lock].SetVisible(true);
			buttonTouch.Switch((int)EM_UITouch.unlock, true);
		}
		return stageStatus;
	}

	/// <summary>
	/// Re-reads the status instead of trusting the button state. Status 0 opens billing with the
	/// mission id as a string, status 1 unlocks directly, any other value does nothing.
	/// </summary>
	public virtual void UnLock()
	{
		var self = this;
		int num = SAVEDATA.CheckStageStatus(select_info.term, select_info.term_count, select_info.id_mission);
		switch (num)
		{
		case 0:
			if (Global.bLite)
			{
				MyPopPanel.CreatePanel(string.Empty, MyTips.GetTip(23), new string[2]
				{
					MyTips.GetTip(17),
					MyTips.GetTip(19)
				}, ManagerLobby.onLite);
			}
			else
			{
				ChinaMobileTool.self.Show((string)ChinaMobileTool.tableCommodity["map"], RuntimeServices.op_Addition(string.Empty, select_info.id_mission), self.OnCMBillingMap);
			}
			break;
		case 1:
			if (Global.bLite)
			{
				MyPopPanel.CreatePanel(string.Empty, MyTips.GetTip(23), new string[2]
				{
					MyTips.GetTip(17),
					MyTips.GetTip(19)
				}, ManagerLobby.onLite);
			}
			else
			{
				// Gold and kill are saved with the stage, then the kill (0) and gold (1) texts are
				// refreshed and the price text (4) is hidden.
				SAVEDATA.UnLockStage(select_info.term, select_info.term_count, select_info.id_mission);
				GameSaveLoad.SaveGold();
				GameSaveLoad.SaveKill();
				if (!select_info.reply)
				{
					GameSaveLoad.SaveStage();
				}
				ManagerText.self.SetEnable(4, false);
				ManagerText.self.SetText(0, RuntimeServices.op_Addition(string.Empty, SAVEDATA.getKill()));
				ManagerText.self.SetText(1, RuntimeServices.op_Addition(string.Empty, SAVEDATA.data.AllGold()));
				MISSIONINFO.choose_mission = select_info;
				// Re-running Check_UnLock switches the buttons to the unlocked layout.
				self.Check_UnLock(select_info);
			}
			// Plays in both branches of case 1, including the lite popup.
			SoundManager.CreateOnceAudio(SoundPlay.Self.Get_Sound("unlock"), SoundManager.vol_sound, "stageunlock#");
			break;
		}
	}

	/// <summary>
	/// Called by the billing tool with its result flag; the code treats every call as a successful
	/// purchase and unlocks select_info.
	/// </summary>
	public virtual void OnCMBillingMap(string flag)
	{
		var self = this;
		UnityEngine.Debug.Log(RuntimeServices.op_Addition("OnCMBillingMap Success : ", flag));
		SAVEDATA.UnLockStage(new int[1], new int[1], select_info.id_mission);
		if (!select_info.reply)
		{
			GameSaveLoad.SaveStage();
		}
		ManagerText.self.SetEnable(4, false);
		MISSIONINFO.choose_mission = select_info;
		self.Check_UnLock(select_info);
	}

	/// <summary>
	/// Only the sprite colour follows the login state when the screen is disabled; the achievement
	/// button is switched only while this component is enabled.
	/// </summary>
	public virtual void OnGameCenterLogCall(bool bLog)
	{
		if (bLog)
		{
			list_sprite_ui[(int)EM_Sprite.achievement].SetColor(Color.white);
			if (enabled)
			{
				buttonTouch.Switch((int)EM_UITouch.achievement, true);
			}
		}
		else
		{
			list_sprite_ui[(int)EM_Sprite.achievement].SetColor(Color.gray);
			if (enabled)
			{
				buttonTouch.Switch((int)EM_UITouch.achievement, false);
			}
		}
	}
}
