/*
 * Runs the options screen, where two horizontal sliders set the music and sound volume. CheckIn
 * loads or reuses the "bg" and "menu00" sprite managers and turns on the back, music and sound
 * touch areas. On its first call only, it also derives the slider range and places both knobs from
 * the saved volumes. CheckButton is polled each frame: a drag moves a knob's touch rect and sprite
 * together and pushes the new volume to SoundManager and SoundPlay, and back returns the begin
 * state. CheckOut hides everything, releases the textures and saves both volumes.
 */
using UnityEngine;

[System.Serializable]
public class MenuOption : BaseUIClass
{
	public System.Collections.Generic.List<GM2GUITouchAI> list_sprite; 
	public GM2GUITouchAI bg_sprite;
	private int x_min;
	private int x_max;
	/// <summary>
	/// Guards the one-time range and knob setup, because on later visits the touch rects are
	/// already shifted.
	/// </summary>
	private bool bfirst = true;
	
	public override void Init( MyTouchRect[] touchRect,UnityScript.Lang.Array[] list_info_tex,UnityScript.Lang.Array[] list_info_plist){
		buttonTouch.touchRect = touchRect;
		this.list_info_plist = list_info_plist;
		this.list_info_tex = list_info_tex;
		keyState = ((int)EM_MenuState.option);
		mat = new Material[2];
	}
	
	public override void CheckIn(){
		GUIMgrInfo guiInfo = ImageLoad.self.Get_Mgrinfo("bg");
		if(guiInfo == null){
			mat[0] = ImageLoad.self.Create_Material();
			mat[0].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath+ "UITexture/common/" ,"bg00");
			Rect rect = new Rect(mat[0].mainTexture.width/2,mat[0].mainTexture.height/2,mat[0].mainTexture.width,mat[0].mainTexture.height);
			guiInfo = ImageLoad.self.Create_SpriteList("bg",GUIManager.Layers.UI ,rect ,false,mat[0]);
			bg_sprite = guiInfo.list_sprite[guiInfo.list_sprite.Count-1];
		}
		else{
			mat[0] = guiInfo.guimgr.material;
			mat[0].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath+ "UITexture/common/" ,"bg00");
			if(bg_sprite == null)
				bg_sprite = guiInfo.list_sprite[guiInfo.list_sprite.Count-1];
		}
		
		guiInfo = ImageLoad.self.Get_Mgrinfo("menu00");
		if(guiInfo == null)
		{
			mat[1] = ImageLoad.self.Create_Material();
			mat[1].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath+ "UITexture/"+Global.LocalPath ,"menu00");
			guiInfo = ImageLoad.self.Create_SpriteList("menu00",list_info_tex[0],list_info_plist[0],GUIManager.Layers.BG,mat[1]);
			list_sprite = guiInfo.list_sprite;
		}
		else
		{
			list_sprite = guiInfo.list_sprite;
			mat[1] = guiInfo.guimgr.material;
			mat[1].mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath+ "UITexture/"+Global.LocalPath ,"menu00");
		}
		Show(true);
		buttonTouch.Switch((int)EM_MenuTouch.back,true);
		buttonTouch.Switch((int)EM_MenuTouch.music,true);
		buttonTouch.Switch((int)EM_MenuTouch.sound,true);
		bg_sprite.SetColor(Color.gray);
		// Runs once. Init_Range reads x_min from the music rect before Init_Sound and Init_Music
		// shift the rects, so the order matters, and a second run would read a shifted position.
		if(bfirst)
		{
			Init_Range();
			Init_Sound();
			Init_Music();
			bfirst = false;
		}
	}
	
	public override void CheckOut(){
		Show(false);
		bg_sprite.SetVisible(false);
		buttonTouch.Switch((int)EM_MenuTouch.back,false);
		buttonTouch.Switch((int)EM_MenuTouch.music,false);
		buttonTouch.Switch((int)EM_MenuTouch.sound,false);
		mat[0].mainTexture = null;
		mat[1].mainTexture = null;
		// Volumes are written out here, when leaving, and not on every drag.
		SaveOption();
		ImageLoad.self.UnLoadRes();
	}
	
	public override int CheckButton(){
		EM_MenuState state = (EM_MenuState)keyState;
		buttonTouch.Check();
		if (buttonTouch.touchState == TOUCHSTATE.down) {
			int button = buttonTouch.touchIndex;
			if(button==(int)EM_MenuTouch.back){
				list_sprite[(int)EM_MenuSprite00.button_return].SetSize(1.2f,1.2f);
				SoundPlay.Self.PlaySound("button");
			}
		}
		else if(buttonTouch.touchState == TOUCHSTATE.sameup){
			int button = buttonTouch.touchIndex;
			if(button==(int)EM_MenuTouch.back)
			{
				list_sprite[(int)EM_MenuSprite00.button_return].SetSize(1,1);
				state = EM_MenuState.begin;
			}
			else if(button == (int)EM_MenuTouch.sound  )
				SoundPlay.Self.PlaySound("button");
				
		}
		else if(buttonTouch.touchState == TOUCHSTATE.anotherup){
			int button = buttonTouch.touchIndex;
			if(button==(int)EM_MenuTouch.back)
				list_sprite[(int)EM_MenuSprite00.button_return].SetSize(1,1);
			else if(button == (int)EM_MenuTouch.sound)
				SoundPlay.Self.PlaySound("button");
		}
		else if(buttonTouch.touchState == TOUCHSTATE.move){
			int distance = 0;
			int button = buttonTouch.touchIndex;
			if(button==(int)EM_MenuTouch.music)
			{
				// Check_Dis either accepts the whole drag delta or rejects it as 0, so the knob
				// stops short of the edge and is not clamped to it; the rect and the sprite then
				// move by the same distance.
				distance = Check_Dis((int)buttonTouch.touchRect[(int)EM_MenuTouch.music].rect.x,(int)buttonTouch.touchDis.x);
				buttonTouch.touchRect[(int)EM_MenuTouch.music].rect.x +=  distance;
				Set_vol_pos((int)EM_MenuSprite00.button_music,distance);
				Set_Music();
			}
			else if(button == (int)EM_MenuTouch.sound)
			{
				distance = Check_Dis((int)buttonTouch.touchRect[(int)EM_MenuTouch.sound].rect.x,(int)buttonTouch.touchDis.x);
				buttonTouch.touchRect[(int)EM_MenuTouch.sound].rect.x +=  distance;
				Set_vol_pos((int)EM_MenuSprite00.button_sound,distance);
				Set_Sound();
			}
		}			
		
		if(buttonTouch.Check_ButtonBack())
			state = EM_MenuState.begin;
		return (int)state;
	}
	
	public virtual void Show( bool visible ){
		list_sprite[(int)EM_MenuSprite00.bar_music].SetVisible(visible);
		list_sprite[(int)EM_MenuSprite00.bar_sound].SetVisible(visible);
		list_sprite[(int)EM_MenuSprite00.button_music].SetVisible(visible);
		list_sprite[(int)EM_MenuSprite00.button_sound].SetVisible(visible);
		list_sprite[(int)EM_MenuSprite00.button_return].SetVisible(visible);
		bg_sprite.SetVisible(visible);
	}
	
	private void Init_Range(){
		// x_min is the music rect's left x and is also used for the sound slider. x_max adds a
		// track width that depends on the device type, for example 316 pixels on iPhone4 and
		// iPhone5.
		x_min = (int)buttonTouch.touchRect[(int)EM_MenuTouch.music].rect.x;
		DEVICETYPE type=MyDevice.Type;
		if(type==DEVICETYPE.iPhone4 || type==DEVICETYPE.iPhone5 ){
			x_max = x_min + 316;     
		}
		else if(type==DEVICETYPE.iPhone || type==DEVICETYPE.Android320x480){
			x_max = x_min + 158;
		}
		else if(type==DEVICETYPE.iPad){
			x_max = x_min + 300;
		}
		else if(type==DEVICETYPE.Android480x800){
			x_max = x_min + 236;
		}
	}
	
	private void Init_Sound(){
		// Maps the saved volume in 0..1 onto the track. With vol_sound 0.5 and a 316-pixel range,
		// x is 158, and both the touch rect and the knob sprite get that offset.
		int x =(int)(SoundManager.vol_sound*(x_max-x_min));
		buttonTouch.RectReset((int)EM_MenuTouch.sound,new Vector2(x,0));
		Set_vol_pos((int)EM_MenuSprite00.button_sound,x);
	}
	
	private void Init_Music(){
		int x =(int)(SoundManager.vol_music*(x_max-x_min));
		buttonTouch.RectReset((int)EM_MenuTouch.music,new Vector2(x,0));
		Set_vol_pos((int)EM_MenuSprite00.button_music,x);
	}
	
	/// <summary>
	/// Example: with x_min 100, x_max 416, the rect at 400 and a delta of 20, the sum is 420, which
	/// is past x_max, so 0 is returned and the knob does not move.
	/// </summary>
	private int Check_Dis(int rect_x,int dis){
		int x = rect_x + dis;
		if(x < x_min ||  x >x_max)
			dis = 0;
		return dis;
	}
	
	/// <summary>
	/// Linear inverse of the placement: with x_min 100 and x_max 416, xpos 258 yields 158/316 =
	/// 0.5. The divisor is parsed to float, so this is not integer division.
	/// </summary>
	private float GetVol(int xpos){
		return (xpos - x_min)/UnityScript.Lang.UnityBuiltins.parseFloat(x_max-x_min);
	}
	
	private void Set_Music(){
		SoundManager.vol_music = GetVol((int)buttonTouch.touchRect[(int)EM_MenuTouch.music].rect.x);
		SoundPlay.Self.Set_MusicVol(SoundManager.vol_music);
	}
	
	private void Set_Sound(){
		SoundManager.vol_sound = GetVol((int)buttonTouch.touchRect[(int)EM_MenuTouch.sound].rect.x);
		SoundPlay.Self.Set_SoundVol(SoundManager.vol_sound);
	}
	
	private void Set_vol_pos(int option,int shift_x){
		// The shift is in screen pixels, like the touch rects. It is converted with
		// ScreenPosToGm2Pos before being added to the sprite's current position, so repeated calls
		// accumulate.
		Vector2 pos = list_sprite[option].GetPos();
		pos.x = pos.x + iPhoneConver.ScreenPosToGm2Pos(new Vector2(shift_x,0)).x;
		list_sprite[option].SetPos(pos.x,pos.y);
	}
	
	private void SaveOption(){
		GameSaveLoad.SaveVol_Music();
		GameSaveLoad.SaveVol_Sound();
	}
}
