/*
 * Plays the startup logo sequence as a timer-driven state machine, then loads the next scene.
 * Start builds three sprite sets on the logo layer and arms a shared MYTIME for 0.1 seconds.
 * Update then steps through states 0 to 4: it flips through the frames of the first list, pauses,
 * starts music and flips through the second list, fades in a single logo, and finally picks the
 * update scene or the main menu scene by comparing the saved version.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManagerLogo : MonoBehaviour {
	

	List<GM2GUITouchAI> listCorn=new List<GM2GUITouchAI>();
	List<GM2GUITouchAI> listBB=new List<GM2GUITouchAI>();
	GM2GUITouchAI logoSky;
	
	void Start () {
	
		// Forces an 800 by 480 fullscreen resolution before the sprite rects below read
		// Screen.width and Screen.height.
		Screen.SetResolution(800,480,true);
		
		// Loads ten frame textures named logo_1 to logo_10, because the texture name uses a+1
		// while the sprite key uses a as two digits.
		for(int a=0;a<10;a++)
		{
			Material mat=ImageLoad.self.Create_Material();
			mat.mainTexture=ImageLoad.self.Get_Texture("Logo/","logo_"+(a+1));
			// Each sprite is placed at half the screen size scaled by MyDevice.Gui_Rate and sized
			// to its texture.
			Rect rect=new Rect(Screen.width*MyDevice.Gui_Rate/2,Screen.height*MyDevice.Gui_Rate/2,mat.mainTexture.width,mat.mainTexture.height);
			GUIMgrInfo mgrInfo=ImageLoad.self.Create_SpriteList("corn"+"_"+a.ToString("00"),GUIManager.Layers._10Logo,rect,false,mat);
			listCorn.Add(mgrInfo.list_sprite[0]);
		}
		
		// Loads twelve frames whose texture names are just the two-digit index, 00 to 11.
		for(int a=0;a<12;a++)
		{
			Material mat=ImageLoad.self.Create_Material();
			mat.mainTexture=ImageLoad.self.Get_Texture("Logo/",""+(a.ToString("00")));
			Rect rect=new Rect(Screen.width*MyDevice.Gui_Rate/2,Screen.height*MyDevice.Gui_Rate/2,mat.mainTexture.width,mat.mainTexture.height);
			GUIMgrInfo mgrInfo=ImageLoad.self.Create_SpriteList("bb"+"_"+a.ToString("00"),GUIManager.Layers._10Logo,rect,false,mat);
			listBB.Add(mgrInfo.list_sprite[0]);
		}
		
		{
			Material mat=ImageLoad.self.Create_Material();
			mat.mainTexture=ImageLoad.self.Get_Texture("Logo/","BelvoTroLogo");
			Rect rect=new Rect(Screen.width*MyDevice.Gui_Rate/2,Screen.height*MyDevice.Gui_Rate/2,mat.mainTexture.width,mat.mainTexture.height);
			GUIMgrInfo mgrInfo=ImageLoad.self.Create_SpriteList("BelvoTroLogo",GUIManager.Layers._10Logo,rect,false,mat);
			
			logoSky=mgrInfo.list_sprite[0];
			
			// The final logo starts fully transparent at 0.8 scale so that state 3 can reveal it.
			logoSky.SetAlpha(0);
			logoSky.SetSize(0.8f,0.8f);
		}
		
		// The first frame appears only after this 0.1 second block ends.
		mytimeDelay.Set_Block(0.1f);
		mytimeDelay.Start();
	}
	
	/// <summary>
	/// Holds the current step of Update, from 0 to 4, while index is the next frame ShowLogo will
	/// show; every state reuses the one timer.
	/// </summary>
	int state=0;
	int index=0;
	MYTIME mytimeDelay=new MYTIME();
	// Update is called once per frame
	void Update () {
		
		switch(state)
		{
		case 0:
			// ShowLogo returns false one tick after the last frame, so with 10 frames the eleventh
			// 0.1 second tick ends this state.
			if(!ShowLogo(listCorn))
			{
				state=1;
				mytimeDelay.Set_Block(2);
				mytimeDelay.Start();
			}
			break;
		
		case 1:
			if(mytimeDelay.CheckEnd()==MyTimeState.End)
			{
				// The last frame stays on screen through the 2 second pause and is hidden only
				// here.
				listCorn[listCorn.Count-1].SetVisible(false);
				mytimeDelay.Set_Block(0.1f);
				mytimeDelay.Start();
				state=2;
				// Resets the frame counter so ShowLogo starts the second list at its first frame.
				index=0;
				SoundPlay.Self.PlayMusic();
			}
			break;
		case 2:
			if(!ShowLogo(listBB))
			{
				state=3;
				mytimeDelay.Set_Block(2);
				mytimeDelay.Start();
			}
			break;
			
		case 3:
			if(mytimeDelay.CheckEnd()==MyTimeState.End)
			{
				listBB[listBB.Count-1].SetVisible(false);
				logoSky.SetVisible(true);
				logoSky.SetAlphaOffset(1,1);
				mytimeDelay.Set_Block(3.5f);
				mytimeDelay.Start();
				state=4;
				index=0;
			}
			break;
		case 4:
			if(mytimeDelay.CheckEnd()==MyTimeState.End)
			{
				// If the saved version differs from MyGameSetting.ver, the version is saved first
				// and the update scene is loaded.
				if(SAVEDATA.data.version!=MyGameSetting.ver)
				{
					GameSaveLoad.SaveVersion();
					Application.LoadLevel("Scene_Update");

				}
				else
				{
					Application.LoadLevel("Scene_MainMenu");
				}
			}
			break;
		}
	}
	
	bool ShowLogo(List<GM2GUITouchAI> list)
	{
		bool showing=true;
		// Each finished block restarts the same timer, so frames advance at the block length the
		// caller set, which is 0.1 seconds here.
		if(mytimeDelay.CheckEnd()==MyTimeState.End)
		{
			mytimeDelay.Start();
			if(index<list.Count)
			{
				// Hides the previous frame so only one is visible, and leaves the last frame
				// showing for Update to hide.
				if(index>0)
					list[index-1].SetVisible(false);
				list[index++].SetVisible(true);
			}
			else
				showing=false;
		}
		
		return showing;
	}
}
