/*
 * Motion helpers for GUI sprites and text. GUIMove starts a GM2GUITouchAI glide and acts when it
 * ends; GUIScaleAnimation, GUIFlash and GUISimpleScaleAnimation change a GUIQuadObj's scale or
 * visibility each time a timer reports End. The BaseGUIMove subclasses are polled through Update
 * by a host such as GM2GUITouchAI or GUITextAI while enabled, and they report completion through
 * EndCall.
 */
using UnityEngine;

public class GUIMove : MonoBehaviour
{
	private ENDTYPE endType;
	
	private GM2GUITouchAI spriteAI;
	
	public GUIMove (){} 
	
	public virtual  void Awake ()
	{
		spriteAI = (GM2GUITouchAI)GetComponent(typeof(GM2GUITouchAI));
		if( spriteAI == null ) Debug.LogWarning("this object no spriteAI : "+gameObject);
	}

	/// <summary>
	/// endType is only stored here and read later by onMoveEnd.
	/// </summary>
	public virtual void SetDest( Vector2 dest , float movetime , bool decreas , ENDTYPE endType )
	{
		this.endType = endType;
		spriteAI.SetDestPos( dest , movetime , decreas );
	}
	
	/// <summary>
	/// del removes the object through Utility.DelSpriteDynamic, invisible hides the sprite, and any
	/// other ENDTYPE does nothing.
	/// </summary>
	public virtual void onMoveEnd()
	{
		switch( endType ){
		case ENDTYPE.del :
			Utility.DelSpriteDynamic( gameObject);
			break;
		case ENDTYPE.invisible :
			spriteAI.SetVisible(false);
			break;
		}
	}

	public virtual  void Main (){} 

} // class GUIMove

[System.Serializable]
public class ScaleInfo
{
	public int index;
	public float start_Size;
	/// <summary>
	/// Holds the change from start to end, not the end size itself; Set stores endsize minus
	/// startsize.
	/// </summary>
	public float dis_Size;
	public float time;
	
	public ScaleInfo (){} 
}

public class GUIScaleAnimation : MonoBehaviour
{
	public bool loop;

	public  System.Collections.Generic.List<ScaleInfo> list_info = new System.Collections.Generic.List<ScaleInfo>();
	
	private int nowIdx;
	
	private bool bStart;
	private ScaleInfo nowInfo;
	private MYTIME AnimationTime = new MYTIME();
	private MYTIME DelayTime = new MYTIME();
	
	private GUIQuadObj mSprite;

	/// <summary>
	/// Loads the step at nowIdx and advances the index, snapping the sprite to that step's start
	/// size and restarting AnimationTime. Past the last step it returns false, or wraps to step 0
	/// when loop is set.
	/// </summary>
	public virtual bool Get_Next()
	{
		if( nowIdx >= list_info.Count ){
			if( false == loop ){
				return false;
			}else{
				nowIdx = 0;
			}
		}
		
		nowInfo = list_info[nowIdx++];
		AnimationTime.Set_Block( nowInfo.time );
		AnimationTime.Start();
		
		var scaleWithX= mSprite.Scale;
		scaleWithX.x = nowInfo.start_Size;
		mSprite.Scale = scaleWithX;
		var scaleWithY= mSprite.Scale;
		scaleWithY.y = nowInfo.start_Size;
		mSprite.Scale = scaleWithY;
		
		return true;
	}
	
	public virtual void StartAnimation()
	{
		nowIdx = 0;
		Get_Next();
		
		enabled = true;
	}

	/// <summary>
	/// An idx inside the list edits that step, and any larger idx appends at the end: Set(5, ...)
	/// on a two-step list becomes step 2 while index records 5. startsize 1 with endsize 1.5 stores
	/// dis_Size 0.5.
	/// </summary>
	public virtual void Set( int idx , float startsize , float endsize , float time )
	{
		if( idx >= list_info.Count ){
			ScaleInfo vScaleInfo = new ScaleInfo();
			vScaleInfo.index = idx;
			vScaleInfo.start_Size = startsize;
			vScaleInfo.dis_Size = endsize - startsize;
			vScaleInfo.time = time;
			
			list_info.Add( vScaleInfo );
		}else{
			list_info[idx].start_Size = startsize;
			list_info[idx].dis_Size = endsize-startsize;
			list_info[idx].time = time;
		}
	}

	/// <summary>
	/// Must run before StartAnimation, which reads mSprite; scale_delay sets the DelayTime block
	/// that gates each scale update.
	/// </summary>
	public virtual void Init( float scale_delay )
	{
		mSprite = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));
		
		DelayTime.Set_Block( scale_delay );
		DelayTime.Start();
	}
	
	public virtual void Update()
	{
		
		// Scale changes only when DelayTime reports End, and the timer then restarts, so updates
		// come in steps spaced by the delay.
		if( DelayTime.CheckEnd(false) == MyTimeState.End ){
			DelayTime.Start();
			
			float perc = AnimationTime.Get_TimeScale( Time.time );
			
			// Size reaches the end value when perc is 0: with start 1 and dis_Size 0.5, perc 1
			// gives 1.0, perc 0.5 gives 1.25 and perc 0 gives 1.5.
			float size = nowInfo.start_Size + ( nowInfo.dis_Size * ( 1 - perc ) ); 
			
			var scaleWithX= mSprite.Scale;
			scaleWithX.x = size;
			mSprite.Scale = scaleWithX;
			var scaleWithY= mSprite.Scale;
			scaleWithY.y =  mSprite.Scale.x;
			mSprite.Scale = scaleWithY;
			
			// The next step loads only when perc is exactly 0; when no step remains, the component
			// disables itself.
			if( 0 == perc ){
				if( false == Get_Next() ){
					enabled = false;
				}
			}
		}
	}
	
	public virtual void Main (){} 
	
} // class GUIScaleAnimation

/// <summary>
/// Holds scale_start for one timer block and scale_end for a second, with no blend between them,
/// then disables itself and fires EndCall; a full run takes twice the Init time.
/// </summary>
public class GUIScaleSimple : BaseGUIMove
{
	private Vector2 scale_start;
	private Vector2 scale_end;
	
	private MYTIME mytime_stay = new MYTIME();
	private bool bEnd;
	
	/// <summary>
	/// Clears end callbacks, so callbacks must be registered after Init.
	/// </summary>
	public virtual void Init( float time , Vector2 scale_start , Vector2 scale_end ){
		this.scale_start = scale_start;
		this.scale_end = scale_end;
		
		this.v2_now = scale_start;
		
		mytime_stay.Set_Block(time);
		
		this.list_EndCall.Clear();
	}
	
	public override void Reset (){
		this.v2_now = scale_start;
	}
	
	/// <summary>
	/// bEnd flips at each expiry and is false again after a full run, so re-enabling the step
	/// replays it.
	/// </summary>
	public override Vector2 Update (){
		if( mytime_stay.CheckEnd(false) == MyTimeState.End ){
			
			if( false == bEnd ){
				this.v2_now = scale_end;
				mytime_stay.Start();
			}else{
				enabled = false;
				this.EndCall();
			}
			
			bEnd = !bEnd;
		}
		
		return this.v2_now;
	}
	
	/// <summary>
	/// Enabling restarts the timer and returns to scale_start; this is how GM2GUITouchAI starts
	/// each queued step.
	/// </summary>
	public override void Set_Enabled( bool enable ){
		base.Set_Enabled(enable);
		
		if( true == enable ){
			mytime_stay.Start();
			this.Reset();
		}
	}
	
} // class GUIScaleSimple

/// <summary>
/// Runs an inner GUIMoveLine from pos_start to the LeftTop corner, back, to the RightBottom corner
/// and back, with each leg taking a quarter of the Init time. The corners are offsets: start
/// (100,100) with LeftTop (-10,-10) and RightBottom (10,10) gives corners (90,90) and (110,110).
/// </summary>
public class GUIFloatMove : BaseGUIMove
{
	private Vector2 pos_start;
	private Vector2 Range_LeftTop;
	private Vector2 Range_RightBottom;
	
    private float avg_time;
	
    private GUIMoveLine guimove = new GUIMoveLine();
	
	/// <summary>
	/// Enables itself, so it moves without a separate enable, then clears its own end callbacks;
	/// register callbacks after Init.
	/// </summary>
	public virtual void Init( float time , Vector2 pos_start , Vector2 LeftTop , Vector2 RightBottom ){
		
		this.pos_start = pos_start;
		Range_LeftTop = pos_start+LeftTop;
		Range_RightBottom = pos_start+RightBottom;
		
		this.v2_now = pos_start;
		
		avg_time = time/4;
		
		guimove.Init( avg_time , pos_start , Range_LeftTop );
		guimove.Set_Key(0);
		guimove.Set_EndCall( onLineMoveEnd );
		this.Set_Enabled(true);
		
		this.list_EndCall.Clear();
	}
	
	public override void Reset (){
		this.v2_now = pos_start;
	}
	
	/// <summary>
	/// Returns the inner line's position, while v2_now stays at pos_start, so Get_Now reports the
	/// start rather than the current point.
	/// </summary>
	public override Vector2 Update (){
		return guimove.Update();
	}
	
	/// <summary>
	/// Runs from inside guimove.Update when a leg ends, and keys 0 to 2 start the next leg.
	/// guimove.Init clears the line's callbacks, so this handler is registered again after every
	/// Init.
	/// </summary>
	public virtual void onLineMoveEnd( Vector2 pos , int key ){
		switch( key ){
		case 0:
			guimove.Init( avg_time , Range_LeftTop , pos_start );
			guimove.Set_Enabled(true);
			guimove.Set_Key(1);
			guimove.Set_EndCall( onLineMoveEnd );
			break;
		case 1:
			guimove.Init( avg_time , pos_start , Range_RightBottom );
			guimove.Set_Enabled(true);
			guimove.Set_Key(2);
			guimove.Set_EndCall( onLineMoveEnd );
			break;
		case 2:
			guimove.Init( avg_time , Range_RightBottom , pos_start );
			guimove.Set_Enabled(true);
			guimove.Set_Key(3);
			guimove.Set_EndCall( onLineMoveEnd );
			break;
		case 3:
			GoEnd();
			break;
		default:
			break;
		}
	}
	
	public override Vector2 GoEnd()
	{
		this.Set_Enabled(false);
		this.EndCall();
		
		return pos_start;
	}
	
} // class GUIFloatMove

/// <summary>
/// Blinks the sprite by alternating ShowTime and HideTime, and Begin starts whichever timer matches
/// the current visibility. After TotalTime ends, blinking stops at the next end of a hidden phase,
/// leaving the sprite hidden. Init and Set must run before Begin.
/// </summary>
public class GUIFlash : MonoBehaviour
{
	private MYTIME ShowTime = new MYTIME();
	private MYTIME HideTime = new MYTIME();
	private MYTIME TotalTime = new MYTIME();
	
	private GUIQuadObj mSprite;

	public virtual void Init()
	{
		mSprite = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));
	}
	
	public virtual void SetSimple( float totaltime , float time )
	{
		Set( totaltime , time , time );
	}
	
	public virtual void Set( float totaltime , float showtime , float hidetime )
	{
		ShowTime.Set_Block( showtime );
		HideTime.Set_Block( hidetime );
		
		TotalTime.Set_Block( totaltime );
	}
	
	bool bEnd;
	
	public virtual void Begin()
	{
		TotalTime.Start();
		
		if( true == mSprite.Visible ){
			ShowTime.Start();
		}else{
			HideTime.Start();
		}
	}
	
	public virtual void Update()
	{
		if( TotalTime.CheckEnd(false) == MyTimeState.End ){
			bEnd = true;
		}
		
		if( ShowTime.CheckEnd(false) == MyTimeState.End ){
			HideTime.Start();
			mSprite.Visible = false;
		}else if( HideTime.CheckEnd(false) == MyTimeState.End ){
			if( true == bEnd ){
				enabled = false;
			}else{
				ShowTime.Start();
				mSprite.Visible = true;
			}
		}
	}

	public virtual void Main (){} 
} // class GUIFlash

public class GUIMoveLine : BaseGUIMove
{
	private float speed;
	private Vector2 pos_start;
	private Vector2 pos_end;
	
	private Vector2 will_move;

	/// <summary>
	/// speed is distance over time: start (0,0), end (30,40) and time 2 give 25 units per second.
	/// Init clears end callbacks, so register them afterwards.
	/// </summary>
	public virtual void Init( float time  , Vector2 pos_start , Vector2 pos_end ){
		speed = (pos_end-pos_start).magnitude/time;
		
		this.pos_start = pos_start;
		this.pos_end = pos_end;
		this.v2_now = pos_start;
		
		will_move = pos_end - this.v2_now;
		
		this.enabled = true;
		
		this.list_EndCall.Clear();
	}
	
	public override Vector2 Update (){
		Vector2 move = Vector2.zero;
		float remaining = will_move.magnitude;
		
		// When start equals end, remaining is 0 from the outset, so nothing moves and EndCall is
		// never fired.
		if( remaining > 0 ){
			float deltaTime = Time.deltaTime;
			// Time.deltaTime is 0 while time is paused; substituting 0.03 keeps the line moving.
			if( 0 == deltaTime ) deltaTime = 0.03f;
			
			move = will_move.normalized * speed * deltaTime ;
			
			// A step that would reach or pass the end snaps to pos_end, disables the line and
			// fires EndCall.
			if( speed * deltaTime < remaining ){
				this.v2_now += move ;
				will_move -= move ;
			}else{
				this.v2_now = pos_end ;
				will_move = Vector2.zero ;
				this.enabled = false;
				this.EndCall();
			}
		}
		
		return this.v2_now;
	}
	
	public override void Reset(){
		this.v2_now = pos_start;
		will_move = pos_end - this.v2_now;
	}
	
	public override Vector2 GoEnd()
	{
		this.v2_now = pos_end ;
		will_move = Vector2.zero ;
		this.enabled = false;
		this.EndCall();
		
		return this.v2_now;
	}
	
} // class GUIMoveLine

public class GUIMoveParabola : BaseGUIMove
{
	private Vector2 Vxy;	
	private float StartTime;
	private float TotalTime;
	
	private Vector2 pos_org;
	
	private float time_exist;

	public virtual void Init( Vector2 pos_org , Vector2 speed_min , Vector2 speed_max , float time_exist )
	{
		Vxy.x = Random.Range(speed_min.x, speed_max.x);
		Vxy.y = Random.Range(speed_min.y, speed_max.y);
		
		this.pos_org = pos_org;
		v2_now = pos_org;
		
		enabled = true;
		
		StartTime = Time.time;
		
		this.time_exist = time_exist;
	}
	
	private const int 	Gravity = 150;
	
	/// <summary>
	/// Position is pos_org plus Vxy times t, with Gravity times t squared added to y: Vxy (20,-100)
	/// at t 0.5 gives offset (10,-12.5). Past time_exist the mover fires EndCall, disables itself
	/// and keeps its last computed position.
	/// </summary>
	public override Vector2 Update (){
		TotalTime = ( Time.time - StartTime );

		if( TotalTime > time_exist ){
			EndCall();
			enabled = false;
		}else{
			v2_now = pos_org + Vxy * TotalTime ;
			v2_now.y += Gravity*TotalTime*TotalTime ;
		}
		
		return v2_now;
	}
	
} // class GUIMoveParabola

public class GUISimpleScaleAnimation : MonoBehaviour
{
	public bool loop;
	
	private MYTIME DelayTime = new MYTIME();
	
	private GUIQuadObj mSprite;
	
	private bool bScale;
	
	private float newSize;
	private float orgSize;

	public virtual void Init()
	{
		mSprite = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));
	}
	
	/// <summary>
	/// Captures the current x scale as the size to return to, so Init must run first. Update then
	/// toggles between newSize and that size each time the delay ends.
	/// </summary>
	public virtual void Set( float size , float delaytime )
	{
		newSize = size;
		orgSize = mSprite.Scale.x;
		
		DelayTime.Set_Block( delaytime );
		DelayTime.Start();
	}
	
	public virtual void Update()
	{
		// While the sprite is hidden nothing toggles, and DelayTime is not checked either, so a
		// delay that has already expired toggles on the first visible frame.
		if( false == mSprite.Visible ) return;
		
		if( DelayTime.CheckEnd(false) == MyTimeState.End ){
			DelayTime.Start();
			if( true == bScale ){
				var scaleWithX= mSprite.Scale;
				scaleWithX.x = orgSize;
				mSprite.Scale = scaleWithX;
				var scaleWithY= mSprite.Scale;
				scaleWithY.y = orgSize;
				mSprite.Scale = scaleWithY;
				
				bScale = false;
			}else{
				var scaleWithX= mSprite.Scale;
				scaleWithX.x = newSize;
				mSprite.Scale = scaleWithX;
				var scaleWithY= mSprite.Scale;
				scaleWithY.y = newSize;
				mSprite.Scale = scaleWithY;
				
				bScale = true;
			}
		}
	}

	public virtual void Main (){} 
	
} // class GUISimpleScaleAnimation

public class GUITextAI : MonoBehaviour
{
	private GUITextObj textObj;
	
	public virtual void Init()
	{
		textObj = (GUITextObj)GetComponent(typeof(GUITextObj));
	}


	private IMove text_move;
	
	/// <summary>
	/// Snaps the text to the mover's current value; LateUpdate then moves the text only while the
	/// mover is enabled.
	/// </summary>
	public virtual void Set_Move( IMove text_move ){
		this.text_move = text_move;
		
		if( null != text_move ){
			Set_Pos( text_move.Get_Now() );
		}
	}

	public virtual void Set_Enabled( bool enabled )
	{
		textObj.Enabled = enabled;
	}

	public virtual void Set_Pos( Vector2 pos )
	{
		textObj.Location = pos;
	}

	public virtual void Set_PosX( float x )
	{
		var location= textObj.Location;
		location.x = x;
		textObj.Location = location;
	}

	public virtual void Set_PosY( float y )
	{
		var location= textObj.Location;
		location.y = y;
		textObj.Location = location;
	}

	public virtual Vector2 Get_Pos()
	{
		return textObj.Location;
	}

	public virtual  void Set_Text( string text ){
		textObj.Text = text;
	}

	public virtual void LateUpdate()
	{
		if( null != text_move && true == text_move.Get_Enabled() ){
			textObj.Location = text_move.Update();
		}
	}
	
	public virtual  void Main (){} 
} // class GUITextAI
