/*
 * Static helpers for a top-down game on the XZ plane. They cover viewport tests, flat distances,
 * facing and turning angles, ID digit extraction, time splitting, and child lookup. They also
 * create GUI quad sprites under a manager object, registering them with its GUIQuadMgr, convert
 * between two GUI position conventions, and pick ground points by raycasting screen positions onto
 * layer 8.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class Utility : MonoBehaviour {

/// <summary>
/// Bounds of the central 30% to 70% band of the screen, computed once from the screen size when the
/// class is first used.
/// </summary>
public  static  int min_x = (int)(Screen.width*0.3f), max_x = (int)(Screen.width*0.7f),
min_y = (int)(Screen.height*0.3f), max_y = (int)(Screen.height*0.7f) ;

public	static	string	test;

//  判断一个物件是否，逻辑摄影机的视野内
	public	static	bool	CheckPositionOutOfCamera	(	Vector3	Pos,Camera	cam	)
	{
	  	// Returns true when the viewport point has x in 0..1 and y in (-0.05, 1], so a point
	  	// slightly below the bottom edge still counts.
	  	Vector3   temp = cam.WorldToViewportPoint(Pos);  
        return   !(temp.x < 0 || temp.x > 1 || temp.y <= -0.05f || temp.y > 1);  
	}
	
	
	
	
//  取得一个物件在逻辑摄影机视口中的位置
	public	static	Vector3	GetPositionOfCamera	(	Vector3	Pos,Camera	cam	)
	{
	  	 
        return   cam.WorldToViewportPoint(Pos);  
	}
	
	
//  计算两个位置之间的距离(2D平面上)
	public	static	float	DisCount	(	Vector3	SrcPos	,	Vector3	TargetPos	)
	{
		// Uses only x and z, so any height difference is ignored.
		float dis = Mathf.Pow(SrcPos.x - TargetPos.x, 2) + Mathf.Pow(SrcPos.z - TargetPos.z, 2);
		dis = Mathf.Sqrt(dis);
		
		return dis;
	}
	
	
//  计算两个位置之间的距离 pow2(2D平面上)
	public	static	float	DisCountPow2	(	Vector3	SrcPos	,	Vector3	TargetPos	)
	{
		// Squared flat distance without the square root, for comparing against a squared range.
		float dis = (SrcPos.x - TargetPos.x)*(SrcPos.x - TargetPos.x) + (SrcPos.z - TargetPos.z)*(SrcPos.z - TargetPos.z);
		
		return dis;
	}
	
	
//  判断 物件是在敌人的前/后方歯
	    public	static	float CheckBeFront(	Transform	SrcTrans	,	Transform	TargetTrans	)
    	{
			    // Maps XZ onto a 2D xy vector pointing from the target to the source. A dot
			    // product between 0 and 1 with the target's forward means the source lies in the
			    // target's front half.
			    Vector3 playerToTargetVector = new Vector3(SrcTrans.position.x - TargetTrans.position.x, SrcTrans.position.z - TargetTrans.position.z, 0);
			    Vector3 targetForward = new Vector3(TargetTrans.forward.x, TargetTrans.forward.z, 0);
			float target_cos_angle = Vector3.Dot(playerToTargetVector.normalized, targetForward.normalized);
			
	        if (target_cos_angle >= 0 && target_cos_angle <= 1)
	        {
	    	    Vector3 playerForward=new Vector3(SrcTrans.forward.x, SrcTrans.forward.z, 0);
				// A value of -0.7 or less means the two forwards are within about 45 degrees of
				// exactly opposite, so the two nearly face each other.
				float playerBeFront = Vector3.Dot(playerForward.normalized, targetForward.normalized);
				
		        if (playerBeFront > -0.7f)										//45度夹角位置
		            return	( Vector3.Cross(playerToTargetVector, targetForward).normalized.z );
		        else return	(2);
	        }
	        else return	(2);
   	 	}
	
	
	
	    public	static	float TraceTarget(Transform	SrcTrans	,	Transform	TargetTrans	,	float	rotationTarget	)
    	{
			// Flat direction from source to target, compared with the source's flat forward.
			Vector3 Vector_Target = new Vector3(TargetTrans.position.x - SrcTrans.position.x, TargetTrans.position.z - SrcTrans.position.z, 0);
        	
			Vector3 Vector_Current = new Vector3( SrcTrans.forward.x, SrcTrans.forward.z,0 );
			
			float z_cross = Vector3.Cross(Vector_Target,Vector_Current).normalized.z;
			// A zero cross product means the target is straight ahead, straight behind or at the
			// same spot; the result is then 0.
			if(z_cross==0)
				return 0;
			
			float cos_angle = Vector3.Dot(Vector_Target.normalized, Vector_Current.normalized);
			// Clamping to 0..1 limits the turn to at most 90 degrees per call. Example: target to
			// the right of a source facing +z gives z_cross 1 and angle 90, so 350 becomes 440 and
			// wraps to 80.
			cos_angle = Mathf.Clamp01(cos_angle);
			float angle = Mathf.Acos(cos_angle);
			rotationTarget = rotationTarget + (angle*Mathf.Rad2Deg)*z_cross;
			if (rotationTarget < 0)
				rotationTarget = rotationTarget + 360;
			else if (rotationTarget >= 360)
				rotationTarget = rotationTarget - 360;
				
			return	( rotationTarget );
	    }
	
        public  static  int GetIDType2(int id)/*被攻击对象*/
        {
            // Takes the third and fourth digits from the right: 123456 / 100 = 1234, and 1234 %
            // 100 = 34.
            return (id / 100) % 100;

        }
	
	
//  产生一个 GM2静态延立的精灵	(　产生一个建灵物件、设定该物件属性、显示　)
		public	static	GameObject	CreateSrpite	(	GameObject	guimgr,	GameObject	spritobj	,	Array	texinfo	,	Array	texfile	,	
															int			AnimIndex,	bool	visible,	int	collidertype )
		{
			// The prefab must carry a GUIQuadObj, because the casts that follow expect one. The
			// copy is placed at the origin and parented under the manager object.
			GameObject	sprite	=	(GameObject	)Object.Instantiate(	spritobj	,	new Vector3(0,0,0),	Quaternion.identity );
					            sprite.transform.parent	=	guimgr.transform;
			
			GUIQuadObj	ai	=	((GUIQuadObj)sprite.GetComponent(	typeof(GUIQuadObj)	));
			
			// The UV rectangle and size come from the texture entry named by the first animation
			// frame of texfile[AnimIndex]. The screen location comes from that same texfile entry.
			int	index	=	((TEXFILESTRUCT)texfile[AnimIndex]).AnimationIndex[0];
			ai.mUV.x		=	((TextureInfo)texinfo[index]).x;
			ai.mUV.y		=	((TextureInfo)texinfo[index]).y;
			ai.mWidth		=	((TextureInfo)texinfo[index]).width;
			ai.mHeight		=	((TextureInfo)texinfo[index]).height;
					ai.mLocation.x		=	((TEXFILESTRUCT)texfile[AnimIndex]).LocationX;
					ai.mLocation.y		=	((TEXFILESTRUCT)texfile[AnimIndex]).LocationY;
			
			ai.mVisible = visible;
			ai.mCollider = (GUIQuadObj.ColliderType)collidertype;
		    
			return	(sprite);
		}
//	建立精灵
		public	static	GameObject	CreateSrpite	(	GameObject	guimgr,	GameObject	spritobj	,	Array	texinfo	,	TEXFILESTRUCT	texfile,	
															int			collidertype )
		{
			GameObject	sprite	=	(GameObject	)Object.Instantiate(	spritobj	,	new Vector3(0,0,0),	Quaternion.identity );
					            sprite.transform.parent	=	guimgr.transform;
			
			GUIQuadObj	ai	=	((GUIQuadObj)sprite.GetComponent(	typeof(GUIQuadObj)	));
			
			int	index	=	texfile.AnimationIndex[0];
			ai.mUV.x		=	((TextureInfo)texinfo[index]).x;
			ai.mUV.y		=	((TextureInfo)texinfo[index]).y;
			ai.mWidth		=	((TextureInfo)texinfo[index]).width;
			ai.mHeight		=	((TextureInfo)texinfo[index]).height;
					ai.mLocation.x		=	texfile.LocationX;
					ai.mLocation.y		=	texfile.LocationY;
			
			// Starting visibility comes from the entry's bShowBegain rather than from a parameter.
			ai.mVisible = texfile.bShowBegain;
			ai.mCollider = (GUIQuadObj.ColliderType)collidertype;
		    
			return	(sprite);
		}
//	产生精灵( 给定　PlistInfo和　TexInfo)	
		public	static	GameObject	CreateSprite	(	GameObject	GUIMgr,	Array	plistInfo	,	TEXFILESTRUCT	texInfo ,	int collidertype	)		
		{
			// Builds a bare GameObject and adds a GUIQuadObj itself, so no prefab is needed.
			GameObject	bg_obj =  new GameObject();
					            bg_obj.transform.parent = GUIMgr.transform;
			
			GUIQuadObj	ai	=	((GUIQuadObj)bg_obj.AddComponent( typeof(GUIQuadObj) ));
					
			int index=	texInfo.AnimationIndex[0];
			ai.mUV.x		=	((TextureInfo)plistInfo[index]).x;
			ai.mUV.y		=	((TextureInfo )plistInfo[index]).y;
			ai.mWidth		=	((TextureInfo )plistInfo[index]).width;
			ai.mHeight		=	((TextureInfo )plistInfo[index]).height;
			ai.mLocation.x	=	texInfo.LocationX;
			ai.mLocation.y	=	texInfo.LocationY;
				
			ai.mVisible 	= 	texInfo.bShowBegain;
			ai.mCollider 	= 	(GUIQuadObj.ColliderType)collidertype;
			
			return bg_obj;
		}
		public	static	GameObject	CreateSpriteDynamic	(	GameObject	GUIMgr,	Array	PListInfo	,	TEXFILESTRUCT	TexInfo,	int collidertype	)
		{
			GameObject	obj	=	CreateSprite(	GUIMgr	, 	PListInfo	,	TexInfo,	collidertype	);
			GUIQuadObj	ai	=	((GUIQuadObj)obj.GetComponent(	typeof(GUIQuadObj)		));
			// The Dynamic variants also register the quad with the GUIQuadMgr on the manager
			// object, which must have that component.
			ai.InitQuad(	(GUIQuadMgr)GUIMgr.GetComponent( typeof(GUIQuadMgr)	)	);
			return	(	obj	);
		}
		public	static	GameObject	CreateSpriteDynamic	(	GameObject	guimgr,	GameObject	spritobj	,	Array	texinfo	,	TEXFILESTRUCT	texfile,	
																int			collidertype )
		{
			GameObject	obj	=	CreateSrpite(	guimgr	,	spritobj	,	texinfo	, 	texfile	,	collidertype	);
			GUIQuadObj	ai	=	((GUIQuadObj)obj.GetComponent(	typeof(GUIQuadObj)	));
			ai.InitQuad(	(GUIQuadMgr)guimgr.GetComponent(	typeof(GUIQuadMgr)	)	);
			return	(obj);
		}
			public	static	GameObject	CreateSpriteDynamic	(	GameObject	guimgr	,	GameObject	spritobj	,	Rect	rect,	
																bool	visible,	int	collidertype )
			{
				GameObject	obj	=	CreateSrpite(	guimgr	,	spritobj	,	rect	,	visible	,	collidertype	);
				GUIQuadObj	ai	=	((GUIQuadObj)obj.GetComponent( typeof(GUIQuadObj) ));
				ai.InitQuad(	(GUIQuadMgr)guimgr.GetComponent(	typeof(GUIQuadMgr)	)	);
				return	obj;
			}
	
		public	static	void	DelSpriteDynamic	(	GameObject	spriteObj )
		{
			// Finds the manager through the sprite's parent, so the sprite must still be parented
			// under the manager object it was created with.
			GUIQuadMgr	guimgr	=	((GUIQuadMgr)spriteObj.transform.parent.GetComponent(	typeof(GUIQuadMgr)	));
			guimgr.RemoveSprite(	((GUIQuadObj)spriteObj.GetComponent(	typeof(GUIQuadObj)	)).QuadSprite	);
			Object.Destroy(	spriteObj	);
		}
	
//  产生一个 GM2静态/延立的精灵	
		public	static	GameObject	CreateSrpite	(	GameObject	guimgr,	GameObject	spritobj	,	Rect	rect	,	bool	visible,	int	collidertype )
		{
			GameObject	sprite = (GameObject)Object.Instantiate( spritobj,	new Vector3(0,0,0),	Quaternion.identity	);
			
			            sprite.transform.parent	=	guimgr.transform;
	
			GUIQuadObj	ai = ((GUIQuadObj)sprite.GetComponent( typeof(GUIQuadObj) ));
			ai.mWidth		=	(int)rect.width;
			ai.mHeight		=	(int)rect.height;
			ai.mLocation.x	=	rect.x;
			ai.mLocation.y	=	rect.y;
			// UV x is 0 and UV y is the rect height, so the UV origin depends only on the height.
			ai.mUV.x				=	0;
			ai.mUV.y				=	rect.height;
			ai.mVisible 	= 	visible;
			ai.mCollider 	= 	(GUIQuadObj.ColliderType)collidertype;
			
			return sprite;
		}
		public	static	GameObject	CreateSrpite	(	GameObject	guimgr,	GameObject	spritobj,	
														Rect	uvrect,	Vector2	loc,	bool	visible,	int	collidertype )
		{
			GameObject	sprite = (GameObject)Object.Instantiate( spritobj,	new Vector3(0,0,0),	Quaternion.identity	);
			
			            sprite.transform.parent	=	guimgr.transform;
	
			GUIQuadObj	ai = ((GUIQuadObj)sprite.GetComponent( typeof(GUIQuadObj) ) );
			ai.mWidth		=	(int)uvrect.width;
			ai.mHeight		=	(int)uvrect.height;
			ai.mLocation.x	=	loc.x;
			ai.mLocation.y	=	loc.y;
			ai.mUV.x		=	uvrect.x;
			// UV y is the sum of y and height, for example uvrect (16, 32, 64, 48) gives mUV (16,
			// 80).
			ai.mUV.y		=	(uvrect.y+uvrect.height);
			ai.mVisible 	= 	visible;
			ai.mCollider 	= 	(GUIQuadObj.ColliderType)collidertype;
			return sprite;
		}
	

	public	static	GUITextObj	CreateText( GameObject guiobj, string text, Font font, Vector2 pos, bool visible )	
		{	return	CreateText (guiobj, text, font, pos, visible, 8);	}
	
	
	
//  产生一个文字
	public	static	GUITextObj	CreateText( GameObject guiobj, string text, Font font, Vector2 pos, bool visible, int layer )	
	{
		// Takes a text object for the given layer from the GUIManager's text manager on guiobj;
		// the shorter overload uses layer 8.
		GUITextObj	text_ai	=	((GUIManager	)guiobj.GetComponent(	typeof(GUIManager)	)).ptrTextMgr.GetGUIText( layer );
					
		text_ai.Text		=	text;
		text_ai.Location	=	pos;
		
		// Fixed format: left alignment, upper-left anchor, size 1.0 and line spacing 4.
		text_ai.SetFormat( font, TextAlignment.Left/*左右对齐*/, TextAnchor.UpperLeft/*上下对齐*/ , 1.0f/*size*/, 4/*行距*/   );
		text_ai.Enabled	=	visible;
		
		return	text_ai;
	}


	public	static void	ResetGM2SpriteWidth(	GM2GUITouchAI	ai, Rect	rectOrg	,	float	percentage	)
	{
		GUIQuadObj	sp_quad = ai.GetGuiAI();
		// Width is truncated to an int, and x moves by half the width lost. For example, width 100
		// at 0.5 becomes 50, and x becomes rectOrg.x - 25.
		sp_quad.Width = (int)(rectOrg.width*percentage);
		float	newX = rectOrg.x-(rectOrg.width-sp_quad.Width)/2;
		Vector2	loc = sp_quad.Location;
		loc.x = newX;
		sp_quad.Location = loc;
		// Pushes the new location to the touch object so it matches the quad.
		ai.SetPos(sp_quad.Location.x,sp_quad.Location.y);
	}

	public	static void	ResetGM2SpriteHeight(	GM2GUITouchAI	ai, Rect	rectOrg	,	float	percentage	)
	{
		GUIQuadObj	sp_quad = ai.GetGuiAI();
		// Same as the width case but on y, which moves the other way: height 100 at 0.5 gives
		// rectOrg.y + 25.
		sp_quad.Height = (int)(rectOrg.height*percentage);
		float	newY = rectOrg.y+(rectOrg.height-sp_quad.Height)/2;
		Vector2	loc = sp_quad.Location;
		loc.y = newY;
		sp_quad.Location = loc;
		ai.SetPos(sp_quad.Location.x,sp_quad.Location.y);
	}

	public	static	Rect	GetUnityRectFromGm2PosAndSize	( int locX, int locY, int width, int height)
	{
		//	因GM2专案建立精灵时，其锚点在精灵的左下角，其中心点在(x + 宽/2, y+高/2)处。而Unity建立精灵时，
		//	The position co-ordinates are relative to the container it belongs to, and the X,Y position they refer to is the center of the sprite.
		//	因此需要对GM2的精灵-位置-设置进行转变
		//	变形	:(x + 宽/2, screen - (y + 高/2))	----	此处要特别注意	x2 = (x3 - 宽/2),	y2 = [screen - (y4+高/2]
		//	于是再转换成Unity:(x - 宽/2, screen - (y + 高/2))
		return	new Rect(locX-width/2f, Screen.height-(locY+height/2f), (float)width,(float)height );
	}
	
	public	static	Rect	GetGm2PosAndSizeFromUnityRect	( float locX, float locY, int width, int height)
	{
		// Example with a 480-pixel screen: locX 100, locY 50 and size 40x20 give x 120 and y 480 -
		// 50 - 10 = 420.
		return	new Rect(locX+width/2f, Screen.height-locY-height/2f, (float)width,(float)height );
	}
	
	public	static	int	GetHourNum(	float	time	)
	{
		// Example: 3725 seconds gives 1 hour, 3725 % 3600 / 60 = 2 minutes and 125 % 60 = 5
		// seconds.
		return	(int)(time/3600);
	}
	public	static	int	GetMinuteNum(	float	time	)
	{
		return	(int)(time% 3600/60);
	}
	public	static	int	GetSecondNum(	float	time	)
	{
		return	(int)(time% 3600%60);
	}
	
	public	static	void	Get_Rotation_NoY	( 	Vector3	src,	Vector3	dest,	Quaternion[]	rotation	)
	{
		// Drops the height difference so the rotation only turns about the vertical axis.
		Vector3	dis	=	dest-src;
		dis.y		=	0;
		
		// Below 0.5 units of flat distance, rotation[0] is left unchanged. The array acts as an
		// output slot, so it needs at least one element.
		if( dis.magnitude >= 0.5f )
			rotation[0]	=	Quaternion.LookRotation( dis	);
	}
	
	public  static  GameObject Find_ChildGameObject(GameObject father,string name)
    {
        Transform t = father.transform;

        // Depth-first: each child's name is tested before its own subtree is searched. The
        // father's own name is tested only after all descendants, and null means no match.
        foreach (Transform child in t)
        {
            if (child.name == name)
                return child.gameObject;

            GameObject go = Find_ChildGameObject(child.gameObject, name);
            if (go)
                return go;
        }

        if (t.name == name)
            return father;

        return null;
    }
	
	public  static  void Find_ChildGameObject_Contains(GameObject father,string str_contains,Hashtable ht_obj)
    {
        Transform t = father.transform;

        foreach (Transform child in t)
        {
			// Descendants are recorded before the object itself. Entries are keyed by name, so a
			// later match with the same name replaces an earlier one, including an ancestor
			// replacing a descendant.
			Find_ChildGameObject_Contains(child.gameObject,str_contains,ht_obj);
        }

        if (t.name.Contains(str_contains))
            ht_obj[t.name]= father;
    }
	
	
	public	static	Vector3	Get_RandomPos_InCamera	(	int	width_count,	int	height_count	,	Camera	cam	)
	{
		// Splits the screen into width_count+1 equal gaps. The int Random.Range excludes its upper
		// bound, so i is 1..width_count. For example, with width_count 3 on an 800-pixel screen, x
		// is 200, 400 or 600.
		float ratio_x = 1.0f/(width_count+1);
		float ratio_y = 1.0f/(height_count+1);
		int	i = Random.Range(1,width_count+1);
		int	j = Random.Range(1,height_count+1);
		float pos_x = (float)Screen.width*ratio_x*i;
		float pos_y = (float)Screen.height*ratio_y*j;
		
		return	ScreenPosToWorldPos(new Vector2(pos_x,pos_y),cam);
	}
	
	public	static	Vector3	Get_RandomPos_InCamera(Camera	cam)
    {      
        // Picks a random pixel inside the central band; the int upper bounds are exclusive.
        return ScreenPosToWorldPos(new Vector2(Random.Range(min_x, max_x), Random.Range(min_y,max_y)),cam);
    }
	
	public	static		Vector3	Get_RandomPos_OutCamera	(	int	dir,Camera	cam	)
	{
		Vector3	pos=new Vector3();
		   // A random point on the chosen screen edge (0 left, 1 top, 2 right, 3 bottom, anything
		   // else treated as 0) is projected to the ground. It is then pushed one unit along world
		   // x or z.
		   switch(dir)
			{
				case	0://left
					pos = ScreenPosToWorldPos(
							new Vector2(
								(float)0,
									(float)Random.Range(0,Screen.height)),
							cam);
					pos.x -= 1;
					break;
				
				case	1://top
					pos =  ScreenPosToWorldPos(
							new Vector2(
								(float)Random.Range(0,Screen.width),
									(float)Screen.height),
							cam);
					
						pos.z +=1;
					break;
				
				

				case	2://right
					pos =  ScreenPosToWorldPos(
							new Vector2(
								(float)Screen.width,
									(float)Random.Range(0,Screen.height)),
							cam);
					
					pos.x +=1;	
						break;
				
					
				case	3://bom
					pos =  ScreenPosToWorldPos(
							new Vector2(
								(float)Random.Range(0,Screen.width),
									(float)0),
							cam);
					pos.z -=1;
						break;
				
				default:
					pos = ScreenPosToWorldPos(
							new Vector2(
								(float)0,
									(float)Random.Range(0,Screen.height)),
							cam);
					pos.x -= 1;
					break;
			}
		
		return pos;
	}


	
	public	static	Vector3	Get_Pos_OutCamera	(	int	dir,Camera	cam,int shift_x,int shift_z	)
	{
		Vector3	pos=new Vector3();
		   // Fixed screen points instead of random ones. Cases 0 and 1 use the top corners. Cases
		   // 2 and 3 use points 30 pixels below the bottom corners. Each is then shifted by
		   // shift_x or shift_z.
		   switch(dir)
			{
				case	0://left
					pos = ScreenPosToWorldPos(
							new Vector2(
								(float)0,
									(float)Screen.height),
							cam);
					pos.x -= shift_x;
					break;
				
				case	1://top
					pos =  ScreenPosToWorldPos(
							new Vector2(
								(float)Screen.width,
									(float)Screen.height),
							cam);
					
						pos.z +=shift_z;
					break;

				case	2://right
					pos =  ScreenPosToWorldPos(
								new Vector2(
									(float)0,
										(float)-30),
								cam);
						pos.x -= shift_x;		
						break;
					
				case	3://bom
					pos =  ScreenPosToWorldPos(
								new Vector2(
									(float)Screen.width,
										(float)-30),
								cam);
						pos.z -=shift_z;
						break;
				default:
					pos = ScreenPosToWorldPos(
							new Vector2(
								(float)0,
									(float)Screen.height),
							cam);
					pos.x -= shift_x;
					break;
			}
		return pos;
	}
	
	public	static	Vector3	ScreenPosToWorldPos(	Vector2	pos_2d,	Camera	cam	)
	{
		Vector3		pos=new Vector3();
		
		Ray ray = cam.ScreenPointToRay(pos_2d);
	    RaycastHit hit = new RaycastHit();
	    // Only colliders on layer 8 are hit. On a miss the result stays the zero vector, and on a
	    // hit the height is forced to 0.
	    int mask = 1 << 8;
	    if (Physics.Raycast(ray, out hit, Mathf.Infinity, mask))
	    {
	         pos.x = hit.point.x;
	         pos.y = 0;
	         pos.z = hit.point.z;
	
	    }
		
		return	pos;
	} 
	
	public	static	Vector2	WorldPosToScreenPos	(	Vector3 pos_3d,	Camera	cam,	float	gui_rate	)
	{	
		Vector3		pos_tmp = cam.WorldToScreenPoint(pos_3d)	;
		Vector2		ans =  new Vector2( pos_tmp.x,pos_tmp.y	);
		ans *= gui_rate;
		// Scales by gui_rate and flips y so it counts from the top. For example, screen height
		// 480, rate 1 and screen y 100 give 380.
		ans.y = Screen.height*gui_rate-ans.y;
		return ans;
	}
	
	public	static	string	DateTimeToString( System.DateTime datetime )
	{
		// Concatenating onto null yields a normal string. The parts are joined with slashes and
		// not zero-padded, so month 3 appears as "3".
		string	str = null;
		
		str += datetime.Year + "/";
		str += datetime.Month + "/";
		str += datetime.Day + "/";
		str += datetime.Hour + "/";
		str += datetime.Minute + "/";
		str += datetime.Second;
		
		return	str;
	}

}
