/*
 * Spawns a helper that slides to the player's right, then keeps turning toward the nearest enemy
 * and replaying a weapon-skill attack. Update runs the slide in state 0 and Trace in state 1.
 * FireInit registers animation events that call Fire and FireEffect on this object, and Fire
 * spawns the bullet. When destroyed during play, it ends the decoy through DummyAI.self and plays
 * an effect.
 */
using UnityEngine;
using System;

[Serializable]
public class DummyNina : MonoBehaviour
{
	public int state=0;
	public BaseAI baseAI;
	public float total_movedis;
	public float now_movedis;	
	public Vector3[] cp=new Vector3[3];	
	public float speed=2;
	public WEAPONSKILLINFO wpnSkillInfo;
	bool bAppQuit=false;
	virtual public void Start ()
	{  
		cp [0]=transform.position;		
		cp [2]=transform.position + PlayerAI.self.transform.right * 2;  		
		cp [2]=MapInfo.self.CorrectPosInMap (cp [2], 1);		
		cp [2].y=0;
		// Unlike the Kanban hop, the middle control point stays at the plain midpoint with no
		// height offset.
		cp [1]=(cp [0] + cp [2]) / 2;
		total_movedis=(cp [0] - cp [1]).magnitude;		
		baseAI=(BaseAI)gameObject.GetComponent (typeof(BaseAI));
		baseAI.Init (6020002, 0);		
		baseAI.FirePointInit ();
		baseAI.AnimationInit ();
		baseAI.myanimation.Set_EndCall (0, onAnimationEnd);				
		wpnSkillInfo=WEAPONSKILLINFO.GetData (4020215);	//伊納尼歐	
	}	
	
	virtual public void  Update ()
	{
		switch (state) {
			
			case 0 : //start 圍繞拉座標
				now_movedis+=speed * Time.deltaTime;
				if (now_movedis >= total_movedis) {
					now_movedis=total_movedis;
					state=1;
				}
				float percent=now_movedis / total_movedis;
				transform.position=MyMath.PointOnCubic2 (cp, percent);					
				break;
			case 1 : //loop待機攻擊	
				Trace ();			
				break;			
		}
	}
		

	
	virtual public bool  Trace ()
	{		
		baseAI.myTarget=EnemyAI.FindClosest (transform.position, Mathf.Infinity);
		if(baseAI.myTarget == null)
		{
			if (!baseAI.myanimation.IsPlaying("wait")){
				baseAI.myanimation.Play("wait");
			}	
			return false;
		}
					
		// dir is not normalized, so a distant target pulls the heading harder. Forward (0,0,1)
		// with dir (10,0,0) gives a next step of (2,0,0.8).
		Vector3 dir = baseAI.myTarget.transform.position - transform.position;
		dir.y = 0;
		float trace_power=0.2f;
		Vector3 nexttoward=transform.forward * (1-trace_power) + dir * trace_power;
		Vector3 nextpos=transform.position + nexttoward;
		transform.LookAt(nextpos);
		
		FireInit();		
		return true;
	}
	
	
	virtual public void FireInit ()
	{						
		// The clip name is built from the skill's animation number as two digits, so 1 gives
		// "atk01".
		string acName = "atk" + wpnSkillInfo.animation.ToString ("00");
		// Returning while the clip plays stops the events from being registered again and the
		// attack from restarting every frame.
		if (baseAI.myanimation.IsPlaying (acName))
			return;
		baseAI.myanimation.Set_Event (0, acName, "Fire", wpnSkillInfo.frame_fire, gameObject);
		if (int.Parse (wpnSkillInfo.effect_fire) > 0)
			baseAI.myanimation.Set_Event (0, acName, "FireEffect", wpnSkillInfo.frame_effect, gameObject);
			
		baseAI.myanimation.Set_AnimationSpeed (0, acName, wpnSkillInfo.speed, 1); 
		baseAI.myanimation.Play(0,acName);
	}
	
	virtual public void Fire (AnimationEvent @event)
	{	
		// Only the event at this skill's fire frame carrying the atk01 Fire tag passes. Any other
		// event routed here is ignored.
		if (@event.intParameter != wpnSkillInfo.frame_fire || 
			@event.stringParameter != "0,atk01,Fire")
			return;
	
		Vector3 pos_fire=(baseAI.ht_FirePoint [wpnSkillInfo.location] as GameObject).transform.position;
	
		ManagerBullet.Create (wpnSkillInfo.id_bullet, pos_fire, baseAI.Get_BulletNeed (), transform,null,null);
	}
	
	virtual public void FireEffect (AnimationEvent @event)
	{
	}
	
	virtual public void onAnimationEnd (int index, string clip_name)
	{
		switch (clip_name) {
			case "wait":
				break;			
			case "atk01" :				
				baseAI.myanimation.Play (0, "wait");
				break;
		}
	}
	
	virtual public void OnDestroy ()
	{
		// Skipped on app quit and during level loads, so teardown neither calls into DummyAI.self
		// nor spawns an effect.
		if(!bAppQuit && !Application.isLoadingLevel)
		{
			DummyAI.self.onContinueEnd ();
			baseAI.CreateEffect(0, "024", false, transform);
		}						
	}
	
	virtual public void OnApplicationQuit ()
	{
		// Unity calls this before OnDestroy on quit, and OnDestroy relies on the flag it sets.
		bAppQuit=true;
	}
}
