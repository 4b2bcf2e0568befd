/*
 * Shows a gift pack panel with a close button and four purchasable packs, as a singleton component
 * created by ShowPanel. Initial loads the "giftpack" texture, the sprite layout and five touch
 * rects. Show makes all sprites visible, greys out packs the player already owns and locks other
 * touch input. A tap on a pack disables all buttons and starts a DirectPay billing call. The
 * success callbacks grant items, roles or weapons, save, re-enable the buttons and show a popup
 * whose button returns to the lobby scene, and the failure callback only re-enables the buttons.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PanelGiftPack : MonoBehaviour
{
	public Material mat;
	public GM2GUITouchAI sprite;
	[System.NonSerialized]
	public static PanelGiftPack self;
	public ButtonTouch buttonTouch;
	
	private UnityScript.Lang.Array spriteTex;
	private UnityScript.Lang.Array spritePlist;
	private List<GM2GUITouchAI> listSprite;
	private Rect[] before_rect;
	private bool isTouchDown=false;
	private bool initialComplete=false;
	
	/// <summary>
	/// Index of the last released button; it starts at -1 for none.
	/// </summary>
	private int selectTouch=-1;

	public PanelGiftPack()
	{
		buttonTouch = new ButtonTouch();
		spriteTex = new UnityScript.Lang.Array();
		spritePlist = new UnityScript.Lang.Array();
		selectTouch = -1;
	}
	
	public virtual bool Initial(){
		if (ImageLoad.self==null) {
			return false;
		}
		mat = ImageLoad.self.Create_Material();
		mat.mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath+ "UITexture/"+Global.LocalPath ,"giftpack");
		ImageLoad.self.Read_tex("giftpack",spriteTex);
		ImageLoad.self.Read_plist("giftpack",spritePlist);
		GUIMgrInfo guiInfo = ImageLoad.self.Create_SpriteList("GiftPack",
			spriteTex,
			spritePlist,
			GUIManager.Layers.BG ,mat);
		listSprite = guiInfo.list_sprite;
		
		// Five rects: indices 0 to 3 are the packs and 4 is close, matching the cases in Update.
		before_rect = new Rect[5];

		ReadFile.ReadtTouchInfoFile(MyDevice.DevicePath+"TexFile/giftpack" ,before_rect);
		
		Rect[] data = before_rect.Clone() as Rect[];
		iPhoneConver.CGM2RectArray(data);
		buttonTouch.touchRect = MyTouchRect.ConverRect(data);
		buttonTouch.ignoreLock = true;
		
		initialComplete = true;
		return true;
	}
	
	public virtual void Show(){
		if (!initialComplete){
			Initial();
		}
		
		if (!initialComplete)
		{
			Debug.Log("* Can't show giftpack panel, because initial fail");
			return;
		}
		
		for (int i=0; i < listSprite.Count; i++)
			listSprite[i].SetVisible(true);
		
		CheckButton ();
		buttonTouch.SwitchAll (true);
		ButtonTouch.lockTouch =true;
		
		enabled = true;
	}
	
	public virtual void Close(){
		for (int i=0; i < listSprite.Count; i++)
			listSprite[i].SetVisible(false);
		buttonTouch.SwitchAll (false);
		ButtonTouch.lockTouch =false;
		enabled = false;
	}
	
	/// <summary>
	/// Pack button i is paired with sprite i+1 (1 with 2, 2 with 3, 3 with 4), and an owned pack is
	/// tinted gray and its touch switched off. Nothing in this method turns a button back on.
	/// </summary>
	public virtual void CheckButton()
	{
		if ( SAVEDATA.data.GetOwnItem(502)!=null || SAVEDATA.data.GetOwnItem(510) != null)
		{
			listSprite[2].SetColor(Color.gray);
			buttonTouch.Switch(1,false);
		}
		
		if ( SAVEDATA.data.HasWeapon(3010002) || SAVEDATA.data.HasRole(6040007) != 0 )
		{
			listSprite[3].SetColor(Color.gray);
			buttonTouch.Switch(2,false);
		}
		
		if ( SAVEDATA.data.HasWeapon(3020004) || SAVEDATA.data.HasRole(6030006) != 0 )
		{
			listSprite[4].SetColor(Color.gray);
			buttonTouch.Switch(3,false);
		}
	
	}
	
	public virtual void Awake() {
		if (!Initial())
			enabled=false;
	}
	
	public virtual void Update(){
		buttonTouch.Check();
		if (buttonTouch.touchState == TOUCHSTATE.down) {
			int button = buttonTouch.touchIndex;
			switch(button)
			{
				case 4:
					SoundPlay.Self.PlaySound("button");
					break;
				case 0:
					SoundPlay.Self.PlaySound("button");
					break;
				case 1:
					SoundPlay.Self.PlaySound("button");
					break;
				case 2:
					SoundPlay.Self.PlaySound("button");
					break;
				case 3:
					SoundPlay.Self.PlaySound("button");
					break;
			}

			isTouchDown = true;
		}
		else if (buttonTouch.touchState == TOUCHSTATE.sameup) {
			// Same guard as on the press: a release is ignored unless this panel saw the press.
			if(!isTouchDown)
				return;
			
			selectTouch = buttonTouch.touchIndex;
			int button = buttonTouch.touchIndex;
			switch(button){
				case 4:
					Close();
					break;
				
				//金币
				case 0:
					// All buttons are switched off while a payment is pending, so a second tap
					// cannot start another; OnBillingFail or a success callback switches them back
					// on.
					buttonTouch.SwitchAll(false);
					ChinaMobileTool.self.DirectPay(ChinaMobileTool.tableCommodity["gold5000"] as string, 
					                               "item", OnBillingItem, OnBillingFail);
					break;

				//抽卡
				case 1:
					// Ownership is checked again here, so a pack already owned never starts a
					// payment even if its button is active.
					if ( SAVEDATA.data.GetOwnItem(502) == null && SAVEDATA.data.GetOwnItem(510) == null )
					{
						buttonTouch.SwitchAll(false);
						ChinaMobileTool.self.DirectPay(ChinaMobileTool.tableCommodity["gold5000"] as string, 
					                               "summon",OnBillingSummon, OnBillingFail);
					}
					break;
				
				//小刀角色礼包
				case 2:
					if (SAVEDATA.data.HasWeapon(3010002) == false
					    && SAVEDATA.data.HasRole(6040007) == 0)
					{
						buttonTouch.SwitchAll(false);
						ChinaMobileTool.self.DirectPay(ChinaMobileTool.tableCommodity["hero03"] as string, 
					                               "xmasCliff",OnBillingXmasCliff, OnBillingFail);
					}
					break;
				
				//MetalMax
				case 3:
					if (SAVEDATA.data.HasWeapon(3020004) == false
					    && SAVEDATA.data.HasRole(6030006) == 0)
					{
						buttonTouch.SwitchAll(false);
						ChinaMobileTool.self.DirectPay(ChinaMobileTool.tableCommodity["hero03"] as string, 
					                               "3_metalMax",OnBillingMetalMax, OnBillingFail);
					}
					break;
				
			}
			isTouchDown = false;
		}
	}

	public virtual void OnBillingItem(string commodity){
		
		// Grants one of each item from 1000 to 1015 except 1003, which is 15 items.
		for (int i = 1000; i <= 1015; ++i)
		{
			//升级材料
			if(i==1003) continue;
			
			SAVEDATA.data.BuyItem(i, 1, 0);
		}

		GameSaveLoad.SaveOwnItem();
		
		buttonTouch.SwitchAll(true);
		
		MyPopPanel.CreatePanel(string.Empty,MyTips.GetTip(45),new string[] {MyTips.GetTip(42)},OnGoLobby);
	}
	
	public virtual void OnBillingSummon(string commodity)
	{
		SAVEDATA.data.BuyItem(502, -1, 0);
		SAVEDATA.data.BuyItem(510, -1, 0);
		GameSaveLoad.SaveOwnItem();
		
		buttonTouch.SwitchAll(true);
		// CheckButton follows SwitchAll(true) so that the pack just bought is greyed and disabled
		// again.
		CheckButton();
		
		MyPopPanel.CreatePanel(string.Empty,MyTips.GetTip(46),new string[] {MyTips.GetTip(42)},OnGoLobby);
	}
	
	public virtual void OnBillingXmasCliff(string commodity)
	{
		SAVEDATA.data.UnLockRole(6040007,-1);
		SAVEDATA.data.BuyWeapon(3010002,0);
		GameSaveLoad.SaveOwnRole();
		GameSaveLoad.SaveOwnWeapon();
		
		buttonTouch.SwitchAll(true);
		CheckButton();
		
		MyPopPanel.CreatePanel(string.Empty,MyTips.GetTip(47),new string[] {MyTips.GetTip(42)},OnGoLobby);
	}
	
	public virtual void OnBillingMetalMax(string commodity)
	{
		SAVEDATA.data.UnLockRole(6030006,-1);
		SAVEDATA.data.BuyWeapon(3020004,0);
		GameSaveLoad.SaveOwnRole();
		GameSaveLoad.SaveOwnWeapon();
		
		buttonTouch.SwitchAll(true);
		CheckButton();
		
		MyPopPanel.CreatePanel(string.Empty,MyTips.GetTip(48),new string[] {MyTips.GetTip(42)},OnGoLobby);
	}
	
	/// <summary>
	/// Shared popup callback: the button index is ignored, the panel closes and Scene_Lobby loads.
	/// </summary>
	public virtual void OnGoLobby(int index)
	{
		Close();
		Application.LoadLevel("Scene_Lobby");
	}
	
	public virtual void OnBillingFail(){
		buttonTouch.SwitchAll(true);
	}
	
	public static void ShowPanel()
	{
		// The component is added by type name and self keeps it for later calls; Awake runs
		// Initial when it is added.
		if (self == null) {
			var obj = new GameObject("PanelGiftPack");
			self = obj.AddComponent("PanelGiftPack") as PanelGiftPack;
		}
		self.Show();
	}
}
