/*
 * Keeps a gold store for a stage unit. Set_Gold adds to total_gold and shows total_gold times
 * AddRate, while Set_Kill raises AddRate in capped steps. Each Update checks whether all body
 * areas have died. If so, GoDie hides the UI and moves the title sprite from the unit's screen
 * position to another UI sprite. When that move ends, the multiplied gold is reported to analytics
 * and added to the stage, and the object is destroyed. self is cleared on death, but title_owner
 * stays set so GameOver can force the title move to finish.
 */
using UnityEngine;

[System.Serializable]
public class PigAI : MonoBehaviour
{
	private ShopItemAI shopai;
	private BaseAI baseAI;
	
	private int state = 0;
	
	private int total_gold = 0;		//每回合只讀取一次的總金幣數
	private float AddRate = 0;			//成長的倍率
	private int heapKill = 0;			//累積的殺數
	private GM2GUITouchAI gui_base;
	private GM2GUITouchAI gui_title;
	private GUIScaleSimple[] gui_title_scale = new GUIScaleSimple[2];
	private GM2GUITouchAI gui_hp;
	private GM2GUITouchAI gui_icon;
	private GUITextObj gui_text;
	private int tmpTotalGold = 0;		//暫時存放變化前的總金幣數
	
	[System.NonSerialized]
	static public PigAI self;		//取得自己的管理器
	[System.NonSerialized]
	static public PigAI title_owner;
	[System.NonSerialized]
	static public bool coin_sent = false;
	
	public virtual void Awake()
	{
		baseAI = gameObject.GetComponent(typeof(BaseAI)) as BaseAI;
		baseAI.Init(6011003, 2);
		baseAI.Set_ProcessHpCall(onProcessHp);
		
		baseAI.AreaInit();
		
		shopai = GetComponent(typeof(ShopItemAI)) as ShopItemAI;
		total_gold = 0;
		
		// The UI sprites are taken from the stage UI list by fixed indices. Only gui_icon is
		// null-checked before use.
		gui_base = ManagerStage.self.mgrinfo_ui.list_sprite[7];
		gui_title = ManagerStage.self.mgrinfo_ui.list_sprite[34];
		gui_hp = ManagerStage.self.mgrinfo_ui.list_sprite[53];
		gui_icon = ManagerStage.self.mgrinfo_ui.list_sprite[54];
		
		if(gui_icon)
		{
			CheckOutCamera checkoutcamera = gameObject.GetComponent(typeof(CheckOutCamera)) as CheckOutCamera;
			if( checkoutcamera == null ) checkoutcamera = gameObject.AddComponent(typeof(CheckOutCamera)) as CheckOutCamera;
			checkoutcamera.Init(Global.TheCamera, gui_icon, 0);
		}
		
		gui_text = ManagerText.self.GetTextObj(3);
		gui_text.Text = "0";
		
		// Both statics point at this instance until GoDie and GameOver clear them.
		self = this;
		title_owner = this;
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
		//  完成準備
		gui_base.SetVisible(true);
		
		//  標題的準備
		gui_title.SetVisible(true);
		Set_TitleScale();
		
		gui_hp.SetVisible(true);
		gui_text.Enabled = true;
		Set_Gold(0);
		
		// Set_Gold(0) above runs while the total is still 0, so the shown value stays 0 even
		// before AddRate is loaded.
		AddRate = shopai.info.pig_baseRate;
	}
	
	public virtual void Update()
	{
		Check_Die();
	}
	
/*  指定目標相關功能 */
	//  改變存量的金幣
	public virtual void Set_Gold(int gold)
	{
		// The shown value is total_gold times AddRate, truncated. For example, 250 gold at rate
		// 1.5 shows 375. The text and heartbeat animation update only when this truncated value
		// changes, so Set_Gold(0) refreshes the display after a rate change.
		total_gold += gold;
		int add = (int)(total_gold * AddRate);
		if(add != tmpTotalGold)
		{
			tmpTotalGold = add;
			gui_text.Text = string.Empty + add;
			
			if(!gui_title.IsScaleAnimation())
				gui_title.Restart_ScaleAnimation();
		}
	}
	
	public virtual void Set_Kill(int kill)
	{
		heapKill += kill;
		// When accumulated kills reach pig_killValue, the counter resets to 0 and any extra kills
		// are dropped. The rate then rises by pig_addRate, capped at pig_maxRate. With base 1.0,
		// step 0.5 and max 2.0, the rate goes 1.5, then 2.0, and stays at 2.0.
		if( heapKill >= shopai.info.pig_killValue )	
		{	//重新計算倍率
			heapKill = 0;
			AddRate += shopai.info.pig_addRate;
			AddRate = Mathf.Min(AddRate, shopai.info.pig_maxRate);
			
			Set_Gold(0);
		}
	}
	
	//回傳是否死亡
	public virtual bool Check_Die()
	{
		// Any disabled entry in list_roledie is switched back on every frame before the death
		// check.
		for(int i=0; i<baseAI.list_roledie.Count; ++i)
			if(!baseAI.list_roledie[i].enabled)
				baseAI.list_roledie[i].enabled = true;
		
		
		// The unit counts as dead once list_roledie has as many entries as the current info has
		// areas.
		if(baseAI.list_roledie.Count == baseAI.info_now.list_areainfo.Count)
		{
			GoDie();
			return true;
		}
		
		return false;
	}
	
	public virtual void GoDie()
	{
		baseAI.enabled = false;
		enabled = false;
		
		gui_base.SetVisible(false);
		gui_hp.SetVisible(false);
		gui_text.Enabled = false;
		
		// self is cleared, but title_owner is kept so GameOver can still end the title move in
		// flight.
		self = null;
		Set_TitleMove();
	}
	
/*  標題移動的功能 */
	public virtual void Set_TitleMove()
	{
		GUIMoveLine guimoveline = new GUIMoveLine();
		// The move runs from the unit's world position, converted to screen space, to the position
		// of UI sprite 12.
		Vector2 src = Utility.WorldPosToScreenPos(transform.position, Global.TheCamera, MyDevice.Gui_Rate);
		Vector2 dest = ManagerStage.self.mgrinfo_ui.list_sprite[12].GetPos();
		guimoveline.Init(1, src, dest);
		
		guimoveline.Set_EndCall(onTitleMoveEnd);
		
		gui_title.Set_Move(guimoveline);
	}
	
	public virtual void onTitleMoveEnd(Vector2 pos, int index)
	{
		// The payout uses the same truncated product the text shows.
		int gold = (int)(total_gold * AddRate);
		
		//send
		coin_sent = true;
		// The analytics action depends on the saved autofire setting: 1 sends the rookie action,
		// and any other value sends the ex action.
		if(SAVEDATA.data.autofire == 1) ManagerGoogleAnalytics.Send_Analytics_Coin(EM_ANALYTICSACTION.pig_coin_number_rookie, ManagerEnemyWave.self.final_mapid, gold);
		else ManagerGoogleAnalytics.Send_Analytics_Coin(EM_ANALYTICSACTION.pig_coin_number_ex, ManagerEnemyWave.self.final_mapid, gold);
		
		ManagerStage.self.Set_Gold( gold );
		
		gui_title.SetVisible(false);
		
		Destroy(gameObject);
	}
	
/*  標題心跳動的功能 */
	public virtual void Set_TitleScale()
	{
		// Builds two scale steps, 1.0 to 1.2 and 1.2 back to 1.0, keyed 0 and 1 and added
		// disabled. Set_Gold restarts them when the shown value changes.
		gui_title_scale[0] = new GUIScaleSimple();
		gui_title_scale[0].Init(0.1f, new Vector2(1.0f, 1.0f), new Vector2(1.2f, 1.2f));
		gui_title_scale[0].Set_Key( 0 );
		gui_title_scale[0].Set_Enabled( false );
		
		gui_title_scale[1] = new GUIScaleSimple();
		gui_title_scale[1].Init(0.1f, new Vector2(1.2f, 1.2f), new Vector2(1.0f, 1.0f));
		gui_title_scale[1].Set_Key( 1 );
		gui_title_scale[1].Set_Enabled( false );
		
		gui_title.Add_ScaleAnimation( gui_title_scale[0] );
		gui_title.Add_ScaleAnimation( gui_title_scale[1] );
	}
	
	public virtual void onTitleScaleEnd(Vector2 pos, int index)
	{
		
	}
	
	
/*  處理死亡 - 在子團隊尚有剩餘時扣血 - 事件呼叫 */
	public virtual void onProcessHp(int area, float value_hp, int effect_die_type, string effect_die, Transform hitter)
	{
		// After GoDie disables this component, further hits are ignored.
		if(!this.enabled) return;		//不扣子團隊的死亡
		if(!baseAI.IsAreaActive(area)) return;
		
		
		bool oper_enabled = true;
		
		
		if(oper_enabled)
		{
			// value_hp is added to the area's hp, so negative values deal damage, and the result
			// is truncated to int. The HP bar width then follows current over original hp; for
			// example, 30 of 120 gives a quarter-width bar.
			baseAI.info_now.list_areainfo[area].hp = (int)(baseAI.info_now.list_areainfo[area].hp + value_hp);
			
			
			Utility.ResetGM2SpriteWidth(	gui_hp, gui_hp.GetOrgRect(),
											(baseAI.info_now.list_areainfo[area].hp / (float)baseAI.info_org.list_areainfo[area].hp )
										);
			//------------------ Shake Body OR Hit Effect ----------------->
			if(value_hp >= 0)	return;
			
			// After registering the hurt, an area at or below 0 hp gets its die type set.
			// Otherwise a hit particle is placed on the area's surface.
			baseAI.Set_AreaHurt(area, (int)value_hp);
			
			//------------------ Hit Effect ------------------->
			
			if(baseAI.info_now.list_areainfo[area].hp <= 0)
				baseAI.Set_DieType(area, effect_die_type, effect_die);
			else
			{
				Vector3 vBodyPos = baseAI.list_rolearea[area].transform.position;
				Vector3 vDir = (hitter.position - vBodyPos);
				
				// A hitter closer than 0.01 on every axis gives no usable direction, so no
				// particle is made.
				const float fLimit = 0.01f;
				if(	Mathf.Abs(vDir.x) > fLimit ||
					Mathf.Abs(vDir.y) > fLimit ||
					Mathf.Abs(vDir.z) > fLimit	)
				{				
					// The ray starts 10 units out toward the hitter and is cast back along -vDir
					// for up to 11 units to find the point on the area's collider. If it misses,
					// the area's position is used instead.
					Vector3 vTestPos = vBodyPos + (vDir.normalized * 10);
					
					Ray ray = new Ray(vTestPos, -vDir);
					RaycastHit hitinfo = new RaycastHit();
					if(!baseAI.list_rolearea[area].transform.collider.Raycast(ray, out hitinfo, 11))
						hitinfo.point = vBodyPos;
					
					
					//----- Effect Model_Particle -----
					ManagerEffect.Self.CreateParticle(5, 15, hitinfo.point, baseAI.info_now.list_areainfo[area].effect_hurt);
				}
			}
		}
	}
	
	
/*  強制結束標題動畫 */
	public virtual void ForceTitleEnd()
	{
		gui_title.MoveEnd();
	}
	
	/// <summary>
	/// Acts only when the unit is already dead (self null) while title_owner is still set, forcing
	/// the title move to end. If the unit is alive, nothing changes.
	/// </summary>
	public static void GameOver()
	{
		if( title_owner == null ) return;
		
		if( self == null ) {
			title_owner.ForceTitleEnd();
			title_owner = null;
		}
	}
	
}
