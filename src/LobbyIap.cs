/*
 * Runs the lobby's in-app purchase screen: it shows purchasable items in a touch grid, describes
 * the selected one and starts a purchase. Init loads two sprite atlases and registers the purchase
 * callbacks. CheckIn builds or re-shows the sprites and texts each time the screen opens, and
 * CheckOut hides them. CheckButton is polled for touches and returns the lobby state to stay in or
 * switch to. Purchases finish in callbacks: OnCMBillingGold for the gold tool's flag, and
 * Buy_Success, Buy_Fail or Buy_Cancel from MyIap, which re-enable input.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class LobbyIap : BaseUIClass
{
	private List<GM2GUITouchAI> list_sprite_ui;
	/// <summary>
	/// Icons are added in the order of SHOPITEMINFO.list_iap, so a grid index is also an index into
	/// that list.
	/// </summary>
	private List<GM2GUITouchAI> list_sprite_icon = new List<GM2GUITouchAI>();
	private GUIMgrInfo mgrinfo_ui;
	private GUIMgrInfo mgrinfo_icon;
	private GM2GUIGridAI guiGrid;
	
	/// <summary>
	/// -1 means nothing is chosen yet; Select_Item turns it into index 0 on the first show.
	/// </summary>
	private int select_index = -1;
	private int now_page;
	private SHOPITEMINFO select_info;
	private CAPTIONDETAIL select_detail;
	private DDLobbyItem dd_iap = new DDLobbyItem();
	private WrapFeedText text_wrap;
	/// <summary>
	/// These are gold amounts passed to BuyGold, indexed by the selected grid item: item 0 asks for
	/// 1000, item 2 for 5000.
	/// </summary>
	private int[] mmIaps = new int[]{1000, 2000, 5000};

	public override void Init(MyTouchRect[] touchRect, Array[] list_info_tex, Array[] list_info_plist)
	{
		// Index 0 of the texture and plist arrays holds the "item" atlas and index 1 holds
		// "iconiap00". mat[0] and mat[1] follow the same order in CheckIn.
		Set_Touch((int)EM_UITouch.max,"item");
        this.list_info_tex = new Array[2];
        this.list_info_plist = new Array[2];
        this.list_info_tex[0]= new Array();
        this.list_info_plist[0]= new Array();
        this.list_info_tex[1]= new Array();    
        this.list_info_plist[1]= new Array();
        ImageLoad.self.Read_tex("item", this.list_info_tex[0]);
        ImageLoad.self.Read_plist("item", this.list_info_plist[0]);
        ImageLoad.self.Read_tex("iconiap00", this.list_info_tex[1]);
        ImageLoad.self.Read_plist("iconiap00", this.list_info_plist[1]);
		
		keyState = (int)EM_LobbyState.iap;
		
		mat = new Material[2];
		mat[0] = ImageLoad.self.Create_Material();
		mat[1] = ImageLoad.self.Create_Material();	
		dd_iap.Init();
		
		GUITextObj textObj = ManagerText.self.GetTextObj((int)EM_TEXT.caption);
		text_wrap = ((WrapFeedText)textObj.gameObject.GetComponent(typeof(WrapFeedText)));
		if(text_wrap == null) text_wrap = ((WrapFeedText)textObj.gameObject.AddComponent(typeof(WrapFeedText)));
		// Assigning replaces whatever handlers MyIap held, so results reach the most recently
		// initialized instance.
		MyIap.fun_IapSuccess = Buy_Success;
		MyIap.fun_IapFail = Buy_Fail;
		MyIap.fun_IapCancel = Buy_Cancel;		
	}
	
	public override void CheckIn()
	{
		base.CheckIn();
		// Binds each text slot to the dd_iap layout, so positions and sizes are applied before any
		// text is written.
		for(int i=0;i<(int)EM_TEXT.max;i++)
		{
			GUITextObj textObj = ManagerText.self.GetTextObj(i);
			dd_iap.Set_TextInfo(i,textObj);
		}		
		
		ManagerText.self.SetText((int)EM_TEXT.kill, string.Empty + SAVEDATA.getKill());
		ManagerText.self.SetText((int)EM_TEXT.gold, string.Empty + SAVEDATA.data.AllGold());
		mat[0].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "item");
		mat[1].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath + "UITexture/common/", "iconiap00");
		
		// Sprite lists are created only on the first CheckIn. Later visits re-show the existing
		// lists and grid instead of rebuilding them.
		if(mgrinfo_ui == null)
		{
			 mgrinfo_ui = ImageLoad.self.Create_SpriteList("ui_iap", list_info_tex[0], list_info_plist[0], GUIManager.Layers.ui_mid2, mat[0]);
			list_sprite_ui = mgrinfo_ui.list_sprite;
			
			mgrinfo_icon = ImageLoad.self.Create_SpriteList("icon_iap", list_info_tex[1], list_info_plist[1], GUIManager.Layers.ui_mid3, mat[1]);
	        foreach(SHOPITEMINFO info in SHOPITEMINFO.list_iap)
	        {
	            // info.pic indexes the icon atlas. Each listed item's icon is made visible and
	            // added in list order.
	            mgrinfo_icon.list_sprite[info.pic].SetVisible(true);

	            list_sprite_icon.Add(mgrinfo_icon.list_sprite[info.pic]);
	        }
	        guiGrid = new GM2GUIGridAI();
	        guiGrid.Init(list_sprite_icon, before_rect[(int)EM_UITouch.first_item], 2, 5);
	        guiGrid.Show();			
		}else
		{
			mgrinfo_ui.Show();
			mgrinfo_icon.Show();
			guiGrid.Show();
		}
		Show_UI();		
        // Passing -1 keeps the previous selection, or item 0 the first time, without triggering a
        // purchase.
        Select_Item(-1);
		OpenPageButton(now_page);
        buttonTouch.Switch((int)EM_UITouch.back,true);		
		buttonTouch.Switch((int)EM_UITouch.buy,true);		
	}
	
	public override void CheckOut()
	{
		mgrinfo_ui.Hide();
		mgrinfo_icon.Hide();
		guiGrid.Hide();
		buttonTouch.SwitchAll(false);
		
		for(int i=0;i<(int)EM_TEXT.max;i++)
			ManagerText.self.SetEnable(i,false);
		
		base.CheckOut();		
	}
	
  	public override int CheckButton()
  	{
  		EM_LobbyState lobbyState = (EM_LobbyState)keyState;
		
		// While disabled, touches are ignored and the current state is returned unchanged.
		if(!enabled) return (int)lobbyState;
  		buttonTouch.Check();
  		switch(buttonTouch.touchState)
  		{
	  		// On touch down, buttons only grow to 1.2 and play a click. The action happens on
	  		// release over the same button.
	  		case TOUCHSTATE.down:
		  		switch(buttonTouch.touchIndex)
		  		{
		  			case (int)EM_UITouch.back:
				  		list_sprite_ui[(int)EM_Sprite.back].SetSize(1.2f, 1.2f);
						SoundPlay.Self.PlaySound("button");
					break;
		  		  			
		  			case (int)EM_UITouch.buy:
				  		list_sprite_ui[(int)EM_Sprite.buy].SetSize(1.2f, 1.2f);
						SoundPlay.Self.PlaySound("button");
					break;

					default:
				        Vector2 touchPos = iPhoneConver.ConverScreenPos(buttonTouch.touchPos);
						// The do-while(true) acts as a breakable block. A touch outside the grid
						// or on no item breaks out; a hit selects the item and returns at once.
						do
						{//do it go out the loop when index return -1;
							if(!guiGrid.IsTouchInside(touchPos)) break;
				            int idx = guiGrid.GetTouchedItemIndex(touchPos);
				            if(idx < 0)  break;
				            Select_Item(idx);
							SoundPlay.Self.PlaySound("button");
							return (int)lobbyState;
						}while(true);		
					break;
		  		}
	  		break;
	  		
	  		// sameup is a release on the pressed button: back switches the returned state to role,
	  		// and buy starts a purchase. anotherup below only restores the scale.
	  		case TOUCHSTATE.sameup:
		  		switch(buttonTouch.touchIndex)
		  		{
		  			case (int)EM_UITouch.back:
				  		list_sprite_ui[(int)EM_Sprite.back].SetSize(1.0f, 1.0f);
				  		lobbyState = EM_LobbyState.role;
					break;
					
					case (int)EM_UITouch.buy:
				  		list_sprite_ui[(int)EM_Sprite.buy].SetSize(1.0f, 1.0f);
						Buy();
					break;
				}
			break;
			
			case TOUCHSTATE.anotherup:
		  		switch(buttonTouch.touchIndex)
		  		{
		  			case (int)EM_UITouch.back:
				  		list_sprite_ui[(int)EM_Sprite.back].SetSize(1.0f, 1.0f);
					break;
					
					case (int)EM_UITouch.buy:
				  		list_sprite_ui[(int)EM_Sprite.buy].SetSize(1.0f, 1.0f);
					break;
				}
			break;
		}

  		return (int)lobbyState;
  	}
	
	private void Buy()
	{
		// select_index picks the amount from mmIaps. The result arrives later in OnCMBillingGold.
		ChinaMobileTool.BuyGold(mmIaps[select_index], OnCMBillingGold);
	}
    public virtual void OnCMBillingGold(string flag)
    {
        Debug.Log("*LobbyIap OnCMBillingGold Success : "+flag);
        int gold = 0;
        // Only the three listed flags credit gold. Any other flag credits 0, yet still saves and
        // refreshes the gold text.
        switch(flag)
        {
        case "gold1000":
            gold = 1000;
            break;
        case "gold2000":
            gold = 2000;
            break;
        case "gold5000":
            gold = 5000;
            break;
        }
        SAVEDATA.data.Show_me_Iapgold(gold);
        GameSaveLoad.SaveGold();
        ManagerText.self.SetText((int)EM_TEXT.gold, string.Empty + SAVEDATA.data.AllGold());
    }
	
	private void Select_Item(int idx)
	{
		// A second tap on the already selected item buys it. For example, with select_index 1, idx
		// 1 calls Buy and idx 2 selects item 2.
		if(idx != -1 && select_index == idx)
		{
			Buy();
			return;
		}else if(idx == -1) 
		{
			idx = Mathf.Max(select_index,0);
		}
		
		select_info = SHOPITEMINFO.GetIapData_index(idx);
        // An index with no shop data leaves the previous selection and texts unchanged.
        if(select_info != null)
        {
            select_detail = CAPTIONDETAIL.GetData(select_info.id, ManagerLobby.list_storecaption);

            ManagerText.self.SetText((int)EM_TEXT.name, ColdText.Combine(select_detail.name,select_info.one_buy));
            ManagerText.self.SetText((int)EM_TEXT.price, ColdText.Combine(select_detail.price,select_info.price));
			//detail
			Vector2 pos = dd_iap.Get_OtherPos((int)EM_OTHERPOS.caption_wh);
			text_wrap.SetWrap(pos.x, pos.y, ColdText.Combine(select_detail.caption, select_info.one_buy));
            ManagerText.self.SetText((int)EM_TEXT.caption, text_wrap.GetPageText(0));
            select_index = idx;
            guiGrid.FocusToItem(idx, list_sprite_ui[(int)EM_Sprite.select],0.1f,false);
        }
	}
	
	public virtual void OpenPageButton(int page)
	{
		// Next appears only if items remain beyond this page. With 10 items per page and 12 icons,
		// page 0 gives 10 < 12 and shows it. This method only turns buttons on and never hides
		// them.
		if(page < guiGrid.MaxPage() && (page + 1) * guiGrid.GetItemCountsPerPage() < list_sprite_icon.Count)
		{
			list_sprite_ui[(int)EM_Sprite.next].SetVisible(true);
			buttonTouch.Switch((int)EM_UITouch.next,true);	
		}
		if(page > 0)
		{
			list_sprite_ui[(int)EM_Sprite.previous].SetVisible(true);
			buttonTouch.Switch((int)EM_UITouch.previous,true);	
		}
	}
	
	private void Show_UI()
	{
		//back
  		list_sprite_ui[(int)EM_Sprite.title_iap].SetVisible(true);
  		list_sprite_ui[(int)EM_Sprite.back].SetVisible(true);
  		list_sprite_ui[(int)EM_Sprite.buy].SetVisible(true);
  		list_sprite_ui[(int)EM_Sprite.gold].SetVisible(true);
        list_sprite_ui[(int)EM_Sprite.kill].SetVisible(true);
		list_sprite_ui[(int)EM_Sprite.select].SetVisible(true);		
	}
	
	private void ShowWait()
	{
		list_sprite_ui[(int)EM_Sprite.wait].RotationEnabled(true,-5);
		list_sprite_ui[(int)EM_Sprite.wait].SetVisible(true);
		list_sprite_ui[(int)EM_Sprite.waitBase].SetVisible(true);
	}
	
	private void HideWait()
	{
		list_sprite_ui[(int)EM_Sprite.wait].RotationEnabled(false);
		list_sprite_ui[(int)EM_Sprite.wait].SetVisible(false);
		list_sprite_ui[(int)EM_Sprite.waitBase].SetVisible(false);
	}
	
	public virtual void Buy_Success(string product)
	{
		Debug.Log(product);
		// The product name decides what is credited, compared in lower case. A name containing
		// "coin" adds gold and one containing "kill" adds kills, both by the selected item's
		// one_buy amount.
		if(product.ToLower().Contains("coin"))
		{
			SAVEDATA.data.Show_me_Iapgold(select_info.one_buy);
			GameSaveLoad.SaveGold();
	        ManagerText.self.SetText((int)EM_TEXT.gold, string.Empty + SAVEDATA.data.AllGold());
		}else if(product.ToLower().Contains("kill"))
		{
			SAVEDATA.showMeIapKill(select_info.one_buy);
			GameSaveLoad.SaveKill();
	        ManagerText.self.SetText((int)EM_TEXT.kill, string.Empty + SAVEDATA.getKill());
		}
		
		// The first-purchase flag is set, reported and saved only once.
		if(SAVEDATA.data.firstbuy == 0)
		{
			SAVEDATA.data.firstbuy = 1;
			ManagerGoogleAnalytics.Send_Analytics_FirstBuy();
			GameSaveLoad.SaveFirstBuy();
		}
        // Re-enabling here lets CheckButton handle touches again.
        enabled = true;
        HideWait();
	}
	
	public virtual void Buy_Cancel()
	{
        enabled = true;
        HideWait();
	}
	
	public virtual void Buy_Fail()
	{
        enabled = true;
        HideWait();
	}
	
	/// <summary>
	/// Values index list_sprite_ui, so their order must match the order of sprites in the created
	/// list.
	/// </summary>
	[Serializable]
    public enum EM_Sprite
    {
        title,
		back,
		seed,
		item,
		summon,
		iap,
		buy,
		
		equip,
		unload,
		gold,
		kill,
		mark_equip,
        select,
        next,
        previous,
		title_iap,
        select_smn,
        nouse,
        waitBase,
        wait,
        max
    }
	
	/// <summary>
	/// Values are both ManagerText slot numbers and dd_iap text slots. max is the slot count used
	/// by the loops.
	/// </summary>
	[Serializable]
    public enum EM_TEXT
    {
        kill,               //0
        gold,               //1
        name,               //2
        price,              //3
		caption,            //4
        own,                //5
		max,		
    }
	/// <summary>
	/// max is the touch-area count passed to Set_Touch, and first_item's rect is handed to the
	/// grid.
	/// </summary>
	[Serializable]
    public enum EM_UITouch
    {
        back,
		seed,
		item,
		summon,
		iap,
		buy,
		
		equip,
		unload,
		next,
		previous,
        first_item,
		first_summon,
        max,
    }
	/// <summary>
	/// caption_wh is fixed at 2 to pick that slot of the layout's other positions.
	/// </summary>
	[Serializable]
	public enum EM_OTHERPOS
	{
		caption_wh = 2,
		max,
	}
}
