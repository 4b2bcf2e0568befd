/*
 * Each LateUpdate drives one GUIQuadObj sprite through rotation, an optional IMove that sets
 * Location, the head of a queue of scale movers, a SmoothDamp glide toward PosTarget and a
 * SmoothDamp fade toward Destalpha, in that order, so the glide wins when it runs alongside the
 * mover. Init must run first because nearly every member reads guiAI. Position offsets and fades
 * are forwarded recursively to each child's GM2GUITouchAI. Scale steps chain through their end
 * callbacks, with each finished step dropped from the working queue.
 */
using UnityEngine;

public class GM2GUITouchAI : MonoBehaviour {

	private int AnimID;
	private UnityScript.Lang.Array childArray;

	private float offsetTime;
	private bool bDecreas;
	private GUIQuadObj guiAI;
	private float xVelocity; 
	private float yVelocity;
	private Vector2 PosTarget;
	private	Vector2 OrgPos;


	private float Destalpha=1;
    private float alphaTime;
    private float deltaAlpha;

    private Rect OrgRect;

	private bool bMoveGUI;
	private float downvalue;
	private GUIDOWNTYPE downtype;
	
	public bool bAlpha;

	private bool bRotation;
	private float rotSpeed=5;
	
	private System.Action onMoveEnd;
	
	private IMove gui_move;
	
	/// <summary>
	/// Holds the full scale sequence for restarts, while list_ScaleAnimation below is the working
	/// queue whose element 0 is the active step.
	/// </summary>
	private System.Collections.Generic.List<BaseGUIMove> list_ScaleAnimation_org=new System.Collections.Generic.List<BaseGUIMove>();
	private System.Collections.Generic.List<BaseGUIMove> list_ScaleAnimation=new System.Collections.Generic.List<BaseGUIMove>();
	private bool bScaleAnimationLoop;
	
	public GM2GUITouchAI() {
		childArray = new UnityScript.Lang.Array();
	}
	
	public virtual void Init () {		
		guiAI = (GUIQuadObj)gameObject.GetComponent(typeof(GUIQuadObj));
		PosTarget.x = guiAI.mLocation.x;
		PosTarget.y = guiAI.mLocation.y;
		OrgPos = guiAI.mLocation;
        OrgRect = GetRectOrg();
	}
	
	public virtual void  AddChild( GameObject child ){
		childArray.push(child);
	}
	
	public virtual void  SetAnimID( int animid ){
		AnimID = animid;
	}
	
	public virtual GUIQuadObj GetGuiAI(){
		return guiAI;
	}
	
	public virtual void  SetDestPosX( float dest_x , float offsettime , bool decreas ){
		float offsetX = dest_x - guiAI.Location.x;
		SetPosOffset(offsetX,0,offsettime,decreas);
	}

	public virtual  void SetDestPos( Vector2 dest , float offsettime , bool decreas ){
        Vector2 offset = dest - guiAI.Location;
        SetPosOffset( offset.x , offset.y , offsettime  , decreas );
	}
	
	/// <summary>
	/// The target is relative to the current Location: Location (100,50) with SetDestPos((130,50))
	/// gives offset (30,0) and PosTarget (130,50). Children get the same offset, so each moves that
	/// far from its own position, and each must carry a GM2GUITouchAI.
	/// </summary>
	public virtual  void SetPosOffset( float iX , float iY , float offsettime , bool decreas ){
		PosTarget.x = guiAI.Location.x + iX;
		PosTarget.y = guiAI.Location.y + iY;
		offsetTime = offsettime;
		bDecreas = decreas;
		
		bMoveGUI = true;

		if( childArray.length > 0){
			GM2GUITouchAI guiAI_other = null;
			for( int i = 0 ; i < childArray.length ; i++ ){
				guiAI_other = (GM2GUITouchAI)(childArray[i] as UnityEngine.GameObject).GetComponent(typeof(GM2GUITouchAI));
				guiAI_other.SetPosOffset( iX , iY , offsettime , bDecreas );
			}
		}
	}
	
	/// <summary>
	/// Returns true while the sprite is 0.5 or more from PosTarget on either axis; once it is
	/// within range, it also zeroes the SmoothDamp velocities so a later glide starts from rest.
	/// </summary>
	public virtual bool GetPosOffsetState(){		
		if( Mathf.Abs( PosTarget.x - guiAI.Location.x ) < 0.5f  &&
			(Mathf.Abs( PosTarget.y - guiAI.Location.y ) < 0.5f)){
			xVelocity = 0;
			yVelocity = 0;
			return false;
		} else {
			return true;
		}
	}
	
	public virtual  void SetPos( Vector2 pos ){
		SetPos( pos.x , pos.y );
	}

	/// <summary>
	/// Setting PosTarget along with Location keeps a running glide from pulling the sprite back; if
	/// bMoveGUI is still set, the next LateUpdate finds it within 0.1 and fires onMoveEnd.
	/// </summary>
	public virtual  void SetPos( float iX , float iY ){

		PosTarget.x = iX;
		PosTarget.y = iY;

		var locationWithX= guiAI.Location;
		locationWithX.x = iX;
		guiAI.Location = locationWithX;
		var locationWithY= guiAI.Location;
		locationWithY.y = iY;
		guiAI.Location = locationWithY;
	}
	
	public virtual  Vector2 GetPos(){
		return guiAI.Location;
	}
	
	public virtual  void SetPos_To_Org(){
		PosTarget = OrgPos;
		guiAI.Location = OrgPos;
	}
	
	public virtual  void SetSize( float fx , float fy ){
		var scaleWithX= guiAI.Scale;
		scaleWithX.x = fx;
		guiAI.Scale = scaleWithX;
		var scaleWithY= guiAI.Scale;
		scaleWithY.y =fy;
		guiAI.Scale = scaleWithY;
	}

	public virtual  void SetVisible( bool visible ){
		if( guiAI.Visible != visible ){
			guiAI.Visible = visible; 
		}
	}
	
	public virtual  bool GetVisible(){
		return guiAI.Visible;
	}
	
	public virtual  void SetColor( Color color ){
		guiAI.Tint = color;
	}
	public virtual  Color GetColor(){
		return guiAI.Tint;
	}
	
	public virtual  void SetScale( float scaleX , float scaleY ){
		var scaleWithX= guiAI.Scale;
		scaleWithX.x = scaleX;
		guiAI.Scale = scaleWithX;
		var scaleWithY= guiAI.Scale;
		scaleWithY.y = scaleY;
		guiAI.Scale = scaleWithY;
	}
	
	public virtual  Vector2 GetScale(){
		return guiAI.Scale;
	}
	
	public virtual  int GetWidth(){
		return guiAI.Width;
    }
	
    public virtual  int GetHeight(){
		return guiAI.Height;
    }

    public virtual Rect GetRectOrg() {
        Rect vRect = new Rect();
		vRect.x = guiAI.Location.x;
		vRect.y = guiAI.Location.y;
		vRect.width = guiAI.Width;
		vRect.height = guiAI.Height;

		return vRect;
    }
    public virtual Rect GetOrgRect(){
		return OrgRect;
    }

	public virtual  void SetAlphaOffset( float destAlpha , float DTime ){
		Destalpha = destAlpha;
		alphaTime = DTime;
		
		bAlpha = true;
		if( childArray.length > 0){
			GM2GUITouchAI guiAI_other = null;
			for( int i = 0 ; i < childArray.length ; i++ ){
				guiAI_other = (GM2GUITouchAI)(childArray[i] as UnityEngine.GameObject).GetComponent(typeof(GM2GUITouchAI));
				guiAI_other.SetAlphaOffset( destAlpha , DTime );
			}
		}
	}
	
	public virtual  void SetAlpha( float alpha ){
		var tint = guiAI.Tint;
		tint.a = alpha;
		guiAI.Tint = tint;
	}
	
	public virtual  float GetAlpha(){
		return guiAI.Tint.a;
	}

	/// <summary>
	/// Undoes a still-applied earlier press first so presses don't stack: xMove with Value 5 moves
	/// x from 100 to 105, and TouchUp returns it to 100. A press with Value 0 leaves downvalue at
	/// 0, so the next press does not undo it. Size presses are undone to scale 1, not to the scale
	/// held before.
	/// </summary>
	public virtual  void TouchDown( GUIDOWNTYPE type , float Value ){
		if( downvalue != 0 ) TouchUp();
		
		switch( type ){
		case GUIDOWNTYPE.xMove:
			SetPos( guiAI.Location.x+Value , guiAI.Location.y );
			break;
		case GUIDOWNTYPE.yMove:
			SetPos( guiAI.Location.x , guiAI.Location.y+Value );
			break;
		case GUIDOWNTYPE.size:
			SetSize( Value , Value );
			break;
		}
		
		downtype  = type;
		downvalue = Value;
	}
	
	public virtual  void TouchUp(){
		switch( downtype ){
		case GUIDOWNTYPE.xMove:
			SetPos( guiAI.Location.x-downvalue , guiAI.Location.y );
			break;
		case GUIDOWNTYPE.yMove:
			SetPos( guiAI.Location.x , guiAI.Location.y-downvalue );
			break;
		case GUIDOWNTYPE.size:
			SetSize( 1.0f , 1.0f );
			break;
		}
		
		downvalue = 0;
	}
	
	public virtual void RotationEnabled( bool bRotation ){
		this.bRotation = bRotation;
	}
	
	public virtual void RotationEnabled( bool bRotation , float speed ){
		rotSpeed = speed;
		this.bRotation = bRotation;
	}

	// 포지션 업데이트
	public virtual  void LateUpdate (){
	
		// Rotation grows by rotSpeed on z once per frame, so its rate depends on frame rate.
		if( true == bRotation ){
			guiAI.Rotation = guiAI.Rotation + new Vector3(0,0,rotSpeed);
		}
		
		// The mover is polled only while enabled, so a mover that disables itself inside Update
		// stops driving Location from the next frame.
		if( null != gui_move && true == gui_move.Get_Enabled() ){
			guiAI.Location = gui_move.Update();
		}
		
		if( 0 < list_ScaleAnimation.Count ){
			if( null != list_ScaleAnimation[0] && true == list_ScaleAnimation[0].Get_Enabled() ){
				guiAI.Scale = list_ScaleAnimation[0].Update();
			}
		}

		if(bMoveGUI){

			// With bDecreas the smoothing time shrinks by the frame time every frame, so the
			// approach speeds up as the glide goes on.
			if( bDecreas ) {
				offsetTime -= Time.deltaTime;
			}

			float x = Mathf.SmoothDamp(guiAI.Location.x, PosTarget.x, ref xVelocity , offsetTime);

			var locationWithX= guiAI.Location;
			locationWithX.x = x;
			guiAI.Location = locationWithX;
			float y = Mathf.SmoothDamp(guiAI.Location.y, PosTarget.y , ref yVelocity , offsetTime);
			var locationWithY = guiAI.Location;
			locationWithY.y =y;
			guiAI.Location = locationWithY;

			// Within 0.1 on both axes the sprite snaps exactly onto the target, and onMoveEnd runs
			// before bMoveGUI is cleared.
			if( Mathf.Abs( PosTarget.x - guiAI.Location.x ) <= 0.1f  && Mathf.Abs( PosTarget.y - guiAI.Location.y ) <= 0.1f ) { 
				SetPos( PosTarget.x , PosTarget.y );
				if( onMoveEnd != null ) onMoveEnd(); 
				bMoveGUI = false;
			}
		}

		if(bAlpha){
			// deltaAlpha carries the SmoothDamp velocity between frames; once the alpha is under
			// 0.1 from Destalpha it snaps there and the fade stops.
			if( Mathf.Abs(Destalpha - guiAI.Tint.a) >= 0.1f ){
				float alpha = Mathf.SmoothDamp(guiAI.Tint.a, Destalpha , ref deltaAlpha , this.alphaTime);
				var tint= guiAI.Tint;
				tint.a = alpha;
				guiAI.Tint = tint;
			}else{
				float alpha = Destalpha;
				var tint= guiAI.Tint;
				tint.a = alpha;
				guiAI.Tint = tint;
				bAlpha = false;
			}
		}
	}
	
	public virtual void Set_MoveEndCall( System.Action fun ){
		this.onMoveEnd = fun;
	}
	
	/// <summary>
	/// Snaps Location to the mover's current value; the mover drives Location only once it is
	/// enabled, for example by Start_GUIMove.
	/// </summary>
	public virtual void Set_Move( IMove gui_move ){
		this.gui_move = gui_move;
		
		if( null != gui_move ){
			guiAI.Location = gui_move.Get_Now();
		}
	}
	
	/// <summary>
	/// Location takes whatever the mover's GoEnd returns; GUIMoveLine's, for example, jumps to its
	/// end point and fires its end callbacks.
	/// </summary>
	public virtual void MoveEnd(){
		if( null != gui_move ){
			guiAI.Location = gui_move.GoEnd();
		}
	}
	
	public virtual void Start_GUIMove(){
		gui_move.Set_Enabled(true);
	}
	
	public virtual void Reset_ScaleAnimation( bool loop ){
		list_ScaleAnimation_org.Clear();
		list_ScaleAnimation.Clear();
		bScaleAnimationLoop = loop;
	}
	
	/// <summary>
	/// Copies the original sequence into a fresh working queue and enables its first step, leaving
	/// the original list intact for later restarts.
	/// </summary>
	public virtual void Restart_ScaleAnimation(){
		this.list_ScaleAnimation = new System.Collections.Generic.List<BaseGUIMove>(this.list_ScaleAnimation_org);
		this.list_ScaleAnimation[0].Set_Enabled(true);
	}
	
	/// <summary>
	/// Registers onScaleAnimationEnd as the step's end callback, so a step whose Init clears
	/// callbacks must be initialised before it is added. Only the first step added sets the
	/// sprite's starting scale.
	/// </summary>
	public virtual void Add_ScaleAnimation( BaseGUIMove guiScale ){
		
		guiScale.Set_EndCall( onScaleAnimationEnd );
		
		list_ScaleAnimation_org.Add(guiScale);
		list_ScaleAnimation.Add(guiScale);
		
		if( list_ScaleAnimation_org.Count == 1 ){
			guiAI.Scale = list_ScaleAnimation_org[0].Get_Now();
		}
	}
	
	public virtual bool IsScaleAnimation(){
		for( int i = 0 ; i < list_ScaleAnimation.Count ; ++i ){
			if(list_ScaleAnimation[i].Get_Enabled()){
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Called from a step's EndCall. It drops the finished head step and enables the next; once the
	/// queue is empty and looping is on, it refills the queue from the original list. Without loop
	/// the queue stays empty and LateUpdate no longer touches Scale.
	/// </summary>
	public virtual void onScaleAnimationEnd( Vector2 scale , int key ){
		if( 0 < list_ScaleAnimation.Count ){
			list_ScaleAnimation.RemoveAt(0);
		}
		
		if( list_ScaleAnimation.Count == 0 ){
			if( bScaleAnimationLoop ){
				Restart_ScaleAnimation();
			}
		}else{
			list_ScaleAnimation[0].Set_Enabled(true);
		}
	}
	
	public virtual  void Main (){} 

} // class GM2GUITouchAI
