/*
 * Drives the lobby shop screen, where the player browses, buys, equips and upgrades goods in three
 * categories: items, seeds and summons. Init loads the atlas once, CheckIn builds or re-shows the
 * sprites and opens the remembered category, and CheckButton runs every frame to turn touches into
 * actions or a new lobby state. Set_Category, Select_Item and the Check_* helpers share the
 * current category, the selected shop entry and the per-category grids, and re-sync the buttons
 * after each change. Purchases change SAVEDATA and are saved through GameSaveLoad at once;
 * CheckOut hides everything and resets the category marker so the next CheckIn rebuilds the view.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LobbyItem : BaseUIClass
{
	/// <summary>
	/// Text slot indices as used with ManagerText: kill 0, gold 1, name 2, price 3, caption 4, own
	/// 5, and lv01 to lv10 as 6 to 15, so max is 16.
	/// </summary>
	[System.Serializable]
	public enum EM_TEXT:int
	{
		kill = 0,
		gold = EM_TEXT.kill + 1,
		name = EM_TEXT.gold + 1,
		price = EM_TEXT.name + 1,
		caption = EM_TEXT.price + 1,
		own = EM_TEXT.caption + 1,
		lv01 = EM_TEXT.own + 1,
		lv02 = EM_TEXT.lv01 + 1,
		lv03 = EM_TEXT.lv02 + 1,
		lv04 = EM_TEXT.lv03 + 1,
		lv05 = EM_TEXT.lv04 + 1,
		lv06 = EM_TEXT.lv05 + 1,
		lv07 = EM_TEXT.lv06 + 1,
		lv08 = EM_TEXT.lv07 + 1,
		lv09 = EM_TEXT.lv08 + 1,
		lv10 = EM_TEXT.lv09 + 1,
		max = EM_TEXT.lv10 + 1,
	}
	
	/// <summary>
	/// Touch slot indices: back 0 through previous 9 are buttons, and first_item 10 and
	/// first_summon 11 hold only the rect of the first grid cell for each grid layout, so max is
	/// 12.
	/// </summary>
	[System.Serializable]
	public enum EM_UITouch:int
	{
		back = 0,
		seed = EM_UITouch.back + 1,
		item = EM_UITouch.seed + 1,
		summon = EM_UITouch.item + 1,
		iap = EM_UITouch.summon + 1,
		buy = EM_UITouch.iap + 1,
		equip = EM_UITouch.buy + 1,
		unload = EM_UITouch.equip + 1,
		next = EM_UITouch.unload + 1,
		previous = EM_UITouch.next + 1,
		first_item = EM_UITouch.previous + 1,
		first_summon = EM_UITouch.first_item + 1,
		max = EM_UITouch.first_summon + 1,
	}
	
	/// <summary>
	/// Indices into list_sprite_ui, the sprite list built from the "ui_item" atlas.
	/// </summary>
	[System.Serializable]
	public enum EM_Sprite:int
	{
		title = 0,
		back = 1,
		seed = 2,
		item = 3,
		summon = 4,
		iap = 5,
		buy = 6,
		equip = 7,
		unload = 8,
		gold = 9,
		kill = 10,
		mark_equip = 11,
		select = 12,
		next = 13,
		previous = 14,
		title_iap = 15,
		select_smn = 16,
		upgrade = 17,
		max = 18,
	}
	
	/// <summary>
	/// Layout points read through dd_item.Get_OtherPos: the origin of the equip marker for the
	/// item/seed grid and for the summon grid, and the width and height of the caption box.
	/// </summary>
	[System.Serializable]
	public enum EM_OTHERPOS:int
	{
		equip_item = 0,
		equip_smn = EM_OTHERPOS.equip_item + 1,
		caption_wh = EM_OTHERPOS.equip_smn + 1,
		max = EM_OTHERPOS.caption_wh + 1,
	}
	
	List<GM2GUITouchAI> list_sprite_ui;
	/// <summary>
	/// Icon sprites of each grid, one list per category index and in shop-list order, so a grid
	/// index is also an index into the shop data.
	/// </summary>
	List<GM2GUITouchAI>[] list_sprite_item = new List<GM2GUITouchAI>[4];
	/// <summary>
	/// guiBuyUpgrade points at the buy sprite or the upgrade sprite, whichever Check_BuyButton or
	/// CheckSeedUpgradeButton last chose; both share the buy touch slot.
	/// </summary>
	GM2GUITouchAI select_sprite, guiBuyUpgrade;
	Rect rect_first;
	GM2GUIGridAI[] guiGrid = new GM2GUIGridAI[4];
	EM_ITEMCATEGORY category = EM_ITEMCATEGORY.item;
	
	/// <summary>
	/// Category last applied by Set_Category; 4 means none, so after check-in the first
	/// Set_Category never takes its same-category shortcut.
	/// </summary>
	int tmp_category = 4;
	/// <summary>
	/// Selected grid index per category, -1 until something is picked; it is kept across category
	/// switches and visits so a selection comes back.
	/// </summary>
	int[] select_index = new int[4];
	int[] now_page = new int[4];
	Vector2 icon_orgpos;
	
	SHOPITEMINFO select_info;
	CAPTIONDETAIL select_detail;
	List<GUIMgrInfo> list_grid_mgrinfo = new List<GUIMgrInfo>();
	DDLobbyItem dd_item = new DDLobbyItem();
	WrapFeedText text_wrap;
	CL_SEEDUPINFO seedUpInfo;
	CL_WEAPONLV selectSeedLv;
	//-----
	public LobbyItem()
	{//constructor
		
	}
	/// <summary>
	/// Registers the twelve touch slots under "item", reads the texture and plist lists of the
	/// "item" atlas into one slot each, and creates the material used later by CheckIn.
	/// </summary>
	public override void Init(MyTouchRect[] touchRect, UnityScript.Lang.Array[] list_info_tex, UnityScript.Lang.Array[] list_info_plist)
	{//init
		Set_Touch((int)EM_UITouch.max, "item");
		
		this.list_info_tex = new UnityScript.Lang.Array[1];
		this.list_info_plist = new UnityScript.Lang.Array[1];
		
		this.list_info_tex[0] = new UnityScript.Lang.Array();
		this.list_info_plist[0] = new UnityScript.Lang.Array();
		
		ImageLoad.self.Read_tex("item", this.list_info_tex[0]);
		ImageLoad.self.Read_plist("item", this.list_info_plist[0]);	
		
		keyState=(int)EM_LobbyState.item;
		
		mat = new Material[1];
		mat[0] = ImageLoad.self.Create_Material();
		
		for(int i=0;i<4;i++)
		{
			list_sprite_item[i] = new List<GM2GUITouchAI>();
			select_index[i] = -1;
		}
		
		dd_item.Init();
		
		// The caption text needs a WrapFeedText component to break long text into pages; an
		// existing one is reused so repeated Init calls do not stack components.
		GUITextObj textObj = ManagerText.self.GetTextObj((int)EM_TEXT.caption);
		
		text_wrap = (WrapFeedText)textObj.gameObject.GetComponent(typeof(WrapFeedText));
		if (text_wrap == null)
			text_wrap = (WrapFeedText)textObj.gameObject.AddComponent(typeof(WrapFeedText));
	}
	/// <summary>
	/// Binds all sixteen text slots to the dd_item layout, fills kill and gold, then puts the
	/// shared texture back on the material before building or reusing the sprite list.
	/// </summary>
	public override void CheckIn()
	{//checkIn
		for(int i=0;i<(int)EM_TEXT.max;i++)
		{
			GUITextObj textObj = ManagerText.self.GetTextObj(i);
			dd_item.Set_TextInfo(i, textObj);			
		}
			
		// Slots 0 and 1 are EM_TEXT.kill and EM_TEXT.gold.
		ManagerText.self.SetText(0, string.Empty + SAVEDATA.getKill());
		ManagerText.self.SetText(1, string.Empty + SAVEDATA.data.AllGold());
		
		mat[0].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "item");
		GUIMgrInfo mgrInfo = ImageLoad.self.Get_Mgrinfo("ui_item");
		// The sprite list is built only on the first visit; only that path shows the base sprites
		// and sets up the iap scale animation, and later visits just re-show the list.
		if (mgrInfo == null)
		{
			mgrInfo = ImageLoad.self.Create_SpriteList("ui_item", 
			                                      list_info_tex[0], 
			                                      list_info_plist[0], 
			                                      GUIManager.Layers.layer_2, mat[0]);
			list_sprite_ui = mgrInfo.list_sprite;
			Show_UI();
			Set_IapSpriteScale();
		}
		else
		{
			list_sprite_ui = mgrInfo.list_sprite;
			mgrInfo.Show();
		}
		
		// Needs list_sprite_ui set above; with tmp_category reset by CheckOut this runs the full
		// category switch.
		Set_Category(category);

		CheckIn_Button();
		CheckIn_Iap();
	}
	/// <summary>
	/// Hides the page buttons, turns every touch slot off, hides the grid atlases and frees their
	/// textures, and disables all sixteen text slots.
	/// </summary>
	public override void CheckOut()
	{//checkOut
		ImageLoad.self.Close_Mgrinfo("ui_item");
		ClosePageButton();
		
		buttonTouch.SwitchAll(false);
		for(int i=0;i<list_grid_mgrinfo.Count;i++)
		{
			list_grid_mgrinfo[i].Hide();
			list_grid_mgrinfo[i].ReleaseTexture();
		}
		
		for(int i=0;i<16;i++)
			ManagerText.self.SetEnable(i, false);
		
		// Back to the none marker, so the next CheckIn runs the full rebuild in Set_Category and
		// CategoryGridInit reattaches the freed textures.
		tmp_category = 4;
		
		base.CheckOut();
	}
	/// <summary>
	/// Returns the lobby state to switch to; it stays keyState (the item screen) unless back, iap
	/// or the back key asks for another screen.
	/// </summary>
	public override int CheckButton()
	{//checkButton
		EM_LobbyState retState = (EM_LobbyState)keyState;
		
		buttonTouch.Check();
		
		// Press: the touched button grows to 1.2 and clicks. A press outside every button is
		// tested against the current grid instead.
		if(buttonTouch.touchState == TOUCHSTATE.down)
		{
			int touchIndex = buttonTouch.touchIndex;
			if(touchIndex == (int)EM_UITouch.back)
			{
				list_sprite_ui[(int)EM_Sprite.back].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if(touchIndex == (int)EM_UITouch.seed)
			{
				list_sprite_ui[(int)EM_Sprite.seed].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if(touchIndex == (int)EM_UITouch.summon)
			{
				list_sprite_ui[(int)EM_Sprite.summon].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if(touchIndex == (int)EM_UITouch.item)
			{
				list_sprite_ui[(int)EM_Sprite.item].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if(touchIndex == (int)EM_UITouch.iap)
			{
				list_sprite_ui[(int)EM_Sprite.iap].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if(touchIndex == (int)EM_UITouch.buy)
			{
				guiBuyUpgrade.SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if(touchIndex == (int)EM_UITouch.equip)
			{
				list_sprite_ui[(int)EM_Sprite.equip].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if(touchIndex == (int)EM_UITouch.unload)
			{
				list_sprite_ui[(int)EM_Sprite.unload].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if(touchIndex == (int)EM_UITouch.next)
			{
				list_sprite_ui[(int)EM_Sprite.next].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else if(touchIndex == (int)EM_UITouch.previous)
			{
				list_sprite_ui[(int)EM_Sprite.previous].SetSize(1.2f, 1.2f);
				SoundPlay.Self.PlaySound("button");
			}
			else
			{
				// Converts the raw touch to the UI coordinate space the grid uses before the hit
				// test.
				Vector2 touchPos = iPhoneConver.ConverScreenPos(buttonTouch.touchPos);
				if(guiGrid[(int)category].IsTouchInside(touchPos))
				{
					int item_index = guiGrid[(int)category].GetTouchedItemIndex(touchPos);
					// A press on the already-selected cell counts as equip, and Select_Item then
					// returns true only if that equip changed the save, so the click plays just on
					// a new selection or a saved equip.
					if(item_index >= 0 && Select_Item(item_index)) SoundPlay.Self.PlaySound("button");
				}
			}
		}
		else if(buttonTouch.touchState == TOUCHSTATE.sameup)
		{
			// Release on the same button performs its action; the category tabs stay enlarged
			// because Set_Category sets them to 1.2 again.
			int touchIndex = buttonTouch.touchIndex;
			if(touchIndex == (int)EM_UITouch.back)
			{
				list_sprite_ui[(int)EM_Sprite.back].SetSize(1, 1);
				retState = EM_LobbyState.role;
			}
			else if(touchIndex == (int)EM_UITouch.seed)
				Set_Category(EM_ITEMCATEGORY.seed);
			else if(touchIndex == (int)EM_UITouch.summon)
				Set_Category(EM_ITEMCATEGORY.summon);
			else if(touchIndex == (int)EM_UITouch.item)
				Set_Category(EM_ITEMCATEGORY.item);
			else if(touchIndex == (int)EM_UITouch.iap)
			{
				list_sprite_ui[(int)EM_Sprite.iap].SetSize(1,1);
				retState = EM_LobbyState.iap;
			}
			else if(touchIndex == (int)EM_UITouch.buy)
			{
				guiBuyUpgrade.SetSize(1,1);
				if (Global.bLite)
				{
					MyPopPanel.CreatePanel(string.Empty, MyTips.GetTip(23), new string[]{MyTips.GetTip(17), MyTips.GetTip(19)}, ManagerLobby.onLite);
				}
				else
					Buy(false);
			}
			else if(touchIndex == (int)EM_UITouch.equip)
			{
				list_sprite_ui[(int)EM_Sprite.equip].SetSize(1,1);
				Equip_Item();
			}
			else if(touchIndex == (int)EM_UITouch.unload)
			{
				list_sprite_ui[(int)EM_Sprite.unload].SetSize(1,1);
				UnLoad_Item();
			}
			else if(touchIndex == (int)EM_UITouch.next)
			{
				list_sprite_ui[(int)EM_Sprite.next].SetSize(1,1);
				NewPage(true);
			}
			else if(touchIndex == (int)EM_UITouch.previous)
			{
				list_sprite_ui[(int)EM_Sprite.previous].SetSize(1,1);
				NewPage(false);
			}
		}
		else if(buttonTouch.touchState == TOUCHSTATE.anotherup)
		{
			// Release elsewhere cancels the press; a tab is shrunk through Leave_Category, which
			// leaves the current tab highlighted.
			int touchIndex = buttonTouch.touchIndex;
			if(touchIndex == (int)EM_UITouch.back)
				list_sprite_ui[(int)EM_Sprite.back].SetSize(1,1);
			else if(touchIndex == (int)EM_UITouch.seed)
				Leave_Category(category, EM_ITEMCATEGORY.seed);
			else if(touchIndex == (int)EM_UITouch.summon)
				Leave_Category(category, EM_ITEMCATEGORY.summon);
			else if(touchIndex == (int)EM_UITouch.item)
				Leave_Category(category, EM_ITEMCATEGORY.item);
			else if(touchIndex == (int)EM_UITouch.iap)
				list_sprite_ui[(int)EM_Sprite.iap].SetSize(1,1);
			else if(touchIndex == (int)EM_UITouch.buy)
				guiBuyUpgrade.SetSize(1,1);
			else if(touchIndex == (int)EM_UITouch.equip) 
				list_sprite_ui[(int)EM_Sprite.equip].SetSize(1,1);
			else if(touchIndex == (int)EM_UITouch.unload) 
				list_sprite_ui[(int)EM_Sprite.unload].SetSize(1,1);
			else if(touchIndex == (int)EM_UITouch.next) 
				list_sprite_ui[(int)EM_Sprite.next].SetSize(1,1);
			else if(touchIndex == (int)EM_UITouch.previous) 
				list_sprite_ui[(int)EM_Sprite.previous].SetSize(1,1);
		}
		
		// The device back key also returns to the role screen, whatever happened to the touch.
		if (buttonTouch.Check_ButtonBack())
			retState = EM_LobbyState.role;
		return (int)retState;
	}
	/// <summary>
	/// The iap sprite is left out of Show_UI and shown here on each check-in.
	/// </summary>
	void CheckIn_Iap()
	{//CheckIn_Iap
		list_sprite_ui[(int)EM_Sprite.iap].SetVisible(true);
		buttonTouch.Switch((int)EM_UITouch.iap, true);
	}
	void CheckIn_Button()
	{//CheckIn_Button
		buttonTouch.Switch((int)EM_UITouch.back, true);
		buttonTouch.Switch((int)EM_UITouch.seed, true);
		buttonTouch.Switch((int)EM_UITouch.summon, true);
		buttonTouch.Switch((int)EM_UITouch.item, true);
	}
	/// <summary>
	/// Shows sprites 0 to 6 (title to buy) except iap, plus gold and kill; equip, unload, marker,
	/// select and page sprites are driven by their own checks.
	/// </summary>
	void Show_UI()
	{//Show_UI
		for(int i=0;i<=(int)EM_Sprite.buy;i++)
		{
			if(i==(int)EM_Sprite.iap)
				continue;
			
			list_sprite_ui[i].SetVisible(true);
		}
		list_sprite_ui[(int)EM_Sprite.gold].SetVisible(true);
		list_sprite_ui[(int)EM_Sprite.kill].SetVisible(true);
	}
	/// <summary>
	/// Shows equip or unload for the given id: an equipped summon gets neither, since summons have
	/// no unload; an unequipped item shows equip, gray and off unless it is owned.
	/// </summary>
	void Check_EquipButton(int item_id)
	{//Check_EquipButton
		int equip_id = SAVEDATA.data.equip_item[(int)category].id;
		
		if(item_id == equip_id)
		{
			list_sprite_ui[(int)EM_Sprite.equip].SetVisible(false);
			buttonTouch.Switch((int)EM_UITouch.equip, false);
			
			if(category != EM_ITEMCATEGORY.summon)
			{
				list_sprite_ui[(int)EM_Sprite.unload].SetVisible(true);
				buttonTouch.Switch((int)EM_UITouch.unload, true);
			}
			else
			{
				list_sprite_ui[(int)EM_Sprite.unload].SetVisible(false);
				buttonTouch.Switch((int)EM_UITouch.unload, false);
			}
		}
		else
		{
			list_sprite_ui[(int)EM_Sprite.unload].SetVisible(false);
			list_sprite_ui[(int)EM_Sprite.equip].SetVisible(true);
			buttonTouch.Switch((int)EM_UITouch.unload, false);
			
			if(SAVEDATA.data.CheckOwnItem(item_id))
			{
				list_sprite_ui[(int)EM_Sprite.equip].SetColor(Color.white);
				buttonTouch.Switch((int)EM_UITouch.equip, true);
			}
			else
			{
				list_sprite_ui[(int)EM_Sprite.equip].SetColor(Color.gray);
				buttonTouch.Switch((int)EM_UITouch.equip, false);
			}
		}
	}
	/// <summary>
	/// Seeds the player already owns get the upgrade button; everything else, unowned seeds
	/// included, gets the buy button.
	/// </summary>
	void Check_Buy_Upgrade_Button()
	{//Check_Buy_Upgrade_Button
		if(category == EM_ITEMCATEGORY.seed)
		{
			if(selectSeedLv != null)
				CheckSeedUpgradeButton();
			else
				Check_BuyButton(select_info.id, (int)select_info.one_buy, (int)select_info.price);
		}
		else
			Check_BuyButton(select_info.id, (int)select_info.one_buy, (int)select_info.price);
	}
	/// <summary>
	/// Starts with buy on and white, then reruns the SAVEDATA purchase check.
	/// </summary>
	void Check_BuyButton(int item_id, int item_count, int item_gold)
	{//Check_BuyButton
		guiBuyUpgrade = list_sprite_ui[(int)EM_Sprite.buy];
		list_sprite_ui[(int)EM_Sprite.buy].SetVisible(true);
		list_sprite_ui[(int)EM_Sprite.upgrade].SetVisible(false);
		list_sprite_ui[(int)EM_Sprite.buy].SetColor(Color.white);
		buttonTouch.Switch((int)EM_UITouch.buy, true);
		
		if(!SAVEDATA.data.CheckBuyItem(item_id, item_count, item_gold))
		{
			buttonTouch.Switch((int)EM_UITouch.buy, false);
			list_sprite_ui[(int)EM_Sprite.buy].SetColor(Color.gray);
			
			OWNITEM own = SAVEDATA.data.GetOwnItem(select_info.id);
			// Only two cases keep the button off: a summon already owned, or an item whose count
			// would pass 999, e.g. 995 owned plus a pack of 5 makes 1000. Seeds have no case here.
			switch(category)
			{
			case EM_ITEMCATEGORY.summon :
			{
				if(own != null)
					return;
			}
				break;
			case EM_ITEMCATEGORY.item :
			{
				if(own != null && own.count + select_info.one_buy > 999)
					return;
			}
				break;
			}
			
			// Any other failure turns the button back on, so a tap still reaches Buy, whose gold
			// check can start a gold purchase.
			list_sprite_ui[(int)EM_Sprite.buy].SetColor(Color.white);
			buttonTouch.Switch((int)EM_UITouch.buy, true);
		}
	}
	/// <summary>
	/// Upgrade uses the buy touch slot; when CanUp fails the upgrade sprite is hidden outright
	/// instead of grayed.
	/// </summary>
	void CheckSeedUpgradeButton()
	{//CheckSeedUpgradeButton
		guiBuyUpgrade = list_sprite_ui[(int)EM_Sprite.upgrade];
		list_sprite_ui[(int)EM_Sprite.buy].SetVisible(false);
		list_sprite_ui[(int)EM_Sprite.upgrade].SetVisible(true);
		if(seedUpInfo.CanUp(selectSeedLv.lv))
		{
			list_sprite_ui[(int)EM_Sprite.upgrade].SetColor(Color.white);
			buttonTouch.Switch((int)EM_UITouch.buy, true);
		}
		else
		{
			list_sprite_ui[(int)EM_Sprite.upgrade].SetVisible(false);
			buttonTouch.Switch((int)EM_UITouch.buy, false);
		}
	}
	/// <summary>
	/// Updates the buttons and hides the equip marker, then saves the equipment.
	/// </summary>
	void UnLoad_Item()
	{//UnLoad_Item
		SAVEDATA.data.UnLoadItem(category);
		
		Check_EquipButton(select_info.id);
		Show_CategoryEquip(false);
		GameSaveLoad.SaveEquipItem();
	}
	/// <summary>
	/// Result of SAVEDATA.EquipItem: 0 leads to Buy(true), 1 and 2 move the marker, and only 2
	/// saves the equipment. Select_Item uses 2 as its success signal.
	/// </summary>
	int Equip_Item()
	{//Equip_Item
		bool change = false;
		int ret = SAVEDATA.data.EquipItem(category, select_info.id, select_info.max_carry);
		
		Check_EquipButton(select_info.id);
		
		switch(ret)
		{
		// With useRM true the buy helpers only run their gold check and return false, so this can
		// open a gold purchase but never spends or saves.
		case 0 : Buy(true);break;
		case 1 :
		case 2 :
		{
			change = true;
			if(ret == 2)
				GameSaveLoad.SaveEquipItem();
		}
			break;
		}
		
		if(change == true)
			Show_CategoryEquip(true);
		
		return ret;
	}
	void Buy(bool useRM)
	{//Buy
		bool ret = false;
		if(category == EM_ITEMCATEGORY.seed)
			ret = Buy_Upgrade_Seed(useRM);
		else
			ret = Buy_Item_Summon(useRM);
		
		// Nothing was bought, either short of gold or useRM, so nothing is saved.
		if(!ret)
			return;
		
		if(category == EM_ITEMCATEGORY.summon)
		{
			ManagerGoogleAnalytics.Send_Analytics_Unlock(EM_ANALYTICSACTION.summon, select_info.id);
			MyGameCenter.reportAchievement(select_info.id);
		}
		
		ManagerText.self.SetText(1, string.Empty + SAVEDATA.data.AllGold());
		ShowText_LoadOwn();
		GameSaveLoad.SaveGold();
		GameSaveLoad.SaveOwnItem();
		SoundManager.CreateOnceAudio(SoundPlay.Self.Get_Sound("unlock"), SoundManager.vol_sound, "roleunlock#"+select_info.id);
	}
	/// <summary>
	/// Returns true only when a purchase was attempted with in-game gold, which is what lets Buy
	/// save.
	/// </summary>
	bool Buy_Item_Summon(bool useRM)
	{//Buy_Item_Summon		
		if(SAVEDATA.data.AllGold() < select_info.price)
		{
			// Asks for exactly the missing gold, e.g. price 300 with 120 held requests 180.
			ChinaMobileTool.BuyGold((int)(select_info.price - SAVEDATA.data.AllGold()), OnCMBillingGold);
			return false;
		}
		
		if(!useRM)
		{
			int ret = SAVEDATA.data.BuyItem(select_info.id, (int)select_info.one_buy, (int)select_info.price);
			Check_BuyButton(select_info.id, (int)select_info.one_buy, (int)select_info.price);
			Check_EquipButton(select_info.id);
			// The grid icon turns white when the returned count equals one pack or is negative,
			// i.e. the entry just became owned.
			if(ret == (int)select_info.one_buy || ret < 0)
				list_sprite_item[(int)category][(int)select_index[(int)category]].SetColor(Color.white);
			
			// If this entry is the equipped one, equipping it again runs the equip logic on the
			// new count.
			if(SAVEDATA.data.equip_item[(int)category].id == select_info.id)
				Equip_Item();
		}
		
		return !useRM;
	}
	/// <summary>
	/// An owned seed costs the upgrade price of its current level; an unowned seed costs its shop
	/// price.
	/// </summary>
	bool Buy_Upgrade_Seed(bool useRM)
	{//Buy_Upgrade_Seed
		int buyGold = (int)select_info.price;
		if(selectSeedLv != null)
			buyGold = seedUpInfo.GetGold(selectSeedLv.lv);
		
		if(SAVEDATA.data.AllGold() < buyGold)
		{
			ChinaMobileTool.BuyGold(buyGold - SAVEDATA.data.AllGold(), OnCMBillingGold);
			return false;
		}
		if(!useRM)
		{
			if(selectSeedLv != null)
			{
				// UpSeed returns the new level record, which replaces the selection so the texts
				// below show the raised level.
				selectSeedLv = SAVEDATA.data.UpSeed(selectSeedLv.id, buyGold);
				ManagerGoogleAnalytics.Send_Analytics_SeedUp(selectSeedLv.id, selectSeedLv.lv);
			}
			else
			{
				// A first seed purchase also equips it, whitens its icon and reports level 0.
				SAVEDATA.data.BuyItem(select_info.id, (int)select_info.one_buy, buyGold);
				selectSeedLv = SAVEDATA.data.GetSeedLv(select_info.id);
				Equip_Item();
				list_sprite_item[(int)category][(int)select_index[(int)category]].SetColor(Color.white);
				ManagerGoogleAnalytics.Send_Analytics_SeedUp(selectSeedLv.id, 0);
			}
			
			// -1 redraws the current selection with the new level and price before the level label
			// and upgrade button refresh.
			Select_Item(-1);
			ShowSelectSeedLv();
			CheckSeedUpgradeButton();
			GameSaveLoad.SaveSeedLv();
		}
		return !useRM;
	}
	/// <summary>
	/// Loads a grid entry into the detail panel; idx -1 means the remembered entry of this
	/// category, or 0 when none was picked.
	/// </summary>
	bool Select_Item(int idx)
	{//Select_Item
		// Tapping the selected entry again equips it instead of reselecting.
		if(idx != -1 && select_index[(int)category] == idx)//equip_item
		{
			return Equip_Item() == 2;
		}
		
		if(idx == -1)
			idx = Mathf.Max(select_index[(int)category], 0);
		
		List<CAPTIONDETAIL> detail_list = null;
		float[] numbs = null;
		switch(category)
		{
		case EM_ITEMCATEGORY.seed :
		{
			select_info = SHOPITEMINFO.GetSeedData_index(idx);
			selectSeedLv = SAVEDATA.data.GetSeedLv(select_info.id);
			seedUpInfo = CL_SEEDUPINFO.GetData(select_info.id);
			detail_list = ManagerLobby.list_storecaption;
			numbs = new float[]{select_info.one_buy, select_info.price};
		}
			break;
		case EM_ITEMCATEGORY.item :
		{
			select_info = SHOPITEMINFO.GetItemData_index(idx);
			detail_list = ManagerLobby.list_storecaption;
			numbs = new float[]{select_info.one_buy, select_info.price};
		}
			break;
		case EM_ITEMCATEGORY.summon :
		{
			select_info = SHOPITEMINFO.GetSummonData_index(idx);
			detail_list = ManagerLobby.list_rolecaption;
			numbs = new float[]{select_info.price};
		}
			break;
		}
		
		if(select_info != null)
		{
			select_detail = CAPTIONDETAIL.GetData(select_info.id, detail_list);
			ManagerText.self.SetText((int)EM_TEXT.name, select_detail.name);
			
			// Seed price text: shop price if unowned, hidden at the top level, otherwise the cost
			// of the next upgrade.
			if(category == EM_ITEMCATEGORY.seed)
			{
				if(selectSeedLv == null)
					ManagerText.self.SetText((int)EM_TEXT.price, ColdText.Combine(select_detail.price, select_info.price));
				else
					if(selectSeedLv.lv >= seedUpInfo.upMaxLv)
						ManagerText.self.SetEnable((int)EM_TEXT.price, false);
					else
						ManagerText.self.SetText((int)EM_TEXT.price, ColdText.Combine(select_detail.price, seedUpInfo.GetGold(selectSeedLv.lv)));
			}
			else
			{
				// An owned summon shows an empty price since it cannot be bought again.
				if(category == EM_ITEMCATEGORY.summon && SAVEDATA.data.GetOwnItem(select_info.id) != null)
					ManagerText.self.SetText((int)EM_TEXT.price, string.Empty);
				else
					ManagerText.self.SetText((int)EM_TEXT.price, ColdText.Combine(select_detail.price, numbs));
			}
			
			ShowText_LoadOwn();
			
			// Caption is wrapped to the caption_wh box and only its first page is shown.
			Vector2 pos = dd_item.Get_OtherPos((int)EM_OTHERPOS.caption_wh);
			text_wrap.SetWrap(pos.x, pos.y, select_detail.caption);
			ManagerText.self.SetText((int)EM_TEXT.caption, text_wrap.GetPageText(0));
			
			// Stored before the button checks, which read select_info and the category state.
			select_index[(int)category] = idx;
			guiGrid[(int)category].FocusToItem(idx, select_sprite, 0.1f, false);
			Check_EquipButton(select_info.id);
			Check_Buy_Upgrade_Button();
		}
		
		// Returns true even when the shop lookup gave null, leaving the panel unchanged.
		return true;
	}
	/// <summary>
	/// Next appears only when the grid has a later page and items exist past this one, e.g. with 10
	/// per page and 25 items: page 1 gives 20 &lt; 25 so next shows, page 2 gives 30 &lt; 25 so it
	/// hides. Previous appears on any page above 0.
	/// </summary>
	public virtual void OpenPageButton(int page)
	{//OpenPageButton
		if(page < guiGrid[(int)category].MaxPage() && 
				(page+1) * guiGrid[(int)category].GetItemCountsPerPage() < list_sprite_item[(int)category].Count)
		{
			list_sprite_ui[(int)EM_Sprite.next].SetVisible(true);
			buttonTouch.Switch((int)EM_UITouch.next, true);
		}
		else
		{
			list_sprite_ui[(int)EM_Sprite.next].SetVisible(false);
			buttonTouch.Switch((int)EM_UITouch.next, false);
		}
		
		if(page > 0)
		{
			list_sprite_ui[(int)EM_Sprite.previous].SetVisible(true);
			buttonTouch.Switch((int)EM_UITouch.previous, true);
		}
		else
		{
			list_sprite_ui[(int)EM_Sprite.previous].SetVisible(false);
			buttonTouch.Switch((int)EM_UITouch.previous, false);
		}
	}
	public virtual void ClosePageButton()
	{//ClosePageButton
		list_sprite_ui[(int)EM_Sprite.next].SetVisible(false);
		buttonTouch.Switch((int)EM_UITouch.next, false);
		list_sprite_ui[(int)EM_Sprite.previous].SetVisible(false);
		buttonTouch.Switch((int)EM_UITouch.previous, false);
	}
	/// <summary>
	/// Turns the page, moves the equip marker, updates the page buttons and selects the first cell
	/// of the new page, e.g. page 2 at 10 per page selects index 20.
	/// </summary>
	void NewPage(bool next)
	{//NewPage
		if(next) guiGrid[(int)category].ToNextPage();
		else guiGrid[(int)category].ToPrevPage();
		
		Show_CategoryEquip(true);
		OpenPageButton(guiGrid[(int)category].CurrentPage());
		Select_Item(guiGrid[(int)category].CurrentPage() * guiGrid[(int)category].GetItemCountsPerPage());
	}
	/// <summary>
	/// Resets the tab being left and hides its grid; leaving the current category does nothing,
	/// which keeps its tab enlarged.
	/// </summary>
	void Leave_Category(EM_ITEMCATEGORY check_category, EM_ITEMCATEGORY leave_category)
	{//Leave_Category
		if(check_category == leave_category)
			return;
		
		switch(leave_category)
		{
		case EM_ITEMCATEGORY.seed :
		{
			list_sprite_ui[(int)EM_Sprite.seed].SetSize(1, 1);
			
			if(guiGrid[(int)leave_category] != null)
				guiGrid[(int)leave_category].Hide();
			
			// Seed level labels use slots lv01 to lv10 (6 to 15) and belong to the seed view only.
			for(int i=(int)EM_TEXT.lv01;i<=(int)EM_TEXT.lv10;i++)
				ManagerText.self.SetEnable(i, false);
		}
			break;
		case EM_ITEMCATEGORY.summon :
		{
			list_sprite_ui[(int)EM_Sprite.summon].SetSize(1, 1);
			
			if(guiGrid[(int)leave_category] != null)
				guiGrid[(int)leave_category].Hide();
		}
			break;
		case EM_ITEMCATEGORY.item :
		{
			list_sprite_ui[(int)EM_Sprite.item].SetSize(1, 1);
			
			if(guiGrid[(int)leave_category] != null)
				guiGrid[(int)leave_category].Hide();
		}
			break;
		// The max branch resets all three tabs at once.
		case EM_ITEMCATEGORY.max :
		{
			list_sprite_ui[(int)EM_Sprite.item].SetSize(1, 1);
			list_sprite_ui[(int)EM_Sprite.summon].SetSize(1, 1);
			list_sprite_ui[(int)EM_Sprite.seed].SetSize(1, 1);
		}
			break;
		}
	}
	/// <summary>
	/// Switching to the category already shown only re-syncs the equip and buy buttons.
	/// </summary>
	void Set_Category(EM_ITEMCATEGORY new_category)
	{//Set_Category
		if((int)new_category == tmp_category)
		{
			Check_EquipButton(select_info.id);
			Check_Buy_Upgrade_Button();
			return;
		}
		
		// Leaves the previous category, with tmp_category cast back to the enum.
		Leave_Category(new_category, (EM_ITEMCATEGORY)tmp_category);
		switch(new_category)
		{
		case EM_ITEMCATEGORY.seed :
		{
			list_sprite_ui[(int)EM_Sprite.seed].SetSize(1.2f, 1.2f);
			ShowAllSeedLv();
		}
			break;
		case EM_ITEMCATEGORY.summon :
			list_sprite_ui[(int)EM_Sprite.summon].SetSize(1.2f, 1.2f);
			break;
		case EM_ITEMCATEGORY.item :
			list_sprite_ui[(int)EM_Sprite.item].SetSize(1.2f, 1.2f);
			break;
		}
		
		// category must be updated before CategoryGridInit and Select_Item, which both index by
		// it.
		tmp_category = (int)new_category;
		
		category = new_category;
		
		CategoryGridInit();
		// -1 brings back the entry remembered for this category.
		Select_Item(-1);
		OpenPageButton(guiGrid[(int)category].CurrentPage());
		// Hiding and then showing makes the marker either move to the new grid or stay hidden if
		// the equipped entry is not on this page.
		Show_CategoryEquip(false);
		Show_CategoryEquip(true);
	}
	/// <summary>
	/// Sets up the layout of the current category: material prefix, first-cell rect, spacing,
	/// column count, selection sprite, shop list and marker origin; then builds the grid once or
	/// re-shows it.
	/// </summary>
	void CategoryGridInit()
	{//CategoryGridInit
		string mat_name = null;
		int tSpace=0, x=0;
		List<SHOPITEMINFO> list_itemInfo = null;
		
		// Hides the selection sprite of the previous grid, since items and seeds share one and
		// summons use another.
		if(select_sprite)
			select_sprite.SetVisible(false);
		
		switch(category)
		{
		case EM_ITEMCATEGORY.item :
		{
			mat_name = "iconitem";
			rect_first = before_rect[(int)EM_UITouch.first_item];
			tSpace = 2;
			x = 5;
			select_sprite = list_sprite_ui[(int)EM_Sprite.select];
			list_itemInfo = SHOPITEMINFO.list_item;
			icon_orgpos = dd_item.Get_OtherPos((int)EM_OTHERPOS.equip_item);
		}
			break;
		case EM_ITEMCATEGORY.seed :
		{
			mat_name = "iconseed";
			rect_first = before_rect[(int)EM_UITouch.first_item];
			tSpace = 2;
			x = 5;
			select_sprite = list_sprite_ui[(int)EM_Sprite.select];
			list_itemInfo = SHOPITEMINFO.list_seed;
			icon_orgpos = dd_item.Get_OtherPos((int)EM_OTHERPOS.equip_item);
		}
			break;
		case EM_ITEMCATEGORY.summon :
		{
			mat_name = "iconsmn";
			rect_first = before_rect[(int)EM_UITouch.first_summon];
			tSpace = 1;
			x = 6;
			// Summon grids use more columns on wider screens: 9 on iPhone5, 7 on Android480x800,
			// otherwise 6.
			if(MyDevice.Type == DEVICETYPE.iPhone5)
				x = 9;
			else if(MyDevice.Type == DEVICETYPE.Android480x800)
				x = 7;
			
			select_sprite = list_sprite_ui[(int)EM_Sprite.select_smn];
			list_itemInfo = SHOPITEMINFO.list_summon;
			icon_orgpos = dd_item.Get_OtherPos((int)EM_OTHERPOS.equip_smn);
		}
			break;
		}
		
		select_sprite.SetVisible(true);
		int mat_count = SHOPITEMINFO.GetMatCount(category);
		GUIMgrInfo[] mgrInfo = new GUIMgrInfo[mat_count];
		Material[] temp_mat = new Material[mat_count];
		
		// First visit: one atlas per material index, named prefix plus a two-digit number, e.g.
		// "iconitem00", "iconitem01".
		if(guiGrid[(int)category] == null)
		{
			UnityScript.Lang.Array[] objs = new UnityScript.Lang.Array[mat_count];
			UnityScript.Lang.Array[] plist = new UnityScript.Lang.Array[mat_count];
			
			for(int i=0;i<mat_count;i++)
			{
				string temp_mat_name = mat_name + (i).ToString("00");
				objs[i] = new UnityScript.Lang.Array();
				plist[i] = new UnityScript.Lang.Array();
				ImageLoad.self.Read_tex(temp_mat_name, objs[i]);
				ImageLoad.self.Read_plist(temp_mat_name, plist[i]);
				temp_mat[i] = ImageLoad.self.Create_Material();
				temp_mat[i].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath+"UITexture/common/", temp_mat_name);
				
				mgrInfo[i] = ImageLoad.self.Create_Mgrinfo(temp_mat_name, GUIManager.Layers.layer_3, temp_mat[i]);
				mgrInfo[i].Init(null);
				list_grid_mgrinfo.Add(mgrInfo[i]);
			}
			
			foreach(SHOPITEMINFO item in list_itemInfo)
			{
				// Each shop entry picks its atlas by mat and its picture by pic, so icons are
				// added in shop-list order and grid indices match shop indices.
				GM2GUITouchAI icon = ImageLoad.self.Create_SpriteDyn(mgrInfo[item.mat].guimgr, 
					(TEXFILESTRUCT)objs[item.mat][item.pic], plist[item.mat]);
				
				// Unowned entries start gray; buying turns them white later.
				if(!SAVEDATA.data.CheckOwnItem(item.id))
					icon.SetColor(Color.gray);
				
				mgrInfo[item.mat].AddPic(icon);
				list_sprite_item[(int)category].Add(icon);
			}
			guiGrid[(int)category] = new GM2GUIGridAI();
			guiGrid[(int)category].Init(list_sprite_item[(int)category], 
					rect_first, tSpace, x);
		}
		else
		{
			// Later visits find the atlases by name and reattach their textures, which CheckOut
			// released.
			for(int i=0;i<mat_count;i++)
			{
				mgrInfo[i] = ImageLoad.self.Get_Mgrinfo(mat_name + (i).ToString("00"));
				mgrInfo[i].Show();
				mgrInfo[i].SetTexture(ImageLoad.self.Get_Texture(MyDevice.DevicePath+"UITexture/common/", mat_name + (i).ToString("00")));
			}
		}
		
		guiGrid[(int)category].Show();
	}
	/// <summary>
	/// Returns the grid index of the equipped entry if it is on the current page, otherwise -1; id
	/// 0 means nothing is equipped.
	/// </summary>
	int Check_EquipIconShow()
	{//Check_EquipIconShow
		int id = SAVEDATA.data.equip_item[(int)category].id;
		
		if(id == 0)
			return -1;
		
		int infoIdx = 0;
		switch(category)
		{
		case EM_ITEMCATEGORY.seed :
			infoIdx = SHOPITEMINFO.GetSeedIdx(id);
			break;
		case EM_ITEMCATEGORY.summon :
			infoIdx = SHOPITEMINFO.GetSummonIdx(id);
			break;
		case EM_ITEMCATEGORY.item :
			infoIdx = SHOPITEMINFO.GetItemIdx(id);
			break;
		}
		
		if(infoIdx == -1)
			return -1;
		
		int currentPage = guiGrid[(int)category].CurrentPage();
		int itemsPerPage = guiGrid[(int)category].GetItemCountsPerPage();
		
		// E.g. 10 per page on page 1 covers indices 10 to 19, so 14 is returned and 3 gives -1.
		if(infoIdx >= currentPage * itemsPerPage && infoIdx < (currentPage+1) * itemsPerPage)
			return infoIdx;
		return -1;
	}
	void Show_CategoryEquip(bool visible)
	{//Show_CategoryEquip
		if(visible)
		{
			int infoIdx = Check_EquipIconShow();
			if(infoIdx >= 0)
			{
				int[] rowCol = guiGrid[(int)category].ItemIndexToRowCol(infoIdx);
				// Marker position is origin plus cell size times column and row, e.g. row 1,
				// column 2 with an 80x90 cell gives an offset of (160, 90).
				list_sprite_ui[(int)EM_Sprite.mark_equip].SetPos(icon_orgpos.x + rect_first.width * rowCol[1], icon_orgpos.y + rect_first.height * rowCol[0]);
			}
			else
				visible = false;
		}
			
		list_sprite_ui[(int)EM_Sprite.mark_equip].SetVisible(visible);
	}
	/// <summary>
	/// Fills the owned text: items show carry limit and count, summons hide it, seeds show level
	/// and top level one-based, or nothing if unowned.
	/// </summary>
	void ShowText_LoadOwn()
	{//ShowText_LoadOwn
		switch(category)
		{
		case EM_ITEMCATEGORY.item :
		{
			OWNITEM own = SAVEDATA.data.GetOwnItem(select_info.id);
			int count = 0;
			if(own != null)
				count = own.count;
			ManagerText.self.SetText((int)EM_TEXT.own, ColdText.Combine(select_detail.loadown, select_info.max_carry, count));
		}
			break;
		case EM_ITEMCATEGORY.summon :
		{
			ManagerText.self.SetEnable((int)EM_TEXT.own, false);
		}
			break;
		case EM_ITEMCATEGORY.seed :
		{
			if(selectSeedLv != null)
			{
				int lv = selectSeedLv != null ? selectSeedLv.lv : 0;
				// Levels are stored from 0, so level 0 of top level 4 is passed as 1 and 5.
				ManagerText.self.SetText((int)EM_TEXT.own, ColdText.Combine(select_detail.loadown, lv+1, seedUpInfo.upMaxLv+1));
			}
			else
				ManagerText.self.SetText((int)EM_TEXT.own, string.Empty);
		}
			break;
		}
	}
	/// <summary>
	/// Updates only the level label of the selected seed, using its grid index as the label offset
	/// from lv01.
	/// </summary>
	void ShowSelectSeedLv()
	{//ShowSelectSeedLv
		if(selectSeedLv == null)
			ManagerText.self.SetEnable((int)EM_TEXT.lv01 + select_index[(int)category], false);
		else
			if(selectSeedLv.lv >= seedUpInfo.upMaxLv)
				ManagerText.self.SetText((int)EM_TEXT.lv01 + select_index[(int)category], "Max");
			else
				ManagerText.self.SetText((int)EM_TEXT.lv01 + select_index[(int)category], "Lv " + (selectSeedLv.lv + 1));
	}
	/// <summary>
	/// Updates one label per seed-upgrade entry, with the list position as the offset from lv01;
	/// stored level 0 shows as "Lv 1".
	/// </summary>
	void ShowAllSeedLv()
	{//ShowAllSeedLv
		for(int i=0;i<CL_SEEDUPINFO.list.Count;i++)
		{
			CL_SEEDUPINFO seedInfo = CL_SEEDUPINFO.list[i];
			CL_WEAPONLV lv = SAVEDATA.data.GetSeedLv(CL_SEEDUPINFO.list[i].id);
			if(lv == null)
				ManagerText.self.SetEnable((int)EM_TEXT.lv01 + i, false);
			else
				if(lv.lv >= seedInfo.upMaxLv)
					ManagerText.self.SetText((int)EM_TEXT.lv01 + i, "Max");
				else
					ManagerText.self.SetText((int)EM_TEXT.lv01 + i, "Lv " + (lv.lv + 1));
		}
	}
	/// <summary>
	/// Clears the scale animations of the iap sprite, then adds a 2 second key-0 step at scale 1
	/// followed by five pulses.
	/// </summary>
	void Set_IapSpriteScale()
	{//Set_IapSpriteScale
		GM2GUITouchAI iap_sprite = list_sprite_ui[(int)EM_Sprite.iap];
		iap_sprite.Reset_ScaleAnimation(true);
		
		GUIScaleSimple temp_scale = new GUIScaleSimple();
		temp_scale.Init(2, Vector2.one, Vector2.one);
		temp_scale.Set_Key(0);
		temp_scale.Set_Enabled(true);
		iap_sprite.Add_ScaleAnimation(temp_scale);
		// Each pulse grows to 1.2 in 0.1 and shrinks back in 0.2, all added disabled.
		for(int i=0;i<5;i++)
		{
			temp_scale = new GUIScaleSimple();
			temp_scale.Init(0.1f, Vector2.one, new Vector2(1.2f, 1.2f));
			temp_scale.Set_Key(0);
			temp_scale.Set_Enabled(false);
			iap_sprite.Add_ScaleAnimation(temp_scale);
			
			temp_scale = new GUIScaleSimple();
			temp_scale.Init(0.2f, new Vector2(1.2f, 1.2f), Vector2.one);
			temp_scale.Set_Key(1);
			temp_scale.Set_Enabled(false);
			iap_sprite.Add_ScaleAnimation(temp_scale);
		}
	}
	/// <summary>
	/// Billing callback: maps the purchased pack flag to gold, adds it, saves and refreshes the
	/// gold text.
	/// </summary>
	public virtual void OnCMBillingGold(string flag)  
	{  
		Debug.Log("OnCMBillingGold Success : " + flag);  
		int bonus = 0;
		// An unknown flag leaves bonus at 0, yet the add and the save still run.
		switch(flag)
		{
		case "gold1000" :
			bonus = 1000;
			break;
		case "gold2000" :
			bonus = 2000;
			break;
		case "gold5000" :
			bonus = 5000;
			break;
		}
		SAVEDATA.data.Show_me_Iapgold(bonus);  
		GameSaveLoad.SaveGold();
		ManagerText.self.SetText(1, string.Empty + SAVEDATA.data.AllGold());
	} 
}
