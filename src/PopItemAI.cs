/*
 * Controls one dropped item from spawn to pickup or expiry. Init looks up the item and its
 * on-screen icon once, then on every call restarts the disappear and twinkle timers and clears the
 * end callbacks. A player touching the trigger is handed the item, then the callbacks run and
 * GoDie removes the item as deltype says. The disappear timer in Update also ends in GoDie, and
 * the twinkle timer adds a TwinkleObj shortly before that.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class PopItemAI : MonoBehaviour
{
	public ITEMINFO item_info;
	public int item_type;
	public MYTIME mytime_disappear;	
	public EM_OBJDELTYPE deltype;
	bool bInit; 	
	List<Action<PopItemAI>> list_endcall;
	GM2GUITouchAI icon;
	MYTIME myTimeTwinkleStart;
	public PopItemAI ()
	{
		mytime_disappear=new MYTIME ();
		deltype=EM_OBJDELTYPE.delete;
		list_endcall=new List<Action<PopItemAI>> ();
		myTimeTwinkleStart=new MYTIME ();
	}
	virtual public void Init (int id, float time_disappear)
	{
		if (!bInit) {
			item_info=ITEMINFO.GetData (id);
			// The thousands digit is the type, so id 2003 gives 2, which picks the icon below.
			item_type=item_info.id / 1000;			
			mytime_disappear.Set_Block (time_disappear);
			// Twinkling starts a quarter of the lifetime before expiry, capped at 4 s: a 20 s
			// lifetime starts it at 16 s, and an 8 s lifetime at 6 s.
			myTimeTwinkleStart.Set_Block (time_disappear - Mathf.Min (4, time_disappear / 4));
			switch (item_type){

			case 1://1:gold
				icon=ManagerStage.self.Get_Icon (EM_STAGEICONTYPE.gold);
				break;

			case 2: //2:stone
				icon=ManagerStage.self.Get_Icon (EM_STAGEICONTYPE.stone);
				break;

			case 3: //3:item
				icon=ManagerStage.self.Get_Icon (EM_STAGEICONTYPE.item);
				break;

			case 4:	//4:staff
			case 5://5:bow
				icon=ManagerStage.self.Get_Icon (EM_STAGEICONTYPE.weapon);
				break;
			}
						
						
			// A CheckOutCamera is reused when present, otherwise added, and is given the camera
			// and the icon.
			if (icon) {
				CheckOutCamera outcam=(CheckOutCamera)gameObject.GetComponent (typeof(CheckOutCamera));
				if (outcam == null)
					outcam=(CheckOutCamera)gameObject.AddComponent (typeof(CheckOutCamera));					
				outcam.Init (Global.TheCamera, icon, 0);	
			}
			
			bInit=true;
		}
		
		if (item_type != 1) {//1:gold不建立
		
			CreateEffect ("014");
		}
		mytime_disappear.Start ();	
		myTimeTwinkleStart.Start ();
		list_endcall.Clear ();
	}		
	virtual public void CreateEffect (string name)
	{			
		EFFECTINFO info=EFFECTINFO.GetData (int.Parse (name));
		if (info != null) {
			EffectAI effect=ManagerEffect.Self.Create (name);		
			effect.Init (info.id, null, transform, false, info.follow, info.rotate);
		}		
	}	
	
	virtual public void Set_EndCall (Action<PopItemAI> fun)
	{
		list_endcall.Add (fun);	
	}
	
	virtual public void EndCall ()
	{
		for (int i=0; i <list_endcall.Count; i++) {
			list_endcall [i] (this);
		}
	}
	
	//被撿起
	virtual public void OnTriggerEnter (Collider other)
	{
		PlayerAI ai=(PlayerAI)other.gameObject.GetComponent (typeof(PlayerAI)); 
		if (ai) {		
			ai.ColliderItem (this);						
			// The callbacks run before GoDie, so they still see a live object.
			EndCall ();
			GoDie ();		
		}
	}
	
	//獸晶消失
	virtual public void GoDie ()
	{	
		if (gameObject == null)
			return;			
		switch (deltype) {
		
			case EM_OBJDELTYPE.delete :					
				// Only deletion removes the icon. A disabled item keeps it.
				if (icon)
					Utility.DelSpriteDynamic (icon.gameObject);
										
				Destroy (gameObject);
				break;
				
			case EM_OBJDELTYPE.disabled :
				gameObject.SetActiveRecursively (false);				
				break;
				
			case EM_OBJDELTYPE.none : 				
				break;							
		}
		
		
					
	}
	virtual public void Start ()
	{
		mytime_disappear.Start ();		
	}
	
	virtual public void  Update ()
	{					
		if (mytime_disappear.CheckEnd (false) == MyTimeState.End) {			
			mytime_disappear.Start ();
			GoDie ();	
			
		} else if (myTimeTwinkleStart.CheckEnd (false) == MyTimeState.End) {					
			gameObject.AddComponent (typeof(TwinkleObj));
		}
	}				
}
