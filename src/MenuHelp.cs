/*
 * Drives the help screen as one menu state. Init stores the touch rects and texture info and makes
 * two material slots. CheckIn loads or reuses the "tutorials" and "menu00" sprite managers and
 * shows the help sprite. CheckButton is polled and returns the next menu state, and CheckOut hides
 * the sprite and drops the textures. CheckIn has to run before CheckButton or Show, because both
 * index sprites that CheckIn fills.
 */
using UnityEngine;

[System.Serializable]
public class MenuHelp : BaseUIClass
{
	public System.Collections.Generic.List<GM2GUITouchAI> list_sprite_menu00; 
	/// <summary>
	/// Last sprite of the "tutorials" list; it is set on the first entry and kept across later
	/// visits.
	/// </summary>
	private GM2GUITouchAI spriteHelp;
	
	public override void Init( MyTouchRect[] touchRect,UnityScript.Lang.Array[] list_info_tex,UnityScript.Lang.Array[] list_info_plist){
		buttonTouch.touchRect = touchRect;
		this.list_info_plist = list_info_plist;
		this.list_info_tex = list_info_tex;
		keyState = ((int)EM_MenuState.help);
		mat = new Material[2];
	}
	
	public override void CheckIn(){
		GUIMgrInfo guiInfo = ImageLoad.self.Get_Mgrinfo("tutorials");
		if(guiInfo == null)
		{
			mat[0] = ImageLoad.self.Create_Material();
			mat[0].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath+ "UITexture/"+Global.LocalPath ,"tutorials");
			// The sprite rect is centred at half the texture size and uses the full texture size,
			// so a 512x256 texture gives (256,128,512,256).
			Rect rect = new Rect(mat[0].mainTexture.width/2,mat[0].mainTexture.height/2,mat[0].mainTexture.width,mat[0].mainTexture.height);
			guiInfo = ImageLoad.self.Create_SpriteList("tutorials",GUIManager.Layers.UI ,rect ,false,mat[0]);
			spriteHelp = guiInfo.list_sprite[guiInfo.list_sprite.Count-1];
		}
		else
		{
			mat[0] = guiInfo.guimgr.material;
			// The texture is assigned again when the manager is reused, because CheckOut sets
			// mainTexture to null.
			mat[0].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath+ "UITexture/"+Global.LocalPath ,"tutorials");
			if(spriteHelp == null)
			spriteHelp = guiInfo.list_sprite[guiInfo.list_sprite.Count-1];
		}
		
		guiInfo = ImageLoad.self.Get_Mgrinfo("menu00");
		if(guiInfo == null)
		{
			mat[1] = ImageLoad.self.Create_Material();
			mat[1].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath+ "UITexture/"+Global.LocalPath ,"menu00");
			guiInfo = ImageLoad.self.Create_SpriteList("menu00",list_info_tex[0],list_info_plist[0],GUIManager.Layers.BG,mat[1]);
			list_sprite_menu00 = guiInfo.list_sprite;
		}
		else
		{
			list_sprite_menu00 = guiInfo.list_sprite;
			mat[1] = guiInfo.guimgr.material;
			mat[1].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath+ "UITexture/"+Global.LocalPath ,"menu00");
		}
		Show(true);
	}
	
	public override void CheckOut(){
		Show(false);
		buttonTouch.Switch((int)EM_MenuTouch.back,false);
		// Both material slots are filled by CheckIn, which therefore has to run before this loop.
		for(int i=0;i<mat.Length;i++)
			mat[i].mainTexture = null;
		ImageLoad.self.UnLoadRes();
	}
	
	public override int CheckButton(){
		EM_MenuState state = (EM_MenuState)keyState;
		buttonTouch.Check();
		// A press on back enlarges the return sprite to 1.2 and plays the click, but the state
		// does not change until the release.
		if (buttonTouch.touchState == TOUCHSTATE.down) {
			int button = buttonTouch.touchIndex;
			if(button==(int)EM_MenuTouch.back){
				list_sprite_menu00[(int)EM_MenuSprite00.button_return].SetSize(1.2f,1.2f);
				SoundPlay.Self.PlaySound("button");
			}
		}
		else if(buttonTouch.touchState == TOUCHSTATE.sameup){
			// Any release over the same button leaves help for the begin state, and only the back
			// button also restores the return sprite's size.
			int button = buttonTouch.touchIndex;
			if(button==(int)EM_MenuTouch.back)
			{
				list_sprite_menu00[(int)EM_MenuSprite00.button_return].SetSize(1,1);
				state = EM_MenuState.begin;
			}
			else
				state = EM_MenuState.begin;
		}
		else if(buttonTouch.touchState == TOUCHSTATE.anotherup){
			// Releasing elsewhere only shrinks the return sprite back to 1 and stays in help.
			int button = buttonTouch.touchIndex;
			if(button==(int)EM_MenuTouch.back)
				list_sprite_menu00[(int)EM_MenuSprite00.button_return].SetSize(1,1);
		}
		
		// The back-key check runs after the touch handling and can override its result.
		if(buttonTouch.Check_ButtonBack())
			state = EM_MenuState.begin;
		return (int)state;
	}
	
	public virtual void Show( bool visible ){
		spriteHelp.SetVisible(visible);
	}

}
