/*
 * Drives the lobby screen where the player browses, unlocks and picks a playable role, and the
 * buttons around it. Init loads three texture and plist sets and makes their materials. CheckIn
 * then builds the sprite lists once, binds them to a horizontal icon carousel and selects the
 * saved role. CheckButton is polled for touches and returns the lobby state to switch to.
 * SelectRole and Check_UnLock refresh the texts, buttons and the saved selection. UnLock spends
 * kills or gold, or falls back to carrier billing, and UnLockSuccess records the new role. Static
 * callbacks turn offer-wall balance into gold.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LobbyRole : BaseUIClass
{
	/// <summary>
	/// Get_OtherPos(0) in SelectRole reads the caption_wh slot, and its x and y are passed to
	/// text_wrap.SetWrap as the caption's wrap size.
	/// </summary>
	[Serializable]
	public enum EM_OTHERPOS
	{
		caption_wh,
		max
	}

	/// <summary>
	/// Each position is used as a raw integer index into list_sprite_ui throughout this class. For
	/// example, 23 is upgrade and 32 is nopoint.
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
		nouse1,
		nouse2,
		nouse3,
		upgrade,
		star,
		roleHelp,
		stageStarBase01,
		stageStarBase02,
		stageStarBase03,
		stageStar01,
		stageStar02,
		stageStar03,
		nopoint,
		max
	}

	/// <summary>
	/// Positions match the ManagerText ids written here: 0 kills, 1 gold, 2 name, 3 the count line,
	/// 4 price, 5 caption and 6 points.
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
		point,
		max
	}

	/// <summary>
	/// Positions are the raw touch indices tested in CheckButton and Switch, so 13 is the carousel
	/// drag area and 16 is upgrade. Init registers max (17) touch areas.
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
		upgrade,
		max
	}

	/// <summary>
	/// Holds the main UI sprites built from texture set 0. list_sprite_ui is its sprite list.
	/// </summary>
	private GUIMgrInfo mgrinfo_ui;

	private List<GM2GUITouchAI> list_sprite_ui;

	private GM2GUITouchAI sprite_select;

	/// <summary>
	/// Either the offerwall sprite or the nopoint sprite, chosen once by ManagerAd.CanGetPoint().
	/// All offer-wall press feedback goes through this reference.
	/// </summary>
	private GM2GUITouchAI spriteOfferWall;

	/// <summary>
	/// Two icon sprite lists, one per icon texture. PLAYERROLEINFO.mat picks the list and pic picks
	/// the sprite.
	/// </summary>
	private GUIMgrInfo[] mgrinfo_role;

	private List<GM2GUITouchAI> list_sprite_role;

	private int select_index;

	/// <summary>
	/// The role shown at the carousel's current index. It is read by UnLock, MMBillingHero and
	/// UnLockSuccess, so SelectRole must have run first.
	/// </summary>
	private PLAYERROLEINFO select_info;

	private GUIGroupMove groupmove;

	private DDLobbyRole dd_role;

	private WrapFeedText text_wrap;

	/// <summary>
	/// SelectRole copies unlock_count here. MMBillingHero resets it to -1 before billing, so
	/// UnLockSuccess passes -1 to UnLockRole for billed unlocks.
	/// </summary>
	private int realUnLockCount;

	/// <summary>
	/// Carries the balance from OnGetBalanceSuccess to OnConsumeSuccess, because the consume
	/// callback takes no amount.
	/// </summary>
	[NonSerialized]
	private static int consume;

	public LobbyRole()
	{
		mgrinfo_ui = new GUIMgrInfo();
		list_sprite_role = new List<GM2GUITouchAI>();
		groupmove = new GUIGroupMove();
		dd_role = new DDLobbyRole();
		realUnLockCount = -1;
	}

	public override void Init(MyTouchRect[] touchRect, UnityScript.Lang.Array[] list_info_tex, UnityScript.Lang.Array[] list_info_plist)
	{
		Set_Touch((int)EM_UITouch.max, "role");
		// Slot 0 holds the UI atlas, and slots 1 and 2 hold the two role-icon atlases. The
		// material array below uses the same order.
		this.list_info_tex = new UnityScript.Lang.Array[3];
		this.list_info_plist = new UnityScript.Lang.Array[3];
		for (int index = 0; index < 3; index++)
		{
			this.list_info_tex[index] = new UnityScript.Lang.Array();
			this.list_info_plist[index] = new UnityScript.Lang.Array();
		}
		ImageLoad.self.Read_tex("role", this.list_info_tex[0]);
		ImageLoad.self.Read_tex("iconrole00", this.list_info_tex[1]);
		ImageLoad.self.Read_tex("iconrole01", this.list_info_tex[2]);
		ImageLoad.self.Read_plist("role00", this.list_info_plist[0]);
		ImageLoad.self.Read_plist("iconrole00", this.list_info_plist[1]);
		ImageLoad.self.Read_plist("iconrole01", this.list_info_plist[2]);
		keyState = (int)EM_LobbyState.role;
		mat = new UnityEngine.Material[3];
		mat[0] = ImageLoad.self.Create_Material();
		mat[1] = ImageLoad.self.Create_Material();
		mat[2] = ImageLoad.self.Create_Material();
		mgrinfo_role = new GUIMgrInfo[2];
		dd_role.Init();
		// Text object 5 is the caption. It gets a WrapFeedText component, which is added only if
		// one is not already attached.
		GUITextObj tObj = ManagerText.self.GetTextObj(5);
		text_wrap = (WrapFeedText)tObj.gameObject.GetComponent(typeof(WrapFeedText));
		if (text_wrap == null)
		{
			text_wrap = (WrapFeedText)tObj.gameObject.AddComponent(typeof(WrapFeedText));
		}
	}

	public override void CheckIn()
	{
		base.CheckIn();
		// Binds text objects 0 to 6 to dd_role on every check-in, not only the first.
		for (int index = 0; index < 7; index++)
		{
			GUITextObj tObj = ManagerText.self.GetTextObj(index);
			dd_role.Set_TextInfo(index, tObj);
		}
		ManagerText.self.SetText(0, string.Empty + SAVEDATA.getKill());
		ManagerText.self.SetText(1, string.Empty + SAVEDATA.data.AllGold());
		mat[0].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "role00");
		mat[1].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "iconrole00");
		mat[2].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "iconrole01");
		// The sprite lists are created only on the first check-in. Later check-ins just show the
		// existing lists again.
		if (!bFirst_CheckIn)
		{
			bFirst_CheckIn = true;
			mgrinfo_ui = ImageLoad.self.Create_SpriteList("ui_role", list_info_tex[0], list_info_plist[0], GUIManager.Layers.popup01, mat[0]);
			list_sprite_ui = mgrinfo_ui.list_sprite;
			list_sprite_ui[2].SetSize(1f, 1f);
			list_sprite_ui[3].SetSize(1f, 1f);
			// The offer-wall button shows sprite 5 when points can be earned, and sprite 32
			// otherwise.
			if (ManagerAd.CanGetPoint())
			{
				spriteOfferWall = list_sprite_ui[5];
			}
			else
			{
				spriteOfferWall = list_sprite_ui[32];
			}
			mgrinfo_role[0] = ImageLoad.self.Create_SpriteList("icon_role00", list_info_tex[1], list_info_plist[1], GUIManager.Layers.popup02, mat[1]);
			mgrinfo_role[1] = ImageLoad.self.Create_SpriteList("icon_role01", list_info_tex[2], list_info_plist[2], GUIManager.Layers.popup02, mat[2]);
			// The selection frame reuses the first sprite of icon list 0, enlarged to 1.2.
			sprite_select = mgrinfo_role[0].list_sprite[0];
			sprite_select.SetSize(1.2f, 1.2f);
			// The carousel order follows PLAYERROLEINFO.list, so a carousel index is also an index
			// into that list.
			foreach (PLAYERROLEINFO roleInfo in PLAYERROLEINFO.list)
			{
				list_sprite_role.Add(mgrinfo_role[roleInfo.mat].list_sprite[roleInfo.pic]);
			}
			groupmove.Init(list_sprite_role, 5, GUIGroupMove.EM_FIRSTTYPE.mid, list_sprite_role[0].GetPos(), 210);
			ShowUI();
			Set_IapSpriteScale();
			ManagerAd.GetBalance(OnGetBalanceSuccess);
		}
		else
		{
			mgrinfo_role[0].Show();
			mgrinfo_role[1].Show();
			mgrinfo_ui.Show();
		}
		// If the saved role is not found and the index comes back negative, Max clamps it to 0, so
		// the first role is selected.
		int roleIndex = Mathf.Max(0, PLAYERROLEINFO.GetIdx(SAVEDATA.data.select_role));
		groupmove.GoTo(roleIndex);
		SelectRole(groupmove.now_idx);
		CheckIn_Button();
		CheckIn_Iap();
		MyGameCenter.Set_LoggedCall(OnGameCenterLogCall);
	}

	public override void CheckOut()
	{
		// Undoes CheckIn: hides sprites, switches off every touch area and texts 0 to 6, then
		// unregisters the Game Center callback added in CheckIn.
		mgrinfo_role[0].Hide();
		mgrinfo_role[1].Hide();
		mgrinfo_ui.Hide();
		buttonTouch.SwitchAll(false);
		for (int index = 0; index < 7; index++)
		{
			ManagerText.self.SetEnable(index, false);
		}
		base.CheckOut();
		MyGameCenter.Del_LoggedCall(OnGameCenterLogCall);
	}

	/// <summary>
	/// Touch handling runs in four phases. Down enlarges the pressed sprite to 1.2 and plays a
	/// click. Sameup restores the size and runs the action. Anotherup, a release off the button,
	/// only restores the size. Move drags the carousel. The return value stays keyState (role)
	/// unless an action picks another EM_LobbyState.
	/// </summary>
	public override int CheckButton()
	{
		bool flag = true;
		EM_LobbyState lobbyState = (EM_LobbyState)keyState;
		buttonTouch.Check();
		if (buttonTouch.touchState == TOUCHSTATE.down)
		{
			int touchIndex = buttonTouch.touchIndex;
			if (touchIndex == 0)
			{
				list_sprite_ui[1].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 1)
			{
				list_sprite_ui[2].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 2)
			{
				list_sprite_ui[3].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 16)
			{
				list_sprite_ui[23].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 5)
			{
				list_sprite_ui[6].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 10)
			{
				list_sprite_ui[7].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 6)
			{
				list_sprite_ui[12].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 7)
			{
				list_sprite_ui[19].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 8)
			{
				// The social button uses sprite 17 for zh_CN and sprite 14 for all other locales.
				// The up phases keep the same split.
				if (Global.LocalPath == "zh_CN/")
				{
					list_sprite_ui[17].SetSize(1.2f, 1.2f);
				}
				else
				{
					list_sprite_ui[14].SetSize(1.2f, 1.2f);
				}
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 9)
			{
				list_sprite_ui[15].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 12)
			{
				list_sprite_ui[16].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 13)
			{
				// While dragging, the move-end callback is cleared, and the selection frame, lock
				// icon and point star are hidden. The point text is blanked.
				groupmove.DragDown();
				list_sprite_role[0].Set_MoveEndCall(null);
				sprite_select.SetVisible(false);
				list_sprite_ui[10].SetVisible(false);
				list_sprite_ui[24].SetVisible(false);
				ManagerText.self.SetText(6, string.Empty);
			}
			else if (touchIndex == 3)
			{
				list_sprite_ui[4].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 14)
			{
				list_sprite_ui[11].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 15)
			{
				list_sprite_ui[18].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 4)
			{
				spriteOfferWall.SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if (touchIndex == 11)
			{
				list_sprite_ui[25].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
		}
		else if (buttonTouch.touchState == TOUCHSTATE.sameup)
		{
			int touchIndex = buttonTouch.touchIndex;
			if (touchIndex == 0)
			{
				list_sprite_ui[1].SetSize(1f, 1f);
				Application.LoadLevel("Scene_MainMenu");
			}
			else if (touchIndex == 1)
			{
				list_sprite_ui[2].SetSize(1f, 1f);
				lobbyState = EM_LobbyState.item;
			}
			else if (touchIndex == 2)
			{
				list_sprite_ui[3].SetSize(1f, 1f);
				lobbyState = EM_LobbyState.weapon;
			}
			else if (touchIndex == 16)
			{
				list_sprite_ui[23].SetSize(1f, 1f);
				lobbyState = EM_LobbyState.upgrade;
			}
			else if (touchIndex == 5)
			{
				list_sprite_ui[6].SetSize(1f, 1f);
				lobbyState = EM_LobbyState.iap;
			}
			else if (touchIndex == 10)
			{
				list_sprite_ui[7].SetSize(1f, 1f);
				// The lite build shows a popup handled by ManagerLobby.onLite instead of
				// unlocking.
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
					UnLock(true);
				}
			}
			else if (touchIndex == 6)
			{
				list_sprite_ui[12].SetSize(1f, 1f);
				MyGameCenter.ShowAchievement();
			}
			else if (touchIndex == 7)
			{
				list_sprite_ui[19].SetSize(1f, 1f);
				MyPopPanel.CreatePanel(string.Empty, MyTips.GetTip(37), new string[2]
				{
					MyTips.GetTip(33),
					MyTips.GetTip(19)
				}, onGift);
			}
			else if (touchIndex == 8)
			{
				// The page opened depends on Global.LocalPath. A locale not listed leaves strURL
				// null.
				string strURL = null;
				if (Global.LocalPath == "zh_CN/")
				{
					list_sprite_ui[17].SetSize(1f, 1f);
					strURL = "http://e.weibo.com/belvotro";
				}
				else
				{
					list_sprite_ui[14].SetSize(1f, 1f);
					if (Global.LocalPath == "zh_TW/")
					{
						strURL = "https://www.facebook.com/belvotrotc?refsrc=http%3A%2F%2Fwww.facebook.com%2Fbelvotrotc&_rdr";
					}
					else if (Global.LocalPath == "En/")
					{
						strURL = "https://www.facebook.com/belvotroen?refsrc=http%3A%2F%2Fwww.facebook.com%2Fbelvotroen&_rdr";
					}
					else if (Global.LocalPath == "Ja/")
					{
						strURL = "https://www.facebook.com/belvotroen?refsrc=http%3A%2F%2Fwww.facebook.com%2Fbelvotroen&_rdr";
					}
				}
				Application.OpenURL(strURL);
			}
			else if (touchIndex == 9)
			{
				string strURL = null;
				list_sprite_ui[15].SetSize(1f, 1f);
				if (Global.LocalPath == "Ja/")
				{
					strURL = "https://twitter.com/BelvoTrojp";
				}
				else
				{
					strURL = "https://twitter.com/BelvoTro";
				}
				Application.OpenURL(strURL);
			}
			else if (touchIndex == 12)
			{
				string strURL = null;
				list_sprite_ui[16].SetSize(1f, 1f);
				strURL = "mailto:games@belvotro.example";
				Application.OpenURL(strURL);
			}
			else if (touchIndex == 13)
			{
				// The drag offset is converted from screen to game coordinates before it is
				// applied. After the carousel settles, the move-end callback shows the selection
				// frame again.
				groupmove.DragUp(iPhoneConver.ScreenPosToGm2Pos(buttonTouch.GetMove()).x);
				SelectRole(groupmove.now_idx);
				list_sprite_role[0].Set_MoveEndCall(onIconMoveEnd);
				// When IsDifference() is false and touch 10 or 11 is active, UnLock(false) runs.
				// An affordable kill or gold cost then returns without spending, and any other
				// case opens billing.
				if (!groupmove.IsDifference())
				{
					if (buttonTouch.GetSwitch(10) == flag)
					{
						UnLock(false);
					}
					else if (buttonTouch.GetSwitch(11))
					{
						UnLock(false);
					}
				}
			}
			else if (touchIndex == 3)
			{
				list_sprite_ui[4].SetSize(1f, 1f);
				lobbyState = EM_LobbyState.map;
			}
			else if (touchIndex == 14)
			{
				GoStory();
				list_sprite_ui[11].SetSize(1f, 1f);
			}
			else if (touchIndex == 15)
			{
				GoStory();
				list_sprite_ui[18].SetSize(1f, 1f);
			}
			else if (touchIndex == 4)
			{
				spriteOfferWall.SetSize(1f, 1f);
				ManagerAd.ShowOfferWall(null, OnOfferWallDestroy);
			}
			else if (touchIndex == 11)
			{
				list_sprite_ui[25].SetSize(1f, 1f);
				UnLock(false);
			}
		}
		else if (buttonTouch.touchState == TOUCHSTATE.anotherup)
		{
			int touchIndex = buttonTouch.touchIndex;
			if (touchIndex == 0)
			{
				list_sprite_ui[1].SetSize(1f, 1f);
			}
			else if (touchIndex == 5)
			{
				list_sprite_ui[6].SetSize(1f, 1f);
			}
			else if (touchIndex == 1)
			{
				list_sprite_ui[2].SetSize(1f, 1f);
			}
			else if (touchIndex == 2)
			{
				list_sprite_ui[3].SetSize(1f, 1f);
			}
			else if (touchIndex == 16)
			{
				list_sprite_ui[23].SetSize(1f, 1f);
			}
			else if (touchIndex == 10)
			{
				list_sprite_ui[7].SetSize(1f, 1f);
			}
			else if (touchIndex == 6)
			{
				list_sprite_ui[12].SetSize(1f, 1f);
			}
			else if (touchIndex == 7)
			{
				list_sprite_ui[19].SetSize(1f, 1f);
			}
			else if (touchIndex == 8)
			{
				if (Global.LocalPath == "zh_CN/")
				{
					list_sprite_ui[17].SetSize(1f, 1f);
				}
				else
				{
					list_sprite_ui[14].SetSize(1f, 1f);
				}
			}
			else if (touchIndex == 9)
			{
				list_sprite_ui[15].SetSize(1f, 1f);
			}
			else if (touchIndex == 12)
			{
				list_sprite_ui[16].SetSize(1f, 1f);
			}
			else if (touchIndex == 13)
			{
				// A drag released outside the area still finishes the same way, but it never
				// triggers an unlock.
				groupmove.DragUp(iPhoneConver.ScreenPosToGm2Pos(buttonTouch.GetMove()).x);
				SelectRole(groupmove.now_idx);
				list_sprite_role[0].Set_MoveEndCall(onIconMoveEnd);
			}
			else if (touchIndex == 3)
			{
				list_sprite_ui[4].SetSize(1f, 1f);
			}
			else if (touchIndex == 14)
			{
				list_sprite_ui[11].SetSize(1f, 1f);
			}
			else if (touchIndex == 15)
			{
				list_sprite_ui[18].SetSize(1f, 1f);
			}
			else if (touchIndex == 4)
			{
				spriteOfferWall.SetSize(1f, 1f);
			}
			else if (touchIndex == 11)
			{
				list_sprite_ui[25].SetSize(1f, 1f);
			}
		}
		else if (buttonTouch.touchState == TOUCHSTATE.move)
		{
			int touchIndex = buttonTouch.touchIndex;
			if (touchIndex == 13)
			{
				groupmove.DragMove(iPhoneConver.ScreenPosToGm2Pos(buttonTouch.GetMove()).x);
			}
		}
		// The device back button leaves for the main menu whatever else was handled this frame.
		if (buttonTouch.Check_ButtonBack())
		{
			lobbyState = (EM_LobbyState)keyState;
			Application.LoadLevel("Scene_MainMenu");
		}
		return (int)lobbyState;
	}

	public virtual void onIconMoveEnd()
	{
		sprite_select.SetVisible(true);
	}

	private void CheckIn_Iap()
	{
		list_sprite_ui[6].SetVisible(true);
		buttonTouch.Switch(5, true);
	}

	private void CheckIn_Button()
	{
		buttonTouch.Switch(0, true);
		buttonTouch.Switch(1, true);
		buttonTouch.Switch(2, true);
		buttonTouch.Switch(16, true);
		buttonTouch.Switch(13, true);
		// The story2 and offer-wall buttons are active only when OfferWall_Type is nonzero. ShowUI
		// uses the same test for their sprites.
		if (MyGameSetting.OfferWall_Type != 0)
		{
			buttonTouch.Switch(15, true);
			buttonTouch.Switch(4, true);
		}
	}

	private void ShowUI()
	{
		// Shows sprites 0 to 4, 8 and 9. Sprites 5, 6 and 7 (offerwall, iap, unlock) are left to
		// their own checks.
		for (int index = 0; index <= 9; index++)
		{
			if (index == 5 || index == 6 || index == 7)
			{
				continue;
			}
			list_sprite_ui[index].SetVisible(true);
		}
		sprite_select.SetVisible(true);
		list_sprite_ui[23].SetVisible(true);
		if (MyGameSetting.OfferWall_Type != 0)
		{
			list_sprite_ui[18].SetVisible(true);
			spriteOfferWall.SetVisible(true);
			Set_OfferWallScale();
		}
	}

	private void Set_OfferWallScale()
	{
		// Builds 11 scale steps. First comes a 2-second hold at scale 1, enabled with key 0. Then
		// five disabled pairs follow: a 0.1-second grow to 1.2 with key 0, and a 0.2-second shrink
		// back with key 1.
		spriteOfferWall.Reset_ScaleAnimation(true);
		GUIScaleSimple scaleAnim = new GUIScaleSimple();
		scaleAnim.Init(2f, new Vector2(1f, 1f), new Vector2(1f, 1f));
		scaleAnim.Set_Key(0);
		scaleAnim.Set_Enabled(true);
		spriteOfferWall.Add_ScaleAnimation(scaleAnim);
		for (int index = 0; index < 5; index++)
		{
			scaleAnim = new GUIScaleSimple();
			scaleAnim.Init(0.1f, new Vector2(1f, 1f), new Vector2(1.2f, 1.2f));
			scaleAnim.Set_Key(0);
			scaleAnim.Set_Enabled(false);
			spriteOfferWall.Add_ScaleAnimation(scaleAnim);
			scaleAnim = new GUIScaleSimple();
			scaleAnim.Init(0.2f, new Vector2(1.2f, 1.2f), new Vector2(1f, 1f));
			scaleAnim.Set_Key(1);
			scaleAnim.Set_Enabled(false);
			spriteOfferWall.Add_ScaleAnimation(scaleAnim);
		}
	}

	public virtual void SelectRole(int idx)
	{
		// If GetData_index finds no role, nothing on screen changes and select_info stays null.
		select_info = PLAYERROLEINFO.GetData_index(idx);
		if (select_info == null)
		{
			return;
		}
		realUnLockCount = select_info.unlock_count;
		int unlockState = Check_UnLock(select_info);
		CAPTIONDETAIL detail = CAPTIONDETAIL.GetData(select_info.id, ManagerLobby.list_rolecaption);
		ManagerText.self.SetText(2, detail.name);
		// A negative state from Check_UnLock shows "Max" and hides the price. Otherwise the state
		// number and unlock_value are put into the text templates.
		if (unlockState < 0)
		{
			ManagerText.self.SetText(3, ColdText.Combine(detail.loadown, new string[] { "Max" }));
			ManagerText.self.SetEnable(4, false);
		}
		else
		{
			ManagerText.self.SetText(3, ColdText.Combine(detail.loadown, new int[] { unlockState }));
			ManagerText.self.SetText(4, ColdText.Combine(detail.price, new int[] { select_info.unlock_value }));
		}
		Vector2 otherPos = dd_role.Get_OtherPos(0);
		text_wrap.SetWrap(otherPos.x, otherPos.y, detail.caption);
		ManagerText.self.SetText(5, text_wrap.GetPageText(0));
		PLAYERUP playerUp = PLAYERUP.GetData(select_info.id);
		// A role with no PLAYERUP entry shows 0 points, for example "0 / 5" when max_point is 5.
		int point = 0;
		if (playerUp != null)
		{
			point = playerUp.point;
		}
		list_sprite_ui[24].SetVisible(true);
		ManagerText.self.SetText(6, string.Empty + point + " / " + select_info.max_point);
	}

	/// <summary>
	/// Updates buttons and icons from SAVEDATA.data.HasRole, returns that value, and may write
	/// select_role. A negative value hides every unlock control and enables play. Zero greys and
	/// disables play and shows the lock. Positive enables play. Any non-negative value saves the
	/// role as selected only when it is positive.
	/// </summary>
	public virtual int Check_UnLock(PLAYERROLEINFO check_info)
	{
		int roleState = SAVEDATA.data.HasRole(check_info.id);
		if (roleState < 0)
		{
			SAVEDATA.data.select_role = check_info.id;
			buttonTouch.Switch(10, false);
			buttonTouch.Switch(11, false);
			buttonTouch.Switch(3, true);
			list_sprite_ui[4].SetColor(Color.white);
			list_sprite_ui[10].SetVisible(false);
			list_sprite_ui[7].SetVisible(false);
			list_sprite_ui[25].SetVisible(false);
		}
		else
		{
			// Roles with unlock_term 3 show the roleHelp button (touch 11, sprite 25) in place of
			// the unlock button (touch 10, sprite 7).
			if (check_info.unlock_term == 3)
			{
				buttonTouch.Switch(10, false);
				buttonTouch.Switch(11, true);
				list_sprite_ui[7].SetVisible(false);
				list_sprite_ui[25].SetVisible(true);
			}
			else
			{
				buttonTouch.Switch(11, false);
				list_sprite_ui[25].SetVisible(false);
				list_sprite_ui[7].SetVisible(true);
				buttonTouch.Switch(10, true);
				list_sprite_ui[7].SetColor(Color.white);
			}
			if (roleState == 0)
			{
				buttonTouch.Switch(3, false);
				list_sprite_ui[4].SetColor(Color.gray);
				list_sprite_ui[10].SetVisible(true);
			}
			else
			{
				buttonTouch.Switch(3, true);
				list_sprite_ui[4].SetColor(Color.white);
				list_sprite_ui[10].SetVisible(false);
				SAVEDATA.data.select_role = check_info.id;
			}
		}
		return roleState;
	}

	/// <summary>
	/// Term 0 compares kills and term 1 compares all gold against unlock_value. Term 2 always
	/// passes, and any other term fails.
	/// </summary>
	public virtual bool Check_UnLockButton(PLAYERROLEINFO check_info)
	{
		bool result = false;
		switch (check_info.unlock_term)
		{
		case 0:
			if (SAVEDATA.getKill() >= check_info.unlock_value)
			{
				result = true;
			}
			break;
		case 1:
			if (SAVEDATA.data.AllGold() >= check_info.unlock_value)
			{
				result = true;
			}
			break;
		case 2:
			result = true;
			break;
		}
		return result;
	}

	public virtual void UnLock(bool canUseVM)
	{
		bool unlocked = false;
		// Only terms 0 and 1 can be paid in game. Any other term, or a balance below unlock_value,
		// goes to MMBillingHero.
		switch (select_info.unlock_term)
		{
		case 0:
			if (SAVEDATA.getKill() >= select_info.unlock_value)
			{
				if (!canUseVM)
				{
					return;
				}
				// Spends the cost as a negative kill change, saves it and refreshes text 0. For
				// example, 500 kills with unlock_value 300 leaves 200.
				SAVEDATA.showMeIapKill(-select_info.unlock_value);
				GameSaveLoad.SaveKill();
				ManagerText.self.SetText(0, string.Empty + SAVEDATA.getKill());
				unlocked = true;
			}
			break;
		case 1:
			if (SAVEDATA.data.AllGold() >= select_info.unlock_value)
			{
				if (!canUseVM)
				{
					return;
				}
				SAVEDATA.data.Show_me_gold(-select_info.unlock_value);
				GameSaveLoad.SaveGold();
				ManagerText.self.SetText(1, string.Empty + SAVEDATA.data.AllGold());
				unlocked = true;
			}
			break;
		}
		if (!unlocked)
		{
			MMBillingHero();
		}
		else
		{
			UnLockSuccess();
		}
	}

	public virtual void UnLockSuccess()
	{
		// Hides the price, records the role with realUnLockCount, and reselects so buttons and
		// texts match the new state. It then saves roles and upgrades, and reports the unlock to
		// analytics and Game Center.
		ManagerText.self.SetEnable(4, false);
		SAVEDATA.data.UnLockRole(select_info.id, realUnLockCount);
		SelectRole(groupmove.now_idx);
		GameSaveLoad.SaveOwnRole();
		GameSaveLoad.SaveUp();
		ManagerGoogleAnalytics.Send_Analytics_Unlock(EM_ANALYTICSACTION.character, select_info.id);
		MyGameCenter.reportAchievement(select_info.id);
		SoundManager.CreateOnceAudio(SoundPlay.Self.Get_Sound("unlock"), SoundManager.vol_sound, "roleunlock#" + select_info.id);
	}

	public virtual void OnCMBillingCharacter(string flag)
	{
		UnLockSuccess();
	}

	public virtual void OnRoleHelpFinish(int index)
	{
		MMBillingHero();
	}

	public virtual void MMBillingHero()
	{
		// Maps the role id to a commodity key in ChinaMobileTool.tableCommodity. Ids not listed
		// keep "hero01".
		string key = "hero01";
		switch (select_info.id)
		{
		case 6030001:
		case 6040002:
		case 6030002:
		case 6040003:
			key = "hero01";
			break;
		case 6040004:
		case 6030003:
		case 6040005:
		case 6030004:
			key = "hero02";
			break;
		case 6040006:
		case 6030005:
		case 6040007:
		case 6030006:
			key = "hero03";
			break;
		}
		realUnLockCount = -1;
		// OnCMBillingCharacter is the completion callback, and it leads to UnLockSuccess for the
		// still-selected role.
		ChinaMobileTool.self.Show((string)ChinaMobileTool.tableCommodity[key], string.Empty + select_info.id, OnCMBillingCharacter);
	}

	public virtual void GoStory()
	{
		string strURL = null;
		if (Global.LocalPath == "zh_TW/")
		{
			strURL = "http://twfantashooting.blogspot.com/";
		}
		else if (Global.LocalPath == "En/")
		{
			strURL = "http://fantashooting.blogspot.com/";
		}
		else if (Global.LocalPath == "zh_CN/")
		{
			strURL = "http://scfantashooting.blogspot.com/";
		}
		else if (Global.LocalPath == "Ja/")
		{
			strURL = "http://fantashooting.blogspot.com/";
		}
		Application.OpenURL(strURL);
	}

	public virtual void OnGameCenterLogCall(bool bLog)
	{
		// The achievement sprite is tinted by login state in either case. Touch 6 is switched only
		// while enabled is true.
		if (bLog)
		{
			list_sprite_ui[12].SetColor(Color.white);
			if (enabled)
			{
				buttonTouch.Switch(6, true);
			}
		}
		else
		{
			list_sprite_ui[12].SetColor(Color.gray);
			if (enabled)
			{
				buttonTouch.Switch(6, false);
			}
		}
	}

	public virtual void onGift(int index)
	{
		string strURL = null;
		// Index 0 opens a store gift page picked by device type. Index 1 does nothing.
		switch (index)
		{
		case 0:
			if (MyDevice.Type == DEVICETYPE.iPad)
			{
				strURL = "https://buy.itunes.apple.com/WebObjects/MZFinance.woa/wa/giftSongsWizard?gift=1&salableAdamId=IPAD_APP_STORE_ID&productType=C&pricingParameter=STDQ";
			}
			else
			{
				strURL = "https://buy.itunes.apple.com/WebObjects/MZFinance.woa/wa/giftSongsWizard?gift=1&salableAdamId=IPHONE_APP_STORE_ID&productType=C&pricingParameter=STDQ";
			}
			Application.OpenURL(strURL);
			break;
		case 1:
			break;
		}
	}

	private void Set_IapSpriteScale()
	{
		GM2GUITouchAI iapSprite = list_sprite_ui[6];
		iapSprite.Reset_ScaleAnimation(true);
		GUIScaleSimple scaleAnim = new GUIScaleSimple();
		scaleAnim.Init(2f, new Vector2(1f, 1f), new Vector2(1f, 1f));
		scaleAnim.Set_Key(0);
		scaleAnim.Set_Enabled(true);
		iapSprite.Add_ScaleAnimation(scaleAnim);
		for (int index = 0; index < 5; index++)
		{
			scaleAnim = new GUIScaleSimple();
			scaleAnim.Init(0.1f, new Vector2(1f, 1f), new Vector2(1.2f, 1.2f));
			scaleAnim.Set_Key(0);
			scaleAnim.Set_Enabled(false);
			iapSprite.Add_ScaleAnimation(scaleAnim);
			scaleAnim = new GUIScaleSimple();
			scaleAnim.Init(0.2f, new Vector2(1.2f, 1.2f), new Vector2(1f, 1f));
			scaleAnim.Set_Key(1);
			scaleAnim.Set_Enabled(false);
			iapSprite.Add_ScaleAnimation(scaleAnim);
		}
	}

	public override void OnApplicationPause(bool pause)
	{
		// On resume, the offer-wall balance is queried again, so points earned outside the app are
		// converted.
		if (!pause)
		{
			ManagerAd.GetBalance(OnGetBalanceSuccess);
		}
	}

	public static void OnGetBalanceSuccess(int amount)
	{
		// Only positive balances are consumed. The amount is stored in consume for
		// OnConsumeSuccess.
		if (amount > 0)
		{
			consume = amount;
			ManagerAd.Consume(consume, OnConsumeSuccess);
		}
	}

	public static void OnConsumeSuccess()
	{
		// Adds the consumed amount as gold, saves it, refreshes text 1 and shows a popup with the
		// amount.
		int amount = consume;
		SAVEDATA.data.Show_me_gold(amount);
		GameSaveLoad.SaveGold();
		ManagerText.self.SetText(1, string.Empty + SAVEDATA.data.AllGold());
		MyPopPanel.CreatePanel(string.Empty, MyTips.GetTip(24) + " " + amount + " !", new string[1]
		{
			"OK"
		}, null);
	}

	/// <summary>
	/// Closing the offer wall triggers the same balance check as resuming.
	/// </summary>
	public static void OnOfferWallDestroy()
	{
		ManagerAd.GetBalance(OnGetBalanceSuccess);
	}
}
