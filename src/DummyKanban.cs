/*
 * Moves a decoy along a curved hop in front of the player, then idles until told to leave. Start
 * builds three control points and sets up the animated body. Animation end callbacks drive the
 * state. The end of "start" begins the hop in state 0. Arrival sets state 1 and loops "loop".
 * onContinueEnd plays "end", and the end of that clip destroys the object.
 */
using UnityEngine;
using System;

[Serializable]
public class DummyKanban : MonoBehaviour
{
	public int state=-1;
	public BaseAI baseAI;
	public float total_movedis;
	public float now_movedis;	
	public Vector3[] cp=new Vector3[3];	
	public float speed=2;
	virtual public void Start ()
	{  
		cp [0]=transform.position;		
		cp [2]=transform.position + PlayerAI.self.transform.forward * 5;  		
		cp [2]=MapInfo.self.CorrectPosInMap (cp [2], 1);		
		cp [2].y=0;
		cp [1]=(cp [0] + cp [2]) / 2;
		cp [1].y+=3;				
		// Progress is measured against the distance from the start to the raised middle point, not
		// against the curve length. For example, a start at the origin and an end 5 units ahead
		// give a middle point of height 3 about 3.9 units away, which takes about 1.95 s at speed
		// 2.
		total_movedis=(cp [0] - cp [1]).magnitude;			
		baseAI=(BaseAI)gameObject.GetComponent (typeof(BaseAI));
		baseAI.Init (6020002, 0);				
		baseAI.AnimationInit ();
		baseAI.myanimation.Set_EndCall (0, onAnimationEnd);
	}	
	
	virtual public void  Update ()
	{
		switch (state) {
			case 0 : //start 圍繞拉座標
				now_movedis+=speed * Time.deltaTime;
				if (now_movedis >= total_movedis) {
					now_movedis=total_movedis;
					state=1;
					baseAI.myanimation.Play (0, "loop");			
				}
				float percent=now_movedis / total_movedis;
				transform.position=MyMath.PointOnCubic2 (cp, percent);					
				break;
			case 1 : //loop待機
			
				break;
				
			case 2 : //end
			
			
				break;
		}
	}
	
	virtual public void onAnimationEnd (int index, string clip_name)
	{
		switch (clip_name) {				
			case "start":
				state=0;			
				break;			
							
			case "loop" :
				baseAI.myanimation.Play (0, "loop");                                       
				break;	
				
			case "end":				
				Destroy (gameObject);                                      
				break;			
		}
	}
	
	virtual public void onContinueEnd ()
	{
		state=2;
		baseAI.myanimation.Play (0, "end");
	}
}
