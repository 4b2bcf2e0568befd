/*
 * Shows a two-button popup panel as a singleton component. ShowPanel creates the GameObject on
 * first use and Awake tries Initial. Show retries Initial if it failed because ImageLoad.self was
 * not ready. While the panel is open it raises the static lockTouch flag and Update polls its own
 * ButtonTouch; Close hides the sprite and clears the flag.
 */
using UnityEngine;

[System.Serializable]
public class PanelActiveCode : MonoBehaviour{
	public Material mat;
	public GM2GUITouchAI sprite;
	[System.NonSerialized]
	public static PanelActiveCode self;
	public ButtonTouch buttonTouch;
	
	private Rect[] before_rect;
	private bool isTouchDown = false;
	private bool initialComplete=false;

	public PanelActiveCode()
	{
		buttonTouch = new ButtonTouch();
	}

	public virtual bool Initial(){
		if (ImageLoad.self==null) {
			return false;
		}
		mat = ImageLoad.self.Create_Material();
		mat.mainTexture = ImageLoad.self.Get_Texture(MyDevice.DevicePath+ "UITexture/"+Global.LocalPath ,"gift00");
		Rect rect = new Rect(Screen.width/2,Screen.height/2,mat.mainTexture.width,mat.mainTexture.height);
		
		GUIMgrInfo guiInfo = ImageLoad.self.Create_SpriteList("ActiveCode",GUIManager.Layers.BG ,rect,true, mat);
		sprite = guiInfo.list_sprite[guiInfo.list_sprite.Count-1];
		before_rect = new Rect[2];
		ReadFile.ReadtTouchInfoFile(MyDevice.DevicePath+"TexFile/gift" ,before_rect);
		
		// Touch rects are converted on a copy, so before_rect keeps the values read from the file;
		// Rect is a struct, so the cloned array is independent.
		Rect[] data = before_rect.Clone() as Rect[];
		iPhoneConver.CGM2RectArray(data);
		buttonTouch.touchRect = MyTouchRect.ConverRect(data);
		buttonTouch.ignoreLock = true;
		
		initialComplete = true;
		
		return true;
	}
	
	public virtual void Show(){
		if (!initialComplete)
		{
			Initial();
		}
		
		if (!initialComplete)
		{
			Debug.Log("* Can't show activecode panel, because initial fail");
			return;
		}
		
		sprite.SetVisible(true);
		buttonTouch.SwitchAll (true);
		ButtonTouch.lockTouch =true;
		enabled = true;
	}
	
	public virtual void Close(){
		sprite.SetVisible(false);
		buttonTouch.SwitchAll (false);
		ButtonTouch.lockTouch =false;
		enabled = false;
	}
	
	public virtual void Awake(){
		if (!Initial())
			enabled=false;
	}
	
	public virtual void Update(){
		buttonTouch.Check();
		if (buttonTouch.touchState == TOUCHSTATE.down) {
			int button = buttonTouch.touchIndex;
			if(button==0)
			{	SoundPlay.Self.PlaySound("button");
			}
			if(button==1)
				SoundPlay.Self.PlaySound("button");
			
			isTouchDown = true;
		}
		else if (buttonTouch.touchState == TOUCHSTATE.sameup) {
			// A release only counts if this panel saw the press, so a touch that began before the
			// panel opened is ignored.
			if(!isTouchDown)
				return;
			
			int button = buttonTouch.touchIndex;
			if(button==0)
			{
				Close();
			}
			// Button 1 closes the panel first and then opens an edit view whose result goes to
			// MenuBegin.GetActiveReward.
			if(button==1)
			{
				Close();
				AlertViewPlugin.showEditView(string.Empty,MyTips.GetTip(40),
					string.Empty,new string[] {MyTips.GetTip(42),MyTips.GetTip(43)},
					new AlertViewPlugin.EventType_IntString(MenuBegin.GetActiveReward));
			}
			isTouchDown = false;
		}		
	}
	
	public static void ShowPanel(){
		if (self == null) {
			GameObject obj = new GameObject("PanelActiveCode");
			self =(PanelActiveCode)obj.AddComponent(typeof(PanelActiveCode));
		}
		self.Show();
	}

}
