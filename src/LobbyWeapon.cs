/*
 * Runs a lobby screen where the player browses staff and bow weapons, buys or upgrades the
 * selected one with gold, and places owned weapons into one of two carry slots per category. Init
 * loads two texture and plist sets and creates their materials. CheckIn builds the UI sprites and
 * one icon grid per category on the first visit only, then picks the category from the selected
 * role. CheckButton is polled by the caller and returns the next lobby state. Select_Weapon sets
 * the shared select_info and ownWpn, and Buy, Carry and the button logic all read them.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LobbyWeapon : BaseUIClass {
	/// <summary>
	/// UI sprite set built from "ui_wpn" on the first CheckIn; list_sprite_ui is its sprite list,
	/// indexed by EM_Sprite values.
	/// </summary>
	private GUIMgrInfo mgrinfo_ui=new GUIMgrInfo();
	private List<GM2GUITouchAI> list_sprite_ui;
	
	/// <summary>
	/// Per-category arrays of length 2, indexed by (int)EM_WEAPONCATEGORY, so staff and bow must
	/// cast to 0 and 1.
	/// </summary>
	private GUIMgrInfo[] mgrinfo_weapon=new GUIMgrInfo[2];
	private List<GM2GUITouchAI>[] list_sprite_weapon=new List<GM2GUITouchAI>[2];
	/// <summary>
	/// Indexed by carry slot (0 or 1), not by category; holds the slot icons for the category on
	/// screen and is rebuilt by ShowCarryWpn and Carry.
	/// </summary>
	private GM2GUITouchAI[] select_sprite=new GM2GUITouchAI[2];
	private GM2GUIGridAI[] guiGrid=new GM2GUIGridAI[2];
	/// <summary>
	/// -1 means nothing is focused yet; Select_Weapon(-1) then falls back to item 0.
	/// </summary>
	private int[] select_index=new int[2];
	/// <summary>
	/// Slot (0 or 1) that the next Carry writes to, kept separately for each category.
	/// </summary>
	private int[] carry_select_index=new int[2];
	private int[] now_page=new int[2];
	
	private EM_WEAPONCATEGORY category=EM_WEAPONCATEGORY.staff;
	/// <summary>
	/// Starts at max so the first Set_Category never matches it; Leave_Category(new, max) then
	/// resets both tab sizes without hiding any grid.
	/// </summary>
	private EM_WEAPONCATEGORY tmp_category=EM_WEAPONCATEGORY.max;
	
	/// <summary>
	/// Copy of the weapon01 touch rect; both grids are laid out from it.
	/// </summary>
	private Rect firstitem=new Rect();
	
	/// <summary>
	/// Weapon focused in the current category; Buy, Carry and the button checks read it.
	/// </summary>
	private WEAPONINFO select_info=null;
	
	/// <summary>
	/// Saved level record of select_info, null when the weapon is not owned; it decides buy versus
	/// upgrade everywhere.
	/// </summary>
	private CL_WEAPONLV ownWpn=null;
		
	private int select_lv=0;
	
	private int	select_gold=0;
	
	private DDLobbyWeapon dd_weapon=new DDLobbyWeapon();
	
	/// <summary>
	/// Wraps the caption text to the box from Get_OtherPos(0) and returns it page by page.
	/// </summary>
	private WrapFeedText text_wrap;
	
	[System.Serializable]
	public enum EM_OTHERPOS {
		caption_wh,
		carry1,
		carry2,
		max
	}
	
	[System.Serializable]
	public enum EM_Sprite {
		title,
		back,
		staff,
		bow,
		iap,
		buy,
		gold,
		kill,
		select,
		next,
		previous,
		carry,
		base_carry,
		select_carry,
		upgrade,
		max
	}

	[System.Serializable]
	public enum EM_TEXT {
		kill,
		gold,
		name,
		price,
		caption,
		own,
		carry,
		lv01,
		lv02,
		lv03,
		lv04,
		lv05,
		lv06,
		max
	}
	
	[System.Serializable]
	public enum EM_UITouch {
		back,
		staff,
		bow,
		iap,
		upgrade,
		next,
		previous,
		weapon01,
		weapon02,
		weapon03,
		weapon04,
		weapon05,
		weapon06,
		carry,
		carry_select1,
		carry_select2,
		max
	}
	
	public override void Init( MyTouchRect[] touchRect,  UnityScript.Lang.Array[] list_info_tex, UnityScript.Lang.Array[] list_info_plist){
		
		Set_Touch((int)EM_UITouch.max,"wpnlv");
		
		firstitem=before_rect[(int)EM_UITouch.weapon01];
		
		// Index 0 holds the "wpnlv" UI atlas and index 1 the "iconwpn" icons; icons are read from
		// list_info_tex[1+info.mat], so mat 0 means the icon set.
		this.list_info_tex=new UnityScript.Lang.Array[2];
		this.list_info_plist=new UnityScript.Lang.Array[2];
		for(int i=0; i<2; ++i){
			this.list_info_tex[i]=new UnityScript.Lang.Array();
			this.list_info_plist[i]=new UnityScript.Lang.Array();
		}
		
		ImageLoad.self.Read_tex("wpnlv", this.list_info_tex[0]);
		ImageLoad.self.Read_tex("iconwpn",this.list_info_tex[1]);
		
		ImageLoad.self.Read_plist("wpnlv", this.list_info_plist[0]);
		ImageLoad.self.Read_plist("iconwpn",this.list_info_plist[1]);
		
		keyState=(int)EM_LobbyState.weapon;
		
		// mat[0] draws the UI and mat[1] the icons; their textures are bound on each CheckIn, not
		// here.
		mat=new Material[2];
		mat[0]=ImageLoad.self.Create_Material();
		mat[1]=ImageLoad.self.Create_Material();
		
		for(int i=0; i<2; ++i){
			select_index[i]=-1;
			list_sprite_weapon[i]=new List<GM2GUITouchAI>();
			guiGrid[i]=new GM2GUIGridAI();
			mgrinfo_weapon[i]=new GUIMgrInfo();
		}
		
		dd_weapon.Init();
		
		GUITextObj tmptext=ManagerText.self.GetTextObj((int)EM_TEXT.caption);
		
		// Reuses an existing WrapFeedText so that running Init again does not stack a second
		// component.
		text_wrap=tmptext.gameObject.GetComponent(typeof(WrapFeedText)) as WrapFeedText;
		if(text_wrap==null)
			text_wrap=tmptext.gameObject.AddComponent(typeof(WrapFeedText)) as WrapFeedText; 
	}
	
	public override void CheckIn(){
	
		// Every text object is bound to dd_weapon before any text is set below.
		for(int i=0; i<(int)EM_TEXT.max; ++i){
		
			GUITextObj tmptextobj=ManagerText.self.GetTextObj(i);
			dd_weapon.Set_TextInfo(i, tmptextobj);
		}
	
		ManagerText.self.SetText((int)EM_TEXT.kill, string.Empty+SAVEDATA.getKill());
		ManagerText.self.SetText((int)EM_TEXT.gold, string.Empty+SAVEDATA.data.AllGold());
		
		// Textures are bound again on every entry, before any sprite is shown.
		mat[0].mainTexture=ImageLoad.self.Get_Texture(MyDevice.DevicePath+"UITexture/common/", "wpnlv");
		mat[1].mainTexture=ImageLoad.self.Get_Texture(MyDevice.DevicePath+"UITexture/common/", "iconwpn");
		
		// Sprites and grids are created once; later visits only Show the existing managers.
		if(!bFirst_CheckIn){
			
			bFirst_CheckIn=true;
			
			mgrinfo_ui=ImageLoad.self.Create_SpriteList("ui_wpn", list_info_tex[0], list_info_plist[0], GUIManager.Layers.UI_SPRITE_02, mat[0]);
			list_sprite_ui=mgrinfo_ui.list_sprite;
			
			EM_WEAPONCATEGORY weaponCategory=EM_WEAPONCATEGORY.staff;
			
			mgrinfo_weapon[(int)weaponCategory]=ImageLoad.self.Create_Mgrinfo("icon_staff", GUIManager.Layers.UI_SPRITE_03, mat[1]);
			mgrinfo_weapon[(int)weaponCategory].Init(null);
			
			foreach(WEAPONINFO info in WEAPONINFO.list[(int)weaponCategory]){
				GM2GUITouchAI tmpsprite;	
				
				// Base weapons get no icon, so each grid holds only the non-base entries of its
				// list; icons of unowned weapons are tinted gray.
				if(!info.IsBase()){
				
					tmpsprite=ImageLoad.self.Create_SpriteDyn(mgrinfo_weapon[(int)weaponCategory].guimgr, list_info_tex[1+info.mat][info.pic] as TEXFILESTRUCT, list_info_plist[1+info.mat]);
					if(!SAVEDATA.data.HasWeapon(info.id))
						tmpsprite.SetColor(Color.gray);
					mgrinfo_weapon[(int)weaponCategory].AddPic(tmpsprite);
				}
				
			}
			
			// Points at the manager's own sprite list; Buy later turns a bought weapon's icon
			// white through this list.
			list_sprite_weapon[(int)weaponCategory]=mgrinfo_weapon[(int)weaponCategory].list_sprite;
			
			guiGrid[(int)weaponCategory].Init(mgrinfo_weapon[(int)weaponCategory].list_sprite, firstitem, 1, 6);
			
			weaponCategory=EM_WEAPONCATEGORY.bow;	
			
			mgrinfo_weapon[(int)weaponCategory]=ImageLoad.self.Create_Mgrinfo("icon_bow", GUIManager.Layers.UI_SPRITE_03, mat[1]);
			mgrinfo_weapon[(int)weaponCategory].Init(null);
			
			foreach(WEAPONINFO info in WEAPONINFO.list[(int)weaponCategory]){
				GM2GUITouchAI tmpsprite;	
				
				if(!info.IsBase()){
					
					tmpsprite=ImageLoad.self.Create_SpriteDyn(mgrinfo_weapon[(int)weaponCategory].guimgr, list_info_tex[1+info.mat][info.pic] as TEXFILESTRUCT, list_info_plist[1+info.mat]);
					if(!SAVEDATA.data.HasWeapon(info.id))
						tmpsprite.SetColor(Color.gray);
					mgrinfo_weapon[(int)weaponCategory].AddPic(tmpsprite);
				}
				
			}
			
			list_sprite_weapon[(int)weaponCategory]=mgrinfo_weapon[(int)weaponCategory].list_sprite;
			
			guiGrid[(int)weaponCategory].Init(mgrinfo_weapon[(int)weaponCategory].list_sprite, firstitem, 1, 6);
			
			// Visibility and the iap pulse are set only once, since these sprites persist between
			// visits.
			ShowUI();
			
			Set_IapSpriteScale();
			
		}
		else{
			mgrinfo_weapon[(int)EM_WEAPONCATEGORY.bow].Show();
			mgrinfo_weapon[(int)EM_WEAPONCATEGORY.staff].Show();
			mgrinfo_ui.Show();
		}
		
		// Integer division keeps the leading digits of the role id; for example 6031234/10000 is
		// 603, which picks bow, and any other prefix picks staff.
		if(SAVEDATA.data.select_role/10000==603)
			category=EM_WEAPONCATEGORY.bow;
		else
			category=EM_WEAPONCATEGORY.staff;
						
		Set_Category(category);
		
		// When the category did not change, Set_Category only refreshes levels, so this call
		// rebuilds the detail panel on re-entry.
		Select_Weapon(-1);
		
		buttonTouch.Switch((int)EM_UITouch.back, true);
		buttonTouch.Switch((int)EM_UITouch.staff, true);
		buttonTouch.Switch((int)EM_UITouch.bow,  true);
		buttonTouch.Switch((int)EM_UITouch.carry_select1, true);
		buttonTouch.Switch((int)EM_UITouch.carry_select2, true);
		
		CheckIn_Iap();
		
		ManagerText.self.SetText((int)EM_TEXT.carry,MyTips.GetTip( MyTips.EM_LOBBY.lobby_wclick));
	}
	
	public override void CheckOut(){
		
		// Hides both grids and the UI, then disables every button and text before the base class
		// runs.
		mgrinfo_weapon[(int)EM_WEAPONCATEGORY.bow].Hide();
		mgrinfo_weapon[(int)EM_WEAPONCATEGORY.staff].Hide();
		mgrinfo_ui.Hide();
		
		buttonTouch.SwitchAll(false);
		for(int i=0; i<(int)EM_TEXT.max; ++i)
			ManagerText.self.SetEnable(i, false);
		base.CheckOut();
	}
	
	
	public override int CheckButton()
    {   EM_LobbyState state = (EM_LobbyState)keyState;

        buttonTouch.Check();

        // On press, buttons grow to 1.2 and play a sound; carry slot choice and grid taps act
        // right away, without waiting for release.
        if(buttonTouch.touchState == TOUCHSTATE.down)
        {   int touched_idx = buttonTouch.touchIndex;

            if(touched_idx == (int)EM_UITouch.back) {
				list_sprite_ui[(int)EM_Sprite.back].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
				
			}else if(touched_idx == (int)EM_UITouch.staff) {
				list_sprite_ui[(int)EM_Sprite.staff].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
				
			}else if(touched_idx == (int)EM_UITouch.bow) {
				list_sprite_ui[(int)EM_Sprite.bow].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
				
			}else if(touched_idx == (int)EM_UITouch.iap) {
				list_sprite_ui[(int)EM_Sprite.iap].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
				
			}else if(touched_idx == (int)EM_UITouch.upgrade) {
				
				// The upgrade touch area serves both actions, so the sprite that grows is upgrade
				// when owned and buy otherwise.
				if(ownWpn != null)
					list_sprite_ui[(int)EM_Sprite.upgrade].SetSize(1.2f, 1.2f);
				else
					list_sprite_ui[(int)EM_Sprite.buy].SetSize(1.2f, 1.2f);
				
				SoundPlay.Self.PlaySound("button");
			}else if(touched_idx == (int)EM_UITouch.carry) {
				list_sprite_ui[(int)EM_Sprite.carry].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
				
			}else if(touched_idx==(int)EM_UITouch.carry_select1 || touched_idx==(int)EM_UITouch.carry_select2){
			
				// touchIndex minus carry_select1 gives slot 0 or 1, and the marker moves to
				// Get_OtherPos(1+slot).
				carry_select_index[(int)category]=(buttonTouch.touchIndex-(int)EM_UITouch.carry_select1);
				
				list_sprite_ui[(int)EM_Sprite.select_carry].SetPos(dd_weapon.Get_OtherPos(1+carry_select_index[(int)category]));
			}else{
				
				// A press on no listed button is hit-tested against the grid of the current
				// category; tapping the already focused item leads to Buy(true) inside
				// Select_Weapon.
				Vector2 vectorPos=iPhoneConver.ConverScreenPos(buttonTouch.touchPos);
			
				if(guiGrid[(int)category].IsTouchInside(vectorPos)){
						
					int selected_item=guiGrid[(int)category].GetTouchedItemIndex(vectorPos);
					if(selected_item>=0){
						Select_Weapon(selected_item);
						SoundPlay.Self.PlaySound("button");
					}
				}	
			}
		}
		// A release on the same button carries out its action and restores its size.
		if(buttonTouch.touchState==TOUCHSTATE.sameup){
			int touch_idx=buttonTouch.touchIndex;
			if(touch_idx==(int)EM_UITouch.back) {
				list_sprite_ui[(int)EM_Sprite.back].SetSize(1f, 1f);
				state=EM_LobbyState.role;
			}else if(touch_idx==(int)EM_UITouch.staff){
				
				// The tab of the active category is disabled and the other enabled, so only a
				// category change can fire.
				buttonTouch.Switch((int)EM_UITouch.staff, false);
				buttonTouch.Switch((int)EM_UITouch.bow,  true);
				
				Set_Category(EM_WEAPONCATEGORY.staff);
				
			}else if(touch_idx==(int)EM_UITouch.bow){
				
				buttonTouch.Switch((int)EM_UITouch.staff, true);
				buttonTouch.Switch((int)EM_UITouch.bow,  false);
				
				Set_Category(EM_WEAPONCATEGORY.bow);
			}else if(touch_idx==(int)EM_UITouch.iap){
				
				list_sprite_ui[(int)EM_Sprite.iap].SetSize(1f, 1f);
				state=EM_LobbyState.iap;
			}else if(touch_idx==(int)EM_UITouch.upgrade){
				if(ownWpn!=null)
					list_sprite_ui[(int)EM_Sprite.upgrade].SetSize(1f, 1f);
				else
					list_sprite_ui[(int)EM_Sprite.buy].SetSize(1f, 1f);
				
				// In the lite build a popup appears instead of a purchase; the full build buys or
				// upgrades with gold.
				if(Global.bLite)
					MyPopPanel.CreatePanel(string.Empty, MyTips.GetTip(MyTips.EM_LOBBY.lobby_tips01), new string[]{MyTips.GetTip(MyTips.EM_LOBBY.lobby_tips03), MyTips.GetTip(MyTips.EM_LOBBY.lobby_tips05)}, ManagerLobby.onLite);	
				else
					Buy(false);
			}else if(touch_idx==(int)EM_UITouch.carry) {
				
				list_sprite_ui[(int)EM_Sprite.carry].SetSize(1f, 1f);
				
				Carry();
			}
		}else if(buttonTouch.touchState==TOUCHSTATE.anotherup){
			
			int touch_idx=buttonTouch.touchIndex;
			if(touch_idx==(int)EM_UITouch.back) {
				
				list_sprite_ui[(int)EM_Sprite.back].SetSize(1f, 1f);
			}else if(touch_idx==(int)EM_UITouch.staff){
				
				Leave_Category(category, EM_WEAPONCATEGORY.staff);
				
			}else if(touch_idx==(int)EM_UITouch.bow){
				Leave_Category(category, EM_WEAPONCATEGORY.bow);

			}else if(touch_idx==(int)EM_UITouch.iap){
				
				list_sprite_ui[(int)EM_Sprite.iap].SetSize(1f, 1f);
			}else if(touch_idx==(int)EM_UITouch.upgrade){
				
				if(ownWpn!=null)
					list_sprite_ui[(int)EM_Sprite.upgrade].SetSize(1f, 1f);
				else
					list_sprite_ui[(int)EM_Sprite.buy].SetSize(1f, 1f);
				
			}else if(touch_idx==(int)EM_UITouch.carry) {
				
				list_sprite_ui[(int)EM_Sprite.carry].SetSize(1f, 1f);
			}
		}
		
		if ( buttonTouch.Check_ButtonBack() ) { 
			state=EM_LobbyState.role;
		}
		return (int)state;
	}
	
	private void CheckIn_Iap(){
	
		list_sprite_ui[(int)EM_Sprite.iap].SetVisible(true);
		buttonTouch.Switch((int)EM_UITouch.iap,  true);
	}

	/// <summary>
	/// Buy and select_carry are shown here, but upgrade and carry are left to
	/// Check_Buy_Carry_Button and iap to CheckIn_Iap.
	/// </summary>
	public virtual void ShowUI(){
		
		for(int i=(int)EM_Sprite.title; i<=(int)EM_Sprite.bow; ++i)
			list_sprite_ui[i].SetVisible(true);
		
		list_sprite_ui[(int)EM_Sprite.gold].SetVisible(true);
		list_sprite_ui[(int)EM_Sprite.kill].SetVisible(true);
		
		list_sprite_ui[(int)EM_Sprite.select].SetVisible(true);
		list_sprite_ui[(int)EM_Sprite.buy].SetVisible(true);
		
		list_sprite_ui[(int)EM_Sprite.select_carry].SetVisible(true);
		list_sprite_ui[(int)EM_Sprite.base_carry].SetVisible(true);
	}
	
	/// <summary>
	/// Does nothing if both categories match; staff or bow shrinks that tab and hides its grid, and
	/// max (the starting tmp_category) resets both tabs.
	/// </summary>
	public virtual void Leave_Category(EM_WEAPONCATEGORY check_category, EM_WEAPONCATEGORY leave_category){
		if(check_category!=leave_category){
			switch(leave_category){
			
			case EM_WEAPONCATEGORY.staff:
				list_sprite_ui[(int)EM_Sprite.staff].SetSize(1f, 1f);
				guiGrid[(int)leave_category].Hide();
				break;
			
			case EM_WEAPONCATEGORY.bow:
				list_sprite_ui[(int)EM_Sprite.bow].SetSize(1f, 1f);
				guiGrid[(int)leave_category].Hide();
				break;
				
			case EM_WEAPONCATEGORY.max:
				list_sprite_ui[(int)EM_Sprite.staff].SetSize(1f, 1f);
				list_sprite_ui[(int)EM_Sprite.bow].SetSize(1f, 1f);
				break;
			}
		}
	}
	
	public virtual void Set_Category(EM_WEAPONCATEGORY new_category){
		
		// Choosing the shown category again only refreshes the level labels; otherwise tabs, grid,
		// carry marker, carry icons and selection are all rebuilt in that order.
		if(new_category==tmp_category)
			showWpnLv();
		else{
		
			Leave_Category(new_category, tmp_category);
			
			switch(new_category){
			
			case EM_WEAPONCATEGORY.staff:
				list_sprite_ui[(int)EM_Sprite.staff].SetSize(1.2f, 1.2f);
				break;
			
			case EM_WEAPONCATEGORY.bow:
				list_sprite_ui[(int)EM_Sprite.bow].SetSize(1.2f, 1.2f);
				break;
			}
			guiGrid[(int)new_category].Show();
			
			tmp_category=new_category;
			category=new_category;
			
			list_sprite_ui[(int)EM_Sprite.select_carry].SetPos(dd_weapon.Get_OtherPos(1+carry_select_index[(int)category]));
			
			showWpnLv();
			
			ShowCarryWpn();
			
			Select_Weapon(-1);
		}
	}
	
	/// <summary>
	/// Walks the whole category list, base entries included, writing label lv01+i; unowned weapons
	/// hide their label, and a stored lv of 3 shows "Lv 4", while 7 or more shows "MAX".
	/// </summary>
	private void showWpnLv(){
		
		for(int i=0; i<WEAPONINFO.list[(int)category].Count; ++i){
		
			CL_WEAPONLV tmpwpn= SAVEDATA.data.getWeapon(WEAPONINFO.list[(int)category][i].id);
			if(tmpwpn==null)
				ManagerText.self.SetEnable((int)EM_TEXT.lv01+i, false);
			else{
				if(tmpwpn.lv>=7)
					ManagerText.self.SetText((int)EM_TEXT.lv01+i, "MAX");
				else
					ManagerText.self.SetText((int)EM_TEXT.lv01+i, "Lv "+(tmpwpn.lv+1));
			}
		}
	}
	
	private void showSelectWpnLv(){
	
		// Updates only the label of the focused item, using the same mapping as showWpnLv.
		int lv=SAVEDATA.data.getWpnLv(select_info.id);
		if(lv>=7)
			ManagerText.self.SetText((int)EM_TEXT.lv01+select_index[(int)category], "MAX");
		else
			ManagerText.self.SetText((int)EM_TEXT.lv01+select_index[(int)category], "Lv "+(lv+1));
	}
	
	private void ShowCarryWpn(){
	
		// For each slot it looks up the carried weapon, deletes the old icon (which may come from
		// the other category) and creates a new one in this category's manager at
		// Get_OtherPos(1+i).
		for(int i=0; i<2; ++i){
			WEAPONINFO info=WEAPONINFO.GetData(category, SAVEDATA.data.carry_wpn[(int)category][i]);
			if(select_sprite[i])
				Utility.DelSpriteDynamic(select_sprite[i].gameObject);
			
			select_sprite[i]= ImageLoad.self.Create_SpriteDyn(mgrinfo_weapon[(int)category].guimgr, list_info_tex[1+info.mat][info.pic] as TEXFILESTRUCT, list_info_plist[1+info.mat]);
		
			select_sprite[i].SetVisible(true);
			select_sprite[i].SetPos(dd_weapon.Get_OtherPos(1+i));
		}
	}
	
	private void Select_Weapon(int idx){
		
		// idx -1 means re-read the current focus, or item 0 if none; a second tap on the focused
		// item calls Buy(true), which only starts a gold purchase when gold is short.
		if(idx!=-1 && select_index[(int)category]==idx)
			Buy(true);
		else{
			if(idx==-1)
				idx=Mathf.Max(select_index[(int)category], 0);
			select_info=WEAPONINFO.GetData_index(category, idx);
			
			ownWpn=null;
			// If no weapon exists at idx, texts and select_index stay as they were and ownWpn
			// stays null.
			if(select_info!=null){
				
				CAPTIONDETAIL detail=CAPTIONDETAIL.GetData(select_info.id, ManagerLobby.list_weaponcaption);
				
				ManagerText.self.SetText((int)EM_TEXT.name, detail.name);
				
				ownWpn=SAVEDATA.data.getWeapon(select_info.id);
				if(ownWpn != null){
					// The price is the upgrade cost GoldUpgrade[lv] while lv is below 7, the buy
					// cost GoldBuy when not owned, and hidden at 7 or above.
					if(ownWpn.lv>=7)
						ManagerText.self.SetEnable((int)EM_TEXT.price, false);
					else
						ManagerText.self.SetText((int)EM_TEXT.price, ColdText.Combine(detail.price, new int[]{select_info.GoldUpgrade[ownWpn.lv]}) );
				}
				else
					ManagerText.self.SetText((int)EM_TEXT.price, ColdText.Combine(detail.price, new int[]{select_info.GoldBuy}) );
					
				// Owned level as shown (lv+1), or 0 when not owned, paired with 8; for example lv
				// 2 gives 3 and 8.
				int lvidx=0;
				if(ownWpn!=null)
					lvidx=ownWpn.lv+1;
				
				ManagerText.self.SetText((int)EM_TEXT.own, ColdText.Combine(detail.loadown, new int[]{lvidx,7+1}) );
				
				Vector2 tmppos=dd_weapon.Get_OtherPos(0);
				text_wrap.SetWrap(tmppos.x, tmppos.y, detail.caption);
				ManagerText.self.SetText((int)EM_TEXT.caption, text_wrap.GetPageText(0));
				
				// select_index changes only after the texts are set; FocusToItem then moves the
				// select sprite onto the item.
				select_index[(int)category]=idx;
				
				guiGrid[(int)category].FocusToItem(idx, list_sprite_ui[(int)EM_Sprite.select], 0.1f, false);
				
				Check_Buy_Carry_Button(select_info);
			}
			
		}
		
	}
	
	private void Check_Buy_Carry_Button(WEAPONINFO info){
	
		// Owned weapons show upgrade only below lv 7; unowned ones show buy, and the upgrade touch
		// area stays enabled to work as the buy button.
		bool carry=SAVEDATA.data.IsCarry(category,info.id);
		
		if(ownWpn!=null){
		
			list_sprite_ui[(int)EM_Sprite.buy].SetVisible(false);
		
			if(ownWpn.lv>=7){
				list_sprite_ui[(int)EM_Sprite.upgrade].SetVisible(false);
				buttonTouch.Switch((int)EM_UITouch.upgrade, false);
			}
			else{
				list_sprite_ui[(int)EM_Sprite.upgrade].SetVisible(true);
				list_sprite_ui[(int)EM_Sprite.upgrade].SetColor(Color.white);
				buttonTouch.Switch((int)EM_UITouch.upgrade, true);
			}
		}
		else{
			list_sprite_ui[(int)EM_Sprite.upgrade].SetVisible(false);
			
			list_sprite_ui[(int)EM_Sprite.buy].SetVisible(true);
			list_sprite_ui[(int)EM_Sprite.buy].SetColor(Color.white);
			buttonTouch.Switch((int)EM_UITouch.upgrade, true);
		}
		
		// Carry is offered only for an owned weapon that is not already in a carry slot of this
		// category.
		if(carry || ownWpn==null){
			
			buttonTouch.Switch((int)EM_UITouch.carry, false);
			list_sprite_ui[(int)EM_Sprite.carry].SetVisible(false);
		}
		else{
			
			buttonTouch.Switch((int)EM_UITouch.carry, true);
			list_sprite_ui[(int)EM_Sprite.carry].SetVisible(true);
			list_sprite_ui[(int)EM_Sprite.carry].SetColor(Color.white);
		}
		
	}
	
	private void Buy(bool useRM){
	
		// The cost is GoldUpgrade[lv] when owned, else GoldBuy; if gold is short, a purchase for
		// the difference starts and nothing is bought, for example cost 500 with 300 gold asks for
		// 200.
		if(ownWpn!=null){
		
			if(select_info.GoldUpgrade[ownWpn.lv]>SAVEDATA.data.AllGold()){
				ChinaMobileTool.BuyGold(select_info.GoldUpgrade[ownWpn.lv]-SAVEDATA.data.AllGold(), OnCMBillingGold);
				return;
			}
			
			// With useRM, only the shortfall check runs; a weapon is never bought or upgraded
			// here.
			if(useRM)
				return;
			
			SAVEDATA.data.upWpn(ownWpn.id,select_info.GoldUpgrade[ownWpn.lv]);
			
			ManagerGoogleAnalytics.Send_Analytics_WeaponUp(select_info.id, ownWpn.lv);
		}
		else{
		
			if(select_info.GoldBuy>SAVEDATA.data.AllGold()){
				ChinaMobileTool.BuyGold(select_info.GoldBuy-SAVEDATA.data.AllGold(), OnCMBillingGold);
				return;
			}
			
			if(useRM)
				return;
			
			SAVEDATA.data.BuyWeapon(select_info.id, select_info.GoldBuy);
			
			// The grid icon of a newly bought weapon turns from gray to white.
			list_sprite_weapon[(int)category][WEAPONINFO.GetIndex(category, select_info.id)].SetColor(Color.white);
			
			MyGameCenter.reportAchievement(select_info.id);
			
			ManagerGoogleAnalytics.Send_Analytics_Unlock(EM_ANALYTICSACTION.weapon, select_info.id);
			ManagerGoogleAnalytics.Send_Analytics_WeaponUp(select_info.id, 0);
			
		}
		
		// Re-selecting reloads ownWpn, now owned or one level higher, before labels, gold text and
		// saves are updated.
		Select_Weapon(-1);
		showSelectWpnLv();
		ManagerText.self.SetText((int)EM_TEXT.gold, string.Empty+SAVEDATA.data.AllGold());
		
		GameSaveLoad.SaveGold();
		GameSaveLoad.SaveOwnWeapon();
		SoundManager.CreateOnceAudio(SoundPlay.Self.Get_Sound("unlock"), SoundManager.vol_sound, "roleunlock#"+select_info.id);
	}
	
	private void Carry(){
		// The target slot is whichever carry_select marker was last chosen for this category.
		int slot=carry_select_index[(int)category];
		
		if(select_sprite[slot])
			Utility.DelSpriteDynamic(select_sprite[slot].gameObject);
		
		select_sprite[slot]= ImageLoad.self.Create_SpriteDyn(mgrinfo_weapon[(int)category].guimgr, list_info_tex[1+select_info.mat][select_info.pic] as TEXFILESTRUCT, list_info_plist[1+select_info.mat]);
		
		select_sprite[slot].SetVisible(true);
		select_sprite[slot].SetPos(dd_weapon.Get_OtherPos(1+slot));
	
		// After saving the slot, Check_Buy_Carry_Button hides carry, because IsCarry is now true
		// for this weapon.
		SAVEDATA.data.CarryWeapon(category, select_info.id, slot);
		
		Check_Buy_Carry_Button(select_info);
		GameSaveLoad.SaveCarryWeapon();
	}
	
	/// <summary>
	/// Builds the iap pulse: one 2-second step at scale 1, then five pairs that grow to 1.2 in 0.1
	/// s and shrink back in 0.2 s; only the first step is enabled here.
	/// </summary>
	private void Set_IapSpriteScale(){
		GM2GUITouchAI tmpsprite=list_sprite_ui[(int)EM_Sprite.iap];
		
		tmpsprite.Reset_ScaleAnimation(true);
		GUIScaleSimple tmpscale=new GUIScaleSimple();
		tmpscale.Init(2f, new Vector2(1f,1f), new Vector2(1,1) );
		tmpscale.Set_Key(0);
		tmpscale.Set_Enabled(true);
		tmpsprite.Add_ScaleAnimation(tmpscale);
		for(int i=0; i<5; ++i) {
		
			tmpscale=new GUIScaleSimple();
			tmpscale.Init(0.1f, new Vector2(1, 1), new Vector2(1.2f, 1.2f) );
			tmpscale.Set_Key(0);
			tmpscale.Set_Enabled(false);
			tmpsprite.Add_ScaleAnimation(tmpscale);
			
			tmpscale=new GUIScaleSimple();
			tmpscale.Init(0.2f, new Vector2(1.2f, 1.2f), new Vector2(1, 1));
			tmpscale.Set_Key(1);
			tmpscale.Set_Enabled(false);
			tmpsprite.Add_ScaleAnimation(tmpscale);
		}
	}
	
	public virtual void OnCMBillingGold(string flag){
		
		Debug.Log("BillingGold Success : "+flag);
		int pak=0;
		// The flag picks the gold amount credited; for example "gold2000" adds 2000, which is then
		// saved and shown.
		switch(flag){
		
		case "gold1000":
			pak=1000;
			break;
		case "gold2000":
			pak=2000;
			break;
		case "gold5000":
			pak=5000;
			break;
		case "gold2500":
			break;
		case "gold4000":
			break;
		case "gold7000":
			break;
		case "gold10000":
			break;
		
		}
		
		SAVEDATA.data.Show_me_Iapgold(pak);
		GameSaveLoad.SaveGold();
		
		ManagerText.self.SetText((int)EM_TEXT.gold, string.Empty+SAVEDATA.data.AllGold());
	}
}
