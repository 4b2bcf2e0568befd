/*
 * Drives a lobby screen where the player browses owned roles and raises each role's upgrade
 * levels, paying with kills or with a billing purchase. Init loads the four texture atlases and
 * their materials, and creates the text wrapper and the camera reference. Each CheckIn builds the
 * sprite lists on the first visit and only shows them again on later visits. It rebuilds the
 * owned-role carousel when the save data reports a new role, then selects the saved role.
 * CheckButton turns touch phases into size feedback, carousel drags, upgrade selection and
 * purchases, and returns the next lobby state. Every upgrade or reset writes the save data and
 * refreshes the shown levels, prices and star points.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Array = UnityScript.Lang.Array;

[Serializable]
public class LobbyUp : BaseUIClass
{
		/// <summary>
		/// Positions read from dd_up.Get_OtherPos: the caption wrap box, the carousel anchor, the
		/// side camera's position, and its viewport x and width.
		/// </summary>
		[Serializable]
		public enum EM_OTHERPOS
		{
				caption_wh,
				roleIcon,
                camera8,
                camera8Rect,
				max
		}
		/// <summary>
		/// Indices into list_sprite_ui, so the order must match the sprite order of the "ui_Up"
		/// sheet. star01..star09 and max01..max09 must stay contiguous, because code adds an
		/// upgrade's list position to star01 and max01.
		/// </summary>
		[Serializable]
		public enum EM_Sprite
		{
				fadeoutL,
				fadeoutR,
				title,
				back,
				iap,
				gold,
				kill,
				reset,
				select,
				upgrade,
				next,
				pre,
				baseName,
				basePoint,
				starRole,
				star01,
				star02,
				star03,
				star04,
				star05,
				star06,
				star07,
				star08,
				star09,
				max01,
				max02,
				max03,
				max04,
				max05,
				max06,
				max07,
				max08,
				max09,
				starHelp,
				max//34
		}
		
		/// <summary>
		/// Text slot indices passed to ManagerText. up01..up09 must stay contiguous, because each
		/// upgrade's level text is addressed as up01 plus its position in UPINFO.list.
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
				role_name,
				point,
				up01,
				up02,
				up03,
				up04,
				up05,
				up06,
				up07,
				up08,
				up09,
				max//17
		}
		
		/// <summary>
		/// Touch-region indices for buttonTouch; Init registers max of them. The before_rect entry
		/// for up00 is handed to guiGrid as its layout rect, and grid taps are hit-tested by the
		/// grid rather than by these indices.
		/// </summary>
		[Serializable]
		public enum EM_UITouch
		{
				back,
				iap,
				upgrade,
				next,
				pre,
				reset,
				up00,
				up01,
				up02,
				up03,
				up04,
				up05,
				up06,
				up07,
				up08,
				roleSelect,
				starHelp,
				max
		}
		GUIMgrInfo mgrinfo_ui = new GUIMgrInfo ();
		List<GM2GUITouchAI> list_sprite_ui;
		GUIMgrInfo mgrinfo_upIcon = new GUIMgrInfo ();
		/// <summary>
		/// Two role icon sheets; PLAYERROLEINFO.mat picks the sheet and PLAYERROLEINFO.pic picks
		/// the sprite within it.
		/// </summary>
		GUIMgrInfo[] mgrinfo_role;
		/// <summary>
		/// Filled in step with list_player_own, so index k is both the carousel sprite and the
		/// owned role id; groupmove.now_idx indexes both lists.
		/// </summary>
		List<GM2GUITouchAI> list_sprite_role = new List<GM2GUITouchAI> ();
		List<int> list_player_own = new List<int> ();
		GM2GUIGridAI guiGrid = new GM2GUIGridAI ();
		/// <summary>
		/// Position in UPINFO.list of the highlighted upgrade. It offsets the star, max and
		/// level-text slots and starts at 0.
		/// </summary>
		int select_index;
		PLAYERUP selectPlayerUp;
		UPINFO selectUp;
		PLAYERROLEINFO selectPlayerInfo;
		GUIGroupMove groupmove = new GUIGroupMove ();
		DDLobbyUp dd_up = new DDLobbyUp ();
		WrapFeedText text_wrap;
		/// <summary>
		/// Index i is shared by list_info_tex, list_info_plist and mat: 0 is the main UI, 1 the
		/// upgrade icons, and 2 and 3 the two role sheets.
		/// </summary>
		string[] texNames = {"roleskill","iconskill","iconrole00","iconrole01"};
		string[] textureNames = {"roleskill","iconskill","iconrole00","iconrole01"};
		/// <summary>
		/// Star total for the selected role. The remaining stars are shown as starMax minus
		/// selectPlayerUp.point.
		/// </summary>
		int starMax;
		public override void Init (MyTouchRect[] touchRect,Array[] list_info_tex, Array[] list_info_plist)
		{
				// Registers one touch region per EM_UITouch value before the atlas data is read.
				Set_Touch ((int)EM_UITouch.max, "roleskill");
				this.list_info_tex = new Array[texNames.Length];
				for (int i = 0; i < texNames.Length; i++) {
						this.list_info_tex [i] = new Array ();
						ImageLoad.self.Read_tex (texNames [i], this.list_info_tex [i]);
				}
				this.list_info_plist = new Array[textureNames.Length];
				mat = new Material[textureNames.Length];
				for (int i = 0; i < textureNames.Length; i++) {
						this.list_info_plist [i] = new Array ();
						ImageLoad.self.Read_plist (textureNames [i], this.list_info_plist [i]);
						mat [i] = ImageLoad.self.Create_Material ();
		
				}
				keyState = (int)EM_LobbyState.upgrade;
				mgrinfo_role = new GUIMgrInfo[2];
				dd_up.Init ();
				GUITextObj txt = ManagerText.self.GetTextObj ((int)EM_TEXT.caption);
				// The caption text needs a WrapFeedText to break long captions into pages, so one
				// is added when the object has none.
				text_wrap = (WrapFeedText)(txt.gameObject.GetComponent (typeof(WrapFeedText)));
				if (text_wrap == null)
						text_wrap = (WrapFeedText)(txt.gameObject.AddComponent (typeof(WrapFeedText)));
                transformCamera8 = GameObject.Find("GUICameraL8").transform;
                camera8 = (Camera)transformCamera8.GetComponent(typeof(Camera));
		}
        Transform transformCamera8;
        Camera camera8;
		public override void CheckIn ()
		{
				base.CheckIn ();
                Vector2 pos = dd_up.Get_OtherPos((int)EM_OTHERPOS.camera8);
                // Moves the side camera to the configured x,y at z -500 each time the screen
                // opens.
                transformCamera8.position = new Vector3(pos.x, pos.y, -500);
                pos = dd_up.Get_OtherPos((int)EM_OTHERPOS.camera8Rect);
                // The camera8Rect position is used as viewport x (pos.x) and width (pos.y), at
                // full height.
                camera8.rect = new Rect(pos.x, 0, pos.y, 1);
                for (int i = 0; i < (int)EM_TEXT.max; i++) {
						GUITextObj txt = ManagerText.self.GetTextObj (i);
						dd_up.Set_TextInfo (i, txt);
				}
				ManagerText.self.SetText ((int)EM_TEXT.kill, "" + SAVEDATA.getKill ());
				ManagerText.self.SetText ((int)EM_TEXT.gold, "" + SAVEDATA.data.AllGold ());
				// Textures are reassigned on every entry, while the materials themselves are
				// created once in Init.
				for (int i = 0; i < textureNames.Length; i++)
						mat [i].mainTexture = ImageLoad.self.Get_Texture (MyDevice.DevicePath + "UITexture/common/", textureNames [i]);
				// Sprite lists are created only on the first entry; later entries just show the
				// existing ones again.
				if (bFirst_CheckIn == false) {
						bFirst_CheckIn = true;
						mgrinfo_ui = ImageLoad.self.Create_SpriteList ("ui_Up", list_info_tex [0], list_info_plist [0], GUIManager.Layers.MsgDown2, mat [0]);
						list_sprite_ui = mgrinfo_ui.list_sprite;
						mgrinfo_upIcon = ImageLoad.self.Create_SpriteList ("up_icon_upgrade", list_info_tex [1], list_info_plist [1], GUIManager.Layers.MsgDown3, mat [1]);
						// Lays the upgrade icons out in a grid anchored at the up00 touch rect.
						guiGrid.Init (mgrinfo_upIcon.list_sprite, before_rect [(int)EM_UITouch.up00], 2, 5);
						guiGrid.Show ();
						mgrinfo_role [0] = ImageLoad.self.Create_SpriteList ("up_icon_role00", list_info_tex [2], list_info_plist [2], GUIManager.Layers.Menu3, mat [2]);
						mgrinfo_role [1] = ImageLoad.self.Create_SpriteList ("up_icon_role01", list_info_tex [3], list_info_plist [3], GUIManager.Layers.Menu3, mat [3]);
						ShowUI ();
				} else {
						mgrinfo_role [0].Show ();
						mgrinfo_role [1].Show ();
						mgrinfo_ui.Show ();
						mgrinfo_upIcon.Show ();
						guiGrid.Show ();
				}
				// Both role lists are rebuilt together, so their indices stay aligned, and only
				// when the save data reports a role not in list_player_own.
				if (SAVEDATA.HasNewRole (list_player_own)) {
						list_sprite_role.Clear ();
						list_player_own.Clear ();
						foreach (PLAYERROLEINFO roleInfo in PLAYERROLEINFO.list) {
								if (SAVEDATA.data.HasRole (roleInfo.id) != 0) {
										list_sprite_role.Add (mgrinfo_role [roleInfo.mat].list_sprite [roleInfo.pic]);
										list_player_own.Add (roleInfo.id);
								}
						}
						groupmove.Init (list_sprite_role, 1, GUIGroupMove.EM_FIRSTTYPE.mid, dd_up.Get_OtherPos ((int)EM_OTHERPOS.roleIcon), 210);
				}
				// Looks up the carousel position of the saved role. If that role is not owned, the
				// position stays -1 and is clamped to 0 below, which selects the first owned role.
				// This needs at least one owned role, because SelectRole indexes list_player_own.
				int roleIndex = -1;
				for (int i = 0; i < list_player_own.Count; i++) {
						if (list_player_own [i] == SAVEDATA.data.select_role) {
								roleIndex = i;
								break;
						}
				}
				
				roleIndex = Mathf.Max (0, roleIndex);
				groupmove.GoTo (roleIndex);
				SelectRole (groupmove.now_idx);
				CheckIn_Button ();
				Check_PageButton ();
				CheckIn_Iap ();
		}
		
		public override void CheckOut ()
		{
				mgrinfo_role [0].Hide ();
				mgrinfo_role [1].Hide ();
				mgrinfo_ui.Hide ();
				mgrinfo_upIcon.Hide ();
				guiGrid.Hide ();
				buttonTouch.SwitchAll (false);
				for (int i = 0; i < (int)EM_TEXT.max; i++)
						ManagerText.self.SetEnable (i, false);
				base.CheckOut ();
		}
		
		/// <summary>
		/// Touch phases: down enlarges the pressed button to 1.2 and plays a sound. sameup
		/// (released on the same button) restores the size and acts. anotherup (released elsewhere)
		/// only restores the size, except that a carousel drag still settles. move drags the
		/// carousel. The return value is keyState unless back or iap sets another lobby state.
		/// </summary>
		public override int CheckButton ()
		{
				EM_LobbyState moveState = (EM_LobbyState)keyState; 
				buttonTouch.Check ();
				if (buttonTouch.touchState == TOUCHSTATE.down) {
						int idx = buttonTouch.touchIndex;
						if (idx == (int)EM_UITouch.back) {
								list_sprite_ui [(int)EM_Sprite.back].SetSize (1.2f, 1.2f);
								SoundPlay.Self.PlaySound ("button");
						} else if (idx == (int)EM_UITouch.iap) {
								list_sprite_ui [(int)EM_Sprite.iap].SetSize (1.2f, 1.2f);
								SoundPlay.Self.PlaySound ("button");
						} else if (idx == (int)EM_UITouch.next) {
								list_sprite_ui [(int)EM_Sprite.next].SetSize (1.2f, 1.2f);
								SoundPlay.Self.PlaySound ("button");
						} else if (idx == (int)EM_UITouch.pre) {
								list_sprite_ui [(int)EM_Sprite.pre].SetSize (1.2f, 1.2f);
								SoundPlay.Self.PlaySound ("button");
						} else if (idx == (int)EM_UITouch.upgrade) {
								list_sprite_ui [(int)EM_Sprite.upgrade].SetSize (1.2f, 1.2f);
								SoundPlay.Self.PlaySound ("button");
						} else if (idx == (int)EM_UITouch.reset) {
								list_sprite_ui [(int)EM_Sprite.reset].SetSize (1.2f, 1.2f);
								SoundPlay.Self.PlaySound ("button");
						} else if (idx == (int)EM_UITouch.roleSelect) {
								groupmove.DragDown ();
						} else if (guiGrid.IsTouchInside (iPhoneConver.ConverScreenPos (buttonTouch.touchPos))) {
								int itemIndex = guiGrid.GetTouchedItemIndex (iPhoneConver.ConverScreenPos (buttonTouch.touchPos));
								if (itemIndex >= 0 && selectUpgrade (itemIndex))
										SoundPlay.Self.PlaySound ("button");
						}
				} else if (buttonTouch.touchState == TOUCHSTATE.sameup) {
						int idx = buttonTouch.touchIndex;
						if (idx == (int)EM_UITouch.back) {
								list_sprite_ui [(int)EM_Sprite.back].SetSize (1, 1);
								moveState = EM_LobbyState.role;
						} else if (idx == (int)EM_UITouch.iap) {
								list_sprite_ui [(int)EM_Sprite.iap].SetSize (1, 1);
								moveState = EM_LobbyState.iap;
						} else if (idx == (int)EM_UITouch.next) {
								list_sprite_ui [(int)EM_Sprite.next].SetSize (1, 1);
								groupmove.GoTo (groupmove.now_idx + 1);
								SelectRole (groupmove.now_idx);
								Check_PageButton ();
						} else if (idx == (int)EM_UITouch.pre) {
								list_sprite_ui [(int)EM_Sprite.pre].SetSize (1, 1);
								groupmove.GoTo (groupmove.now_idx - 1);
								SelectRole (groupmove.now_idx);
								Check_PageButton ();
						} else if (idx == (int)EM_UITouch.upgrade) {
								list_sprite_ui [(int)EM_Sprite.upgrade].SetSize (1, 1);
								upgrade (false);
						} else if (idx == (int)EM_UITouch.reset) {
                                list_sprite_ui[(int)EM_Sprite.reset].SetSize(1, 1);
                                // Opens a confirm popup whose message includes the current upgrade
                                // name. onReset receives the index of the pressed button.
                                MyPopPanel.CreatePanel(string.Empty, ColdText.Combine(MyTips.GetTip(32), ManagerText.self.GetText((int)EM_TEXT.name)), 
                                    new string[] { MyTips.GetTip(33), MyTips.GetTip(34) }, onReset);
                    } else if (idx == (int)EM_UITouch.roleSelect) {
								// The drag ends with the horizontal move converted to Gm2
								// coordinates, and the carousel index it settles on becomes the
								// selected role.
								groupmove.DragUp (iPhoneConver.ScreenPosToGm2Pos (buttonTouch.GetMove ()).x);
								SelectRole (groupmove.now_idx);
								Check_PageButton ();
						}
				} else if (buttonTouch.touchState == TOUCHSTATE.anotherup) {
						int idx = buttonTouch.touchIndex;
						if (idx == (int)EM_UITouch.back)
								list_sprite_ui [(int)EM_Sprite.back].SetSize (1, 1);
						else if (idx == (int)EM_UITouch.iap)
								list_sprite_ui [(int)EM_Sprite.iap].SetSize (1, 1);
						else if (idx == (int)EM_UITouch.next)
								list_sprite_ui [(int)EM_Sprite.next].SetSize (1, 1);
						else if (idx == (int)EM_UITouch.pre)
								list_sprite_ui [(int)EM_Sprite.pre].SetSize (1, 1);
						else if (idx == (int)EM_UITouch.upgrade)
								list_sprite_ui [(int)EM_Sprite.upgrade].SetSize (1, 1);
						else if (idx == (int)EM_UITouch.roleSelect) {
								groupmove.DragUp (iPhoneConver.ScreenPosToGm2Pos (buttonTouch.GetMove ()).x);
								SelectRole (groupmove.now_idx);
								Check_PageButton ();
						} else if (idx == (int)EM_UITouch.reset)
								list_sprite_ui [(int)EM_Sprite.reset].SetSize (1, 1);
				} else if (buttonTouch.touchState == TOUCHSTATE.move) {
						int idx = buttonTouch.touchIndex;
						if (idx == (int)EM_UITouch.roleSelect)
								groupmove.DragMove (iPhoneConver.ScreenPosToGm2Pos (buttonTouch.GetMove ()).x);
				}
				// The device back button also returns to the role screen.
				if (buttonTouch.Check_ButtonBack ())
						moveState = EM_LobbyState.role;
				return (int)moveState;
		}
		
		void CheckIn_Iap ()
		{
				if (MyGameSetting.bIap) {
						list_sprite_ui [(int)EM_Sprite.iap].SetVisible (true);
						buttonTouch.Switch ((int)EM_UITouch.iap, true);
				}
		}
		
		void CheckIn_Button ()
		{
				buttonTouch.Switch ((int)EM_UITouch.back, true);
				buttonTouch.Switch ((int)EM_UITouch.roleSelect, true);
		}
		
		/// <summary>
		/// The arrows hide at the ends of the carousel. With 3 owned roles at index 2, pre is shown
		/// and next is hidden; at index 0 it is the other way round.
		/// </summary>
		void Check_PageButton ()
		{
				if (groupmove.now_idx > 0) {
						buttonTouch.Switch ((int)EM_UITouch.pre, true);
						list_sprite_ui [(int)EM_Sprite.pre].SetVisible (true);
				} else {
						buttonTouch.Switch ((int)EM_UITouch.pre, false);
						list_sprite_ui [(int)EM_Sprite.pre].SetVisible (false);
				}
				if (groupmove.now_idx + 1 < list_sprite_role.Count) {
						buttonTouch.Switch ((int)EM_UITouch.next, true);
						list_sprite_ui [(int)EM_Sprite.next].SetVisible (true);
				} else {
						buttonTouch.Switch ((int)EM_UITouch.next, false);
						list_sprite_ui [(int)EM_Sprite.next].SetVisible (false);
				}
		}
		
		/// <summary>
		/// Only the fixed decorations are made visible here. Stars, max marks, the upgrade button,
		/// arrows and iap are toggled by the refresh methods.
		/// </summary>
		void ShowUI ()
		{
				list_sprite_ui [(int)EM_Sprite.title].SetVisible (true);
				list_sprite_ui [(int)EM_Sprite.back].SetVisible (true);
				list_sprite_ui [(int)EM_Sprite.gold].SetVisible (true);
				list_sprite_ui [(int)EM_Sprite.kill].SetVisible (true);
				list_sprite_ui [(int)EM_Sprite.select].SetVisible (true);
				list_sprite_ui [(int)EM_Sprite.reset].SetVisible (true);
				list_sprite_ui [(int)EM_Sprite.baseName].SetVisible (true);
				list_sprite_ui [(int)EM_Sprite.basePoint].SetVisible (true);
				list_sprite_ui [(int)EM_Sprite.starRole].SetVisible (true);
				list_sprite_ui [(int)EM_Sprite.fadeoutL].SetVisible (true);
				list_sprite_ui [(int)EM_Sprite.fadeoutR].SetVisible (true);
		}
		
		/// <summary>
		/// An idx of -1 refreshes the current selection, falling back to 0 when select_index is
		/// negative. Tapping the selected index again tries a purchase through upgrade(true) and
		/// skips the refresh. The result reports whether the selection path ran.
		/// </summary>
		public virtual bool selectUpgrade (int idx)
		{
				if (idx != -1 && select_index == idx) {
						upgrade (true);
						return false;
				} else {
						if (idx == -1)
								idx = Mathf.Max (select_index, 0);
						select_index = idx;
						selectUp = UPINFO.GetData_Index (idx);
						guiGrid.FocusToItem (idx, list_sprite_ui [(int)EM_Sprite.select], 0.1f, false);
				} 
				if (selectUp != null) {
						CAPTIONDETAIL cap = CAPTIONDETAIL.GetData (selectUp.id, ManagerLobby.list_upgradecaption);
						ManagerText.self.SetText ((int)EM_TEXT.name, cap.name);
						int upLevel = (int)selectPlayerUp.up [selectUp.id];
						// At max level the price text is hidden. Otherwise it shows the cost of
						// the next level: at level 2 of max 5 it shows need[2], and the type text
						// shows 2 and 5.
						if (upLevel == selectUp.max)
								ManagerText.self.SetEnable ((int)EM_TEXT.price, false);
						else
								ManagerText.self.SetText ((int)EM_TEXT.price, ColdText.Combine (cap.price, selectUp.need [upLevel]));
						ManagerText.self.SetText ((int)EM_TEXT.type, ColdText.Combine (cap.loadown, upLevel, selectUp.max));
						Vector2 pos = dd_up.Get_OtherPos ((int)EM_OTHERPOS.caption_wh);
						// Wraps the caption to the configured box and shows only its first page.
						text_wrap.SetWrap (pos.x, pos.y, cap.caption);
						ManagerText.self.SetText ((int)EM_TEXT.caption, text_wrap.GetPageText (0));
						showSelectUpgradeLv (upLevel);
						checkUpgradeButton (upLevel);
						checkResetButton ();
				}
				return true;
		}
		
		/// <summary>
		/// Stores the chosen role in the save data, then reloads its upgrade data and star total
		/// before refreshing every upgrade slot and the current selection.
		/// </summary>
		public virtual void SelectRole (int idx)
		{
				int select_id = list_player_own [idx];
				SAVEDATA.data.select_role = select_id;
				selectPlayerInfo = PLAYERROLEINFO.GetData (select_id);
				selectPlayerUp = PLAYERUP.GetData (select_id);
				starMax = Global.GetCharacterMaxStar (select_id);
				showAllUpgradeLv ();
				selectUpgrade (-1);
				CAPTIONDETAIL cap = CAPTIONDETAIL.GetData (select_id, ManagerLobby.list_rolecaption);
				// Shows the remaining stars, for example starMax 10 with point 4 gives "x 6".
				ManagerText.self.SetText ((int)EM_TEXT.point, "x " + (starMax - selectPlayerUp.point));
				ManagerText.self.SetText ((int)EM_TEXT.role_name, cap.name);
		}
		
		public virtual void showAllUpgradeLv ()
		{
				// Slot i matches UPINFO.list[i]. A maxed upgrade swaps its star sprite for the max
				// sprite and hides its level text. Only nine star, max and level slots exist.
				for (int i = 0; i < UPINFO.list.Count; i++) {
						UPINFO up = UPINFO.list [i];
						int lv = (int)selectPlayerUp.up [up.id];
						if (lv >= up.max) {
								list_sprite_ui [(int)EM_Sprite.star01 + i].SetVisible (false);
								list_sprite_ui [(int)EM_Sprite.max01 + i].SetVisible (true);
								ManagerText.self.SetEnable ((int)EM_TEXT.up01 + i, false);
						} else {
								list_sprite_ui [(int)EM_Sprite.star01 + i].SetVisible (true);
								list_sprite_ui [(int)EM_Sprite.max01 + i].SetVisible (false);
								ManagerText.self.SetText ((int)EM_TEXT.up01 + i, "" + lv);
						}
				}
		}
		
		public virtual void showSelectUpgradeLv (int lv)
		{
				// Redraws only the selected slot, using the same rule as showAllUpgradeLv.
				if (lv >= selectUp.max) {
						list_sprite_ui [(int)EM_Sprite.star01 + select_index].SetVisible (false);
						list_sprite_ui [(int)EM_Sprite.max01 + select_index].SetVisible (true);
						ManagerText.self.SetEnable ((int)EM_TEXT.up01 + select_index, false);
				} else {
						list_sprite_ui [(int)EM_Sprite.star01 + select_index].SetVisible (true);
						list_sprite_ui [(int)EM_Sprite.max01 + select_index].SetVisible (false);
						ManagerText.self.SetText ((int)EM_TEXT.up01 + select_index, "" + lv);
				}
		}
		
		public virtual void checkResetButton ()
		{
				// Reset is allowed only when the selected upgrade is above level 0; otherwise the
				// button is disabled and drawn gray.
				UPINFO up = UPINFO.list [select_index];
				int lv = (int)selectPlayerUp.up [up.id];
				if (lv > 0) {
						buttonTouch.Switch ((int)EM_UITouch.reset, true);
						list_sprite_ui [(int)EM_Sprite.reset].SetColor (Color.white);
				} else {
						buttonTouch.Switch ((int)EM_UITouch.reset, false);
						list_sprite_ui [(int)EM_Sprite.reset].SetColor (Color.gray);
				}
		}
		
		public virtual void checkUpgradeButton (int lv)
		{
				// At max level the upgrade button is hidden and disabled.
				if (lv >= selectUp.max) {
						buttonTouch.Switch ((int)EM_UITouch.upgrade, false);
						list_sprite_ui [(int)EM_Sprite.upgrade].SetVisible (false);
				} else {
						list_sprite_ui [(int)EM_Sprite.upgrade].SetVisible (true);
						buttonTouch.Switch ((int)EM_UITouch.upgrade, true);
						list_sprite_ui [(int)EM_Sprite.upgrade].SetColor (Color.white);
				}
		}
		
		/// <summary>
		/// With all stars spent and starMax at the role's max_point, it only shows a message. With
		/// stars spent below that cap, it goes to billing, and both callbacks there add a star.
		/// With stars left, the kill cost decides. A cost greater than or equal to the kills (for
		/// example need 100 with 100 kills) goes to billing, adding a star only while starMax is
		/// below max_point. A cost below the kills spends kills directly, unless the call came from
		/// a grid re-tap (useRM).
		/// </summary>
		public virtual void upgrade (bool useRM)
		{
				if (starMax == selectPlayerInfo.max_point && starMax == selectPlayerUp.point) {
                    MyPopPanel.CreatePanel(string.Empty, ColdText.Combine(MyTips.GetTip(36), ManagerText.self.GetText((int)EM_TEXT.role_name)), new string[] { MyTips.GetTip(17) }, null);
				} else if (starMax == selectPlayerUp.point) {
						int lv = (int)selectPlayerUp.up [selectUp.id];
						if (selectUp.need [lv] >= SAVEDATA.getKill()) {
								ChinaMobileTool.self.Show (ChinaMobileTool.tableCommodity ["skillUp"] as string, "" + selectUp.id, OnCMBillingAllUp);
						} else {
								ChinaMobileTool.self.Show (ChinaMobileTool.tableCommodity ["skillUp"] as string, "" + selectUp.id, OnCMBillingStarUp);
						}
				} else {
						int lv = (int)selectPlayerUp.up [selectUp.id];
						if (selectUp.need [lv] >= SAVEDATA.getKill()) {
								if (starMax == selectPlayerInfo.max_point) {
										ChinaMobileTool.self.Show (ChinaMobileTool.tableCommodity ["skillUp"] as string, "" + selectUp.id, OnCMBillingSkillUp);
								} else {
										ChinaMobileTool.self.Show (ChinaMobileTool.tableCommodity ["skillUp"] as string, "" + selectUp.id, OnCMBillingAllUp);
								}
						} else {
								if (useRM)
										return;
								SkillUpSuccess (true);
								SoundManager.CreateOnceAudio (SoundPlay.Self.Get_Sound ("unlock"), SoundManager.vol_sound, "roleup#");
						}
				}
		}
		
		public virtual void onReset (int buttonIdx)
		{
				// Only the first popup button confirms. The refresh is followed by forcing the
				// selected slot to show level 0, and the value returned by Reset feeds the point
				// text.
				if (buttonIdx == 0) {
						int refund = selectPlayerUp.Reset (selectUp.id);
						selectUpgrade (-1);
						showSelectUpgradeLv (0);
						ManagerText.self.SetText ((int)EM_TEXT.point, "x " + (starMax - refund));
						GameSaveLoad.SaveUp ();
				}
		}
		
		public virtual void SkillUpSuccess (bool isUseKill)
		{
				// The level is read before Up, so the kill cost is that of the level being bought
				// and analytics reports lv + 1 as the new level.
				int lv = (int)selectPlayerUp.up [selectUp.id];
				if (isUseKill) {
						// Subtracts the cost from kills through a negative amount, then updates
						// the kill text and saves the kill count.
						SAVEDATA.showMeIapKill (-selectUp.need [lv]);
						ManagerText.self.SetText ((int)EM_TEXT.kill, "" + SAVEDATA.getKill ());
						GameSaveLoad.SaveKill ();
				}
				selectPlayerUp.Up (selectUp.id);
				selectUpgrade (-1);
				ManagerText.self.SetText ((int)EM_TEXT.point, "x " + (starMax - selectPlayerUp.point));
				GameSaveLoad.SaveUp ();
				ManagerGoogleAnalytics.Send_Analytics_PlayerUp (selectPlayerInfo.id, selectUp.id, lv + 1);
		}
		
		/// <summary>
		/// Billing success path for a level-up that grants no star. The flag is only logged.
		/// </summary>
		public virtual void OnCMBillingSkillUp (string flag)
		{
				Debug.Log ("OnCMBillingSkillUp Success : " + flag);
				SkillUpSuccess (false);
		}
		
		/// <summary>
		/// Billing success path that raises the level and adds one mobile star, which is saved
		/// separately.
		/// </summary>
		public virtual void OnCMBillingStarUp (string flag)
		{
				Debug.Log ("OnCMBillingStarUp Success : " + flag);
				SkillUpSuccess (false);
				SAVEDATA.AddMobileStar (1);
				GameSaveLoad.SaveMobileStar ();
		}
		
		/// <summary>
		/// Same effect as OnCMBillingStarUp, reached from the upgrade branches whose kill cost is
		/// not below the kill count.
		/// </summary>
		public virtual void OnCMBillingAllUp (string flag)
		{
				Debug.Log ("OnCMBillingAllUp Success : " + flag);
				SkillUpSuccess (false);
				SAVEDATA.AddMobileStar (1);
				GameSaveLoad.SaveMobileStar ();          
		}
}
