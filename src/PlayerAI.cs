/*
 * Drives the player character each frame. Init loads the model, materials, sounds and
 * upgrade-adjusted stats, and must run before Start, because Start reads the list_sprite and
 * playerroleinfo values that Init fills. Start then registers callbacks on the shared BaseAI.
 * Update checks death, item and skill cooldowns, invincibility blinking, weapon expiry and MP
 * regeneration, then reads input from the on-screen joysticks or from HanderJoystickDemo, chosen
 * by its controltype. Both input paths set the same bMoveButton and bAtkButton flags, which
 * ChangeAnimation and the Fire and FireEffect animation events read. Damage, healing and MP
 * changes come in through onProcessHp and onProcessMp, which also update UI sprites picked by
 * index from list_sprite.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PlayerAI : MonoBehaviour
{
	[System.NonSerialized]
	public static PlayerAI self;
	
	/// <summary>
	/// Fetched from the same GameObject in Init; holds the stats, animation layers, weapon data and
	/// weapon timers that this class reads and changes.
	/// </summary>
	public BaseAI baseAI;
    #region --- Base (Unity 3D API : Awake, Start, OnTriggerStay, Update, LateUpdate) ___
	public virtual void Awake()
	{
		// Set_Block fixes each timer's period. The MP timer is only started in Start, while the
		// material-swap timer starts now and paces the blink in Check_Invincible.
		mytime_mprecover.Set_Block(1f);
		mytime_changemat.Set_Block(0.1f);
		mytime_changemat.Start();
		
		// One audio object is created here and reused by both movement paths; it is replayed only
		// after the previous play ends.
		myaudio_move = SoundManager.CreateAudio(false, false, SoundManager.vol_sound, "Sound#PlayerMove");
		
		self = this;
	}
	
    public virtual void Start()
    {
		// Registers this object's handlers on BaseAI, so HP, MP and skill-behavior changes
		// computed there come back here; animation end callbacks are set for both layers 0 and 1.
		baseAI.myanimation.Set_EndCall(0, onAnimationEnd);
		baseAI.myanimation.Set_EndCall(1, onAnimationEnd);
		baseAI.Set_ProcessHpCall(onProcessHp);
		baseAI.Set_ProcessMpCall(onProcessMp);
		baseAI.Set_RoleBehaviorCall(onRoleBehavior);
		baseAI.Set_RoleBehaviorEndCall(onRoleBehaviorEnd);
		
        mytime_mprecover.Start();
		
		// Prepares a scale animation on the skill button sprite and leaves it disabled; Run_End
		// disables it again and resets the sprite size to 1.
		run_gui_Scale.Init(0.2f, new Vector2(1f, 1f), new Vector2(1.2f, 1.2f));
		run_gui_Scale.Set_Key(0);
		run_gui_Scale.Set_Enabled(false);
		
		list_sprite[9].Reset_ScaleAnimation(true);	//Role9.png
		list_sprite[9].Add_ScaleAnimation(run_gui_Scale);
		
		moveJoystick.Set_TouchZone(list_sprite[41].GetOrgRect());
		DirJoystick.Set_TouchZone(list_sprite[42].GetOrgRect());
    	// Equips the role's default weapon without UI; this relies on wpn_category,
    	// transform_equip and list_sprite, which Init set.
    	EquipWeapon(playerroleinfo.id_weapon, 0, false);
    	
		mytime_delay_itemcd.Set_Block(0.1f);
		mytime_delay_itemcd.Start();
		
		mytimeSkillDelay.Set_Block(0.1f);
		mytimeSkillDelay.Start();
		
		// IsLucky compares each draw from this list against upLucky.
		luckyList.Init(100);
    }
	
	/// <summary>
	/// Role ids that OnCMBillingHpCancel may offer for purchase when the save data does not own
	/// them yet.
	/// </summary>
	[System.NonSerialized] static int[] HeroList = new int[]{ 6030001, 6040002, 6030002, 6040003 };
	
	/// <summary>
	/// Returns null before finishing when the model prefab cannot be created, which leaves the
	/// later fields unset; on success it returns this, so the call can be chained.
	/// </summary>
	public virtual PlayerAI Init(int id)
	{
		moveJoystick.Set_Texture((Texture2D)Resources.Load(MyDevice.DevicePath + "UITexture/common/joystick_move", typeof(Texture2D)));
		DirJoystick.Set_Texture((Texture2D)Resources.Load(MyDevice.DevicePath + "UITexture/common/joystick_fire", typeof(Texture2D)));
		character = (CharacterController)GetComponent(typeof(CharacterController));

		baseAI = (BaseAI)gameObject.GetComponent(typeof(BaseAI));
		baseAI.Init( id, 0 );

		if( RoleCreate.Model("Prefab/role/pc/", baseAI.info_now.id_model, transform)==null )
			return null;
		baseAI.AnimationInit();
		baseAI.AreaInit();
		baseAI.FirePointInit();
		
		role_render = gameObject.GetComponentsInChildren<Renderer>();

		// Slot 0 is a copy of the first renderer's material and slot 1 an empty material;
		// ChangeMat switches between the two to make the player blink during invincibility.
		changeMat1[0] = new Material(role_render[0].material);
		changeMat1[1] = (Material)Resources.Load("UIMaterial/EmptyMat", typeof(Material));

		// The order of list_hurtObj matters: onProcessHp shows entry 0 at 1 HP and entry 1 at 2
		// HP. Both objects start hidden.
		GameObject hurtObj = Utility.Find_ChildGameObject(gameObject, "roleff_hdm");
		hurt_render[0] = (Renderer)hurtObj.GetComponentInChildren(typeof(Renderer));
		hurtObj.SetActiveRecursively(false);
		list_hurtObj.Add( hurtObj );

		hurtObj = Utility.Find_ChildGameObject(gameObject, "roleff_ldm");
		hurt_render[1] = (Renderer)hurtObj.GetComponentInChildren(typeof(Renderer));
		hurtObj.SetActiveRecursively(false);
		list_hurtObj.Add( hurtObj );

		changeMat2[0] = new Material(hurt_render[0].material);
		changeMat2[1] = changeMat1[1];
		
		// The table data is copied first and initUp then adds the upgrade bonuses, so org_mp, read
		// a few lines later, is the upgraded maximum.
		playerroleinfo.Assign( PLAYERROLEINFO.GetData(id) );
		initUp(id);

		// One clip per HeapSound type: 0, 1 and 2.
		for(int i=0; i<3; ++i)
			aAudioclip[i] = (AudioClip)Resources.Load("Sound/" + playerroleinfo.soundinfo[i].name, typeof(AudioClip));
			
		audioclip_move = (AudioClip)Resources.Load("Sound/playermove", typeof(AudioClip));

		org_mp = playerroleinfo.mp;
		
		mytimeSkill.Set_Block( playerroleinfo.skill_cd );

		skillRole = WEAPONSKILLINFO.GetData( playerroleinfo.skill );
		
		// Integer division keeps the leading digits: an id of 6030001 gives 603 and picks bow, and
		// any other prefix picks staff.
		if( id/10000==603 ) //弓箭
			wpn_category = EM_WEAPONCATEGORY.bow;
		else
			wpn_category = EM_WEAPONCATEGORY.staff;
		
		transform_equip = Utility.Find_ChildGameObject(gameObject, "wpn_pop").transform;
		
		// Only the item in equip slot 2 gets a cooldown length; when its lookup fails,
		// mytime_itemcd keeps its default block.
		shopiteminfo = SHOPITEMINFO.GetItemData( SAVEDATA.data.equip_item[2].id );
		if( shopiteminfo!=null )
			mytime_itemcd.Set_Block( shopiteminfo.cd );
		
		// Shared UI sprite list from the stage manager; every numeric index into it in this class
		// depends on that list's layout.
		list_sprite = ManagerStage.self.mgrinfo_ui.list_sprite;
		
		return this;
	}
	
	/// <summary>
	/// Turns each upgrade level in playerUp.up into a stat bonus through UPINFO.Compute. Speed and
	/// avoid are written into both info_now and info_org so the two agree. The int casts truncate
	/// fractional MP bonuses.
	/// </summary>
	public virtual void initUp(int playerID){
		playerUp = PLAYERUP.GetData (playerID);
		int index = (int)EM_UP.maxMp;	//mp
		playerroleinfo.mp = (int)(playerroleinfo.mp + UPINFO.Compute (index, System.Convert.ToInt32(playerUp.up[index])));
		index = (int)EM_UP.recoverMp;	//mp recover
		playerroleinfo.mp_recover = (int)(playerroleinfo.mp_recover + UPINFO.Compute (index, System.Convert.ToInt32(playerUp.up[index])));
		index = (int)EM_UP.speed;	//move speed
		baseAI.info_now.speed_move += UPINFO.Compute (index, System.Convert.ToInt32(playerUp.up[index]));
		baseAI.info_org.speed_move = baseAI.info_now.speed_move;
		index = (int)EM_UP.avoid;	//avoid
		baseAI.info_now.avoid = (int)(baseAI.info_now.avoid + UPINFO.Compute (index, System.Convert.ToInt32(playerUp.up[index])));
		baseAI.info_org.avoid = baseAI.info_now.avoid;
		index = (int)EM_UP.aimRange;	//auto range
		upAutoRange = UPINFO.Compute (index, System.Convert.ToInt32(playerUp.up[index]));
		index = (int)EM_UP.lucky;	//lucky
		upLucky = (int)UPINFO.Compute (index, System.Convert.ToInt32(playerUp.up[index]));
		index = (int)EM_UP.bullets;	//bullets
		// Stored as a fraction: a computed 25 becomes 0.25, which EquipWeapon adds to its bullet
		// multiplier.
		upBullets = (UPINFO.Compute (index, System.Convert.ToInt32(playerUp.up[index])))/100f;
		index = (int)EM_UP.invincibleTime;	//invincible time
		// A base of 3 plus the bonus; onProcessHp applies it after each hit, and OnCMBillingHp
		// applies it doubled.
		upInvincibleTime = (3 + UPINFO.Compute (index, System.Convert.ToInt32(playerUp.up[index])));
		index = (int)EM_UP.getRange;	//gold range
		upGoldRange = UPINFO.Compute (index, System.Convert.ToInt32(playerUp.up[index]));
	}
	/// <summary>
	/// True when the next draw falls below upLucky; ColliderItem doubles gold when it is true.
	/// </summary>
	public virtual bool IsLucky(){
		return luckyList.GetNext () < upLucky;
	}
	
	public virtual float GetGoldRange()
	{
		return upGoldRange;
	}

	/// <summary>
	/// Replacing a weapon destroys the old object, notifies live bullets through ReleaseJoystick
	/// and clears IsAtk, so the next attack starts from the idle branch of ChangeAnimation.
	/// </summary>
	public virtual void EquipWeapon(int id_weapon, int lv, bool bShowUI)	// id_wpn on DEFAULTDATA
	{
		if( obj_weapon )
		{
			Destroy(obj_weapon);
			ReleaseJoystick();
			IsAtk = false;
		}
		
		obj_weapon = RoleCreate.Weapon(id_weapon);
		
		Transform t = obj_weapon.transform;
		
		t.parent = transform_equip;
		t.localPosition = Vector3.zero;
		t.localEulerAngles = new Vector3(0, 0, 0);

		transform_guneffect = Utility.Find_ChildGameObject(obj_weapon, "wpn_eff").transform;
			
		 // Example: special_ability 2 with special_value 50 and upBullets 0.2 gives 1 + 0.5 + 0.2
		 // = 1.7, and after item 1002 has set bullet_plus to 2 the value passed on is 3.4.
		 float bullometer = 1;
		if( playerroleinfo.special_ability==2 )
			bullometer += playerroleinfo.special_value/100f;
		
		bullometer += upBullets;
		
		baseAI.Set_Weapon(wpn_category, id_weapon, lv, bullometer*bullet_plus);
		
		list_sprite[25].SetVisible( bShowUI );	//Role25.png
		list_sprite[1].SetVisible( bShowUI );	//Role1.png
		
		if( bShowUI )
			Utility.ResetGM2SpriteWidth(list_sprite[25], list_sprite[25].GetOrgRect(), 1);
		
		// If a model-change behavior, or any behavior ranked above it, is active, the new weapon
		// is hidden at once.
		int type = (int)baseAI.Get_RoleBehaviorType();
		if( type>=(int)EM_SKILL_BEHAVIOR.modelchange )
		{
			obj_weapon.SetActiveRecursively(false);
		}
	
		// Ends the muzzle effect that belonged to the old weapon, so FireEffect can create one at
		// the new effect point.
		if( effect_fire )
			effect_fire.TimeToDie();
	}
	
	public virtual void ShowUI(bool visible)
	{
		// Loops once per maximum HP point of area 0; with a maximum of 3 it touches sprites 19 to
		// 21 and 2 to 4.
		for(int i=0; i<baseAI.info_org.list_areainfo[0].hp; ++i)
		{
			list_sprite[19+i].SetVisible( visible );	//Role19.png Role11.png
			list_sprite[2+i].SetVisible( visible );		//Role2.png Role4.png Role6.png
		}
		list_sprite[24].SetVisible( visible );		//Role24.png
		list_sprite[9].SetVisible( visible );		//Role9.png
		list_sprite[8].SetVisible( visible );		//Role8.png
		list_sprite[0].SetVisible( visible );		//Role0.png
		list_sprite[13].SetVisible( visible );		//Role13.png
		list_sprite[14].SetVisible( visible );		//Role14.png
		list_sprite[15].SetVisible( visible );		//Role15.png
	}
	
	public virtual void StagePause()
	{
		SetGuiVisibleSkillButton(false);
		SetItemButtonVisible(false);
		
		moveJoystick.Freeze();
		DirJoystick.Freeze();
	}
	public virtual void StageContinue()
	{
		SetGuiVisibleSkillButton(true);
		SetItemButtonVisible(true);

		moveJoystick.UnFreeze();
		DirJoystick.UnFreeze();
	}
	
	/// type 0=hurt 1=soul 2=skill
	public virtual void HeapSound(int type, int heap_value)
	{
		if( !enabled )
			return;
			
		// Accumulates per type; once the total reaches that type's threshold the counter resets
		// and the clip plays once. With a threshold of 300, every third call of 100 plays.
		aSoundheap[type] += heap_value;
		
		if( aSoundheap[type]>=playerroleinfo.soundinfo[type].heap_value )
		{
			aSoundheap[type] = 0;
			SoundManager.CreateOnceAudio( aAudioclip[type], SoundManager.vol_sound, "PlayerSound#"+aAudioclip[type].name );
		}
	}
	
	/// <summary>
	/// Auto mode locks the aim stick; while firing, ChangeDirection then turns toward the closest
	/// enemy within weapon range plus upAutoRange.
	/// </summary>
	public virtual void Set_Auto()
	{
		bAuto = true;
		DirJoystick.Set_Lock(true);
		DirJoystick.Set_Texture((Texture2D)Resources.Load( MyDevice.DevicePath + "UITexture/common/joystick_autofire", typeof(Texture2D)));
	}
	
	/// <summary>
	/// Converts a stick vector to a yaw: acos of the dot product with straight up (0,1), converted
	/// from radians to degrees and mirrored for negative x. Stick (1,0) gives 90 and (-1,0) gives
	/// 270. ChangeDirection never passes a zero stick.
	/// </summary>
	public virtual void FaceControl(float JoystickPosX, float JoystickPosY, int iType)
	{
		Vector2 forward = new Vector2(0,1);
		Vector2 stick = new Vector2(JoystickPosX, JoystickPosY);
		
		Vector2 normalizedForward = forward / forward.magnitude;
		Vector2 normalizedStick = stick / stick.magnitude;
		
		// r * cos(theta) = x
		float cos = Vector2.Dot(normalizedForward, normalizedStick);
		float theta = 57.29578f * Mathf.Acos(cos);
		
		if( JoystickPosX<0 )
			theta = 360 - theta;

		transform.eulerAngles = new Vector3(0, theta, 0);
	}
	
	public virtual void ReleaseJoystick()
	{
		// Removes destroyed bullets while notifying the remaining ones. The index only advances
		// when nothing was removed, so no entry is skipped.
		int i = 0;
		while( i<list_bullet.Count )
		{
			if( list_bullet[i]==null )
			{
				list_bullet.RemoveAt( i );
			}
			else
			{
				list_bullet[i].ReleaseJoystick();
				++i;
			}
		}
		
		// Pauses a timed weapon's clock, and bFirstFire makes the next Fire event always spawn a
		// bullet.
		if( baseAI.weaponinfo.usetime>0 )
			baseAI.mytime_weaponuse.Pause( Time.time );
		
		bFirstFire = true;
		
		bAtkButton = false;
	}

	public virtual void ChangeAnimation()
	{
		// Empty strings mean that layer is left unchanged this frame. Layer 0 carries either
		// attack or locomotion; layer 1 carries locomotion only.
		string clip = string.Empty;
		string clip2 = string.Empty;
		float speed = 1;
		float speed2 = 1;
		
		MyAnimation anim = baseAI.myanimation;
		
		bool atk_playing = anim.IsPlaying(0, baseAI.name_animation.atk);
		
		// While attacking with the button released, the attack holds until its clip stops or the
		// weapon lacks continue_fire, then falls back to wait, run or move.
		if( IsAtk )
		{
			if( !bAtkButton )
			{
				if( !atk_playing || !baseAI.weaponskillinfo.continue_fire)
				{
					if( !bRunButton && !bMoveButton )		clip = baseAI.name_animation.wait;
					else if( bRunButton )
					{
						clip = baseAI.name_animation.run;
						speed = 1;
					}
					else if( bMoveButton )
					{
						clip = baseAI.name_animation.move;
						speed = baseAI.info_now.speed_move;
					}

					IsAtk = false;
				}
			}
			else
			{
				if( !atk_playing )
				{
					WEAPONSKILLINFO wpn = baseAI.weaponskillinfo;
					
					speed = wpn.speed * baseAI.speed_atkrate;
					clip = baseAI.name_animation.atk;
				}
			}
		}
		else
		{
			// Starting an attack registers the Fire and FireEffect events on the attack clip at
			// the weapon's frames; this is only allowed while no skill behavior runs.
			if( bAtkButton && !atk_playing && baseAI.Get_RoleBehaviorType()==EM_SKILL_BEHAVIOR.none )
			{
				WEAPONSKILLINFO wpn = baseAI.weaponskillinfo;
				
				anim.Set_Event(0, baseAI.name_animation.atk, "Fire", wpn.frame_fire, gameObject);
				anim.Set_Event(0, baseAI.name_animation.atk, "FireEffect", wpn.frame_effect, gameObject);
				
				speed = wpn.speed * baseAI.speed_atkrate;
				clip = baseAI.name_animation.atk;
				
				IsAtk = true;
			}
		}
		
		if( bMoveButton )
		{
			string move = null;
			
			if( bRunButton )
			{
				move = baseAI.name_animation.run;
				speed2 = 1;
				
				if( !anim.IsPlaying( 1, baseAI.name_animation.run ) )
					clip2 = baseAI.name_animation.run;
			}
			else
			{
				move = baseAI.name_animation.move;
				speed2 = baseAI.info_now.speed_move;
				
				if( !anim.IsPlaying( 1, baseAI.name_animation.move ) )
				{
					clip2 = baseAI.name_animation.move;
				}
			}
			
			// Locomotion takes over layer 0 only when the player is not firing and no attack clip
			// is playing.
			if( !bAtkButton && !anim.IsPlaying( 0, move ) && !atk_playing )
			{
				clip = move;
				speed = speed2;
			}
		}
		else
		{
			if( !anim.IsPlaying( 1, baseAI.name_animation.wait ) )
				clip2 = baseAI.name_animation.wait;
			
			if( !bAtkButton && !anim.IsPlaying( 0, baseAI.name_animation.wait ) && !atk_playing )
				clip = baseAI.name_animation.wait;
		}
		
		if( clip.Length>0 )
		{
			// When layer 0 does not recognise the clip name, the last two characters are dropped
			// and the shorter name is played instead.
			if( !anim.AnimationClipNameCheck(0, clip, string.Empty) )
				clip = clip.Substring(0, clip.Length-2);
			
			anim.Play(0, clip);
			anim.Set_AnimationSpeed(0, clip, speed, 1);
		}
		if( clip2.Length>0 )
		{
			anim.Play(1, clip2);
			anim.Set_AnimationSpeed(1, clip2, speed2, 1);
		}
	}

	public virtual void Check_RightButton()
	{
		// An active skill behavior cancels any held fire. Otherwise, pressing the aim stick starts
		// firing once, resuming or starting a timed weapon's clock, and lifting the finger
		// releases it.
		if(baseAI.Get_RoleBehaviorType() != EM_SKILL_BEHAVIOR.none){
			this.ReleaseJoystick();
			return;
		}
		if( !DirJoystick.IsFingerDown() )
		{
			if( bAtkButton )
			{
				bAtkButton = false;
				ReleaseJoystick();
			}
		}
		else
		{
			if( !bAtkButton )
			{
				bAtkButton = true;
				
				if( baseAI.weaponinfo.usetime>0 )
				{
					if( baseAI.mytime_weaponuse.bStart )
						baseAI.mytime_weaponuse.Continue();
					else
						baseAI.mytime_weaponuse.Start();
				}
			}
		}
	}
	
	public virtual void Check_LeftButton()
	{
		//Bug fix for Galaxy game
		if( Mathf.Abs(moveJoystick.position.x)<=0.001f && moveJoystick.position.y==0 )
		{
			// A centred stick (x within 0.001 and y exactly zero) stops movement and its footstep
			// sound.
			if( bMoveButton )
			{
				bMoveButton = false;
				myaudio_move.Stop();
			}
			return;
		}
		
		/// Calculate the forward direction in relation to Main Camera
		Vector3 forward = Global.TheCamera.transform.TransformDirection( new Vector3(moveJoystick.position.x , 0, moveJoystick.position.y) );
		// Flattened before normalising, so camera pitch does not shrink horizontal speed.
		forward.y = 0;
		
		/// normalize movement vector : make it always have a magnitude of 1
		forward.Normalize();
		
		// modify the direction in relation to speed, then move to.
		if( bRunButton )
			forward *= baseAI.info_now.speed_run;
		else
			forward *= baseAI.info_now.speed_move;
		
		// CharacterController.Move takes a displacement, so the speed is scaled by frame time:
		// speed_run while running, speed_move otherwise.
		character.Move( forward * Time.deltaTime );

		
		if( !bMoveButton )
			bMoveButton = true;
			
		// Footsteps restart only after the previous play has ended and while time is not paused.
		if( myaudio_move.IsEnd() && Time.timeScale>0 )
			myaudio_move.Play(audioclip_move);
	}
	

	
	/// 角色（玩家）面向方向
	public virtual void ChangeDirection()
	{
		Vector2 pos;
		
		if( bAtkButton )
		{
			if( bAuto )
			{
				// Blends 30% of the enemy offset into the current facing each frame. Facing
				// (0,0,1) with an enemy offset of (10,0,0) gives a look target at (3,0,0.7) from
				// the player, so the turn eases in over several frames. Because the offset is not
				// normalised, a far enemy pulls harder than a near one.
				BaseAI enemy = EnemyAI.FindClosest( transform.position, baseAI.weaponinfo.fire_dis + upAutoRange);
				
				if( enemy )
				{
					Vector3 dir = enemy.transform.position - transform.position;
					dir.y = 0;
					float follow = 0.3f;
					Vector3 direction = transform.forward * (1-follow)  + dir * follow;
					Vector3 target = transform.position + direction;
					transform.LookAt(target);
					return;
				}
				else
				{
					// With no enemy in range, auto mode faces the move direction instead.
					pos = moveJoystick.position;
				}
			}
			else
			{
				pos = DirJoystick.position;
			}
		}
		else if( bMoveButton )
		{
			pos = moveJoystick.position;
		}
		else
		{
			return;
		}
	
		// A zero stick is skipped, so FaceControl never normalises a zero vector.
		if( pos.x==0 && pos.y==0 )
			return;
		
		FaceControl(pos.x, pos.y, 0);
	}
	
	
	public virtual void Check_RightButton_Joystick()
	{
		// Same firing state machine as Check_RightButton, but the pressed state comes from
		// HanderJoystickDemo, and an active behavior clears bAtkButton explicitly.
		if(baseAI.Get_RoleBehaviorType() != EM_SKILL_BEHAVIOR.none){
			bAtkButton = false;
			this.ReleaseJoystick();
			return;
		}
		
		if( !HanderJoystickDemo.GetPressOrNotR() )
		{
			if( bAtkButton )
			{
				bAtkButton = false;
				ReleaseJoystick();
			}
		}
		else
		{
			if( !bAtkButton )
			{
				bAtkButton = true;
				
				if( baseAI.weaponinfo.usetime>0 )
				{
					if( baseAI.mytime_weaponuse.bStart )
						baseAI.mytime_weaponuse.Continue();
					else
						baseAI.mytime_weaponuse.Start();
				}
			}
		}
	}
	
	public virtual void Check_LeftButton_Joystick()
	{
		if( !HanderJoystickDemo.GetPressOrNotL() )
		{
			if( bMoveButton )
			{
				bMoveButton = false;
				myaudio_move.Stop();
			}
			return;
		}
		
		// Rotates the transform to the stick's yaw only to read its forward vector, then restores
		// the old angles; facing is left to ChangeDirection_Joystick.
		Vector3 curP = transform.eulerAngles;
		
		transform.eulerAngles = new Vector3(0, HanderJoystickDemo.GetMovRotation(), 0);
		Vector3 forward = Global.TheCamera.transform.TransformDirection( transform.forward );
		transform.eulerAngles = curP;
		forward.y = 0;
		
		forward.Normalize();

		
		if( bRunButton )
			forward *= baseAI.info_now.speed_run;
		else
			forward *= baseAI.info_now.speed_move;
		
		character.Move( forward * Time.deltaTime );

		
		if( !bMoveButton )
			bMoveButton = true;

		if( myaudio_move.IsEnd() && Time.timeScale>0 )
			myaudio_move.Play(audioclip_move);

	}
	

	
	/// 角色（玩家）面向方向
	public virtual void ChangeDirection_Joystick()
	{
		// Unlike ChangeDirection, this sets the yaw directly from the reader's angles instead of
		// going through FaceControl.
		if( bAtkButton )
		{
			if( bAuto )
			{
				BaseAI enemy = EnemyAI.FindClosest( transform.position, baseAI.weaponinfo.fire_dis + upAutoRange);
				
				if( enemy )
				{
					Vector3 dir = enemy.transform.position - transform.position;
					dir.y = 0;
					float follow = 0.3f;
					Vector3 direction = transform.forward * (1-follow)  + dir * follow;
					Vector3 target = transform.position + direction;
					transform.LookAt(target);
				}
				else
				{
					transform.eulerAngles = new Vector3(0, HanderJoystickDemo.GetMovRotation(), 0);
				}
			}
			else
			{
				transform.eulerAngles = new Vector3(0, HanderJoystickDemo.GetAtkRotation(), 0);
			}
		}
		else if( bMoveButton )
		{
			transform.eulerAngles = new Vector3(0, HanderJoystickDemo.GetMovRotation(), 0);
		}
		else
		{
			return;
		}
	}
	
	#endregion

	
    #region --- Utility ---
	public virtual void Fire(AnimationEvent _event)
	{
		WEAPONSKILLINFO wpn = baseAI.weaponskillinfo;
		
		// Both the frame number and the tag built as "0,<attack clip>,Fire" must match the current
		// weapon, so any other event is ignored.
		if( _event.intParameter!=wpn.frame_fire || _event.stringParameter!="0,"+baseAI.name_animation.atk+",Fire" )
			return;
		
		// The first event after a press always fires; later events during the same hold fire only
		// for continue_fire weapons.
		if( bFirstFire )
		{
			bFirstFire = false;
		}
		else
		{
			if( !wpn.continue_fire )
				return;
		}
		
		// The fire point comes from the weapon's location key. The bullet is kept in list_bullet
		// so that ReleaseJoystick can reach it.
		Vector3 pos = (baseAI.ht_FirePoint[wpn.location] as GameObject).transform.position;
		list_bullet.Add( ManagerBullet.Create( wpn.id_bullet, pos, baseAI.Get_BulletNeed(), transform, null, null ) );

		// Only counted weapons spend ammo; Check_WeaponUse swaps back to the default weapon when a
		// count reaches zero.
		if( baseAI.weaponinfo.bullets>0 )
			baseAI.weaponinfo.bullets--;
	}
	
	public virtual void FireEffect(AnimationEvent _event)
	{
		WEAPONSKILLINFO wpn = baseAI.weaponskillinfo;
		
		if( _event.intParameter!=wpn.frame_effect || _event.stringParameter!="0,"+baseAI.name_animation.atk+",FireEffect" )
			return;
			
		// Created once at the gun effect point; while effect_fire still exists, later events do
		// nothing.
		if(effect_fire==null)
			effect_fire = baseAI.CreateEffect(0, wpn.effect_fire, false, transform_guneffect);
	}
	
	public virtual void onProcessHp(int area, float value_hp, int effect_die_type, string effect_die, Transform hitter)
	{
		if( !enabled )
			return;
			
		bool valid = true;
		// Any negative value counts as exactly one point of damage. A hit is ignored outright at 1
		// HP with the invincible setting on, or during an invincible behavior. Inside an
		// invincibility window it is absorbed; outside one, the avoid roll decides, and the window
		// restarts either way.
		if(value_hp < 0){
			//无敌状态
			if(  DEFAULTDATA.info.invincible != 0 && baseAI.info_now.list_areainfo[area].hp <= 1){
				return ;
			}
			if(baseAI.Get_RoleBehaviorType()==EM_SKILL_BEHAVIOR.invincible){
				return ;
			}

			value_hp = -1;
			if( mytime_invincible.CheckEnd(false)!=MyTimeState.Run )
			{
				// Range(0,100) yields 0 to 99, so avoid 20 dodges on rolls 0 to 19, a 20% chance.
				int roll = UnityEngine.Random.Range(0, 100);
				if(roll < baseAI.info_now.avoid){
					valid = false;
					baseAI.CreateEffect(0, "106", false);
				}else{
					valid = true;
					// Records the wave number of each hit taken; Check_Die later sends one
					// analytics event per entry.
					list_hurtround.Add( ManagerEnemyWave.self.wave_total );
				}
				Set_InvincibleTime(upInvincibleTime);
			}
			else
			{
				valid = false;
			}
		}
		if(valid){
			baseAI.info_now.list_areainfo[area].hp += ((int)value_hp);
			baseAI.info_now.list_areainfo[area].hp = Mathf.Clamp(baseAI.info_now.list_areainfo[area].hp, 0, baseAI.info_org.list_areainfo[area].hp);

			if( value_hp<0 )
			{
				// The clamped HP indexes the sprite to hide: dropping from 3 to 2 hides sprite 21.
				list_sprite[19+baseAI.info_now.list_areainfo[area].hp].SetVisible(false);	//Role19.png
				
				int type = (int)baseAI.Get_RoleBehaviorType();
				if( type<(int)EM_SKILL_BEHAVIOR.modelchange )
				{
					// Damage effects appear at low HP: object 0 at 1 HP and object 1 at 2 HP. Both
					// are skipped during model-change behaviors.
					int area_hp = baseAI.info_now.list_areainfo[area].hp;
					if( area_hp==1 )
						list_hurtObj[0].SetActiveRecursively(true);
					else if( area_hp==2 )
						list_hurtObj[1].SetActiveRecursively(true);
				}
				
				ManagerStage.self.CameraShock();
				HurtEffectAI.self.Open();
				
				//HP減少時才heap有效果
				HeapSound(0, 100);
				
				if(baseAI.info_now.list_areainfo[area].hp>0 && ElfAI.self)
					ElfAI.self.onContinueEnd();
			}
			else
			{
				// Healing from 1 to 2 shows sprite 20 (19+2-1). Object 0 hides at 2 HP and object
				// 1 at 3 HP.
				list_sprite[19+baseAI.info_now.list_areainfo[area].hp-1].SetVisible(true);	//Role19.png
				
				int area_hp = baseAI.info_now.list_areainfo[area].hp;
				if( area_hp==2 )
					list_hurtObj[0].SetActiveRecursively(false);
				else if( area_hp==3 )
					list_hurtObj[1].SetActiveRecursively(false);
			}
		}
	}
	
	public virtual void onProcessMp(int add_mp, float rate_mp)
	{
		// A flat amount plus a fraction of the maximum, truncated: add_mp 5 with rate 0.1 and
		// org_mp 100 gives 15. The result is clamped to 0..org_mp, the bar is resized to the
		// ratio, and the skill button is re-evaluated.
		int _add_mp = (int)( add_mp + (rate_mp*org_mp) );
				
		playerroleinfo.mp += _add_mp;
		playerroleinfo.mp = Mathf.Clamp(playerroleinfo.mp, 0, org_mp);
		
		Utility.ResetGM2SpriteWidth(list_sprite[24], list_sprite[24].GetOrgRect(), playerroleinfo.mp/(float)org_mp);	//Role24.png
		
		RunButton_Open();
	}
	
	public virtual void Set_InvincibleTime(float time)
	{
		mytime_invincible.Set_Block(time);
		mytime_invincible.Start();
	}
	
	public virtual void Check_Invincible()
	{
		// Cached for OnTriggerStay. Each time the material timer ends, change_idx cycles 0, 1, 0
		// and swaps between the real and empty materials to blink; when the window ends, material
		// 0 comes back.
		invincible_timestate = mytime_invincible.CheckEnd(false);
		
		if( invincible_timestate==MyTimeState.Run )
		{
			if( mytime_changemat.CheckEnd(true)==MyTimeState.End )
			{
				if( ++change_idx>=changeMat1.Length )
					change_idx = 0;
					
				ChangeMat(change_idx);
			}
		}
		else if( invincible_timestate==MyTimeState.End )
		{
			ChangeMat(0);
		}
	}
	
	/// <summary>
	/// idx must be 0 or 1, the length of both material arrays.
	/// </summary>
	public virtual void ChangeMat(int idx)
	{
		foreach(Renderer ren in role_render)
			ren.material = changeMat1[idx];
		
		foreach(Renderer ren in hurt_render)
			ren.material = changeMat2[idx];
	}
	
	
	
	#endregion










	
    #region --- Level up - Weapon ---

	
	public virtual int Add_WpnLv(int wpn_id)
	{
		// A weapon already seen goes up one level, capped at 7. The first pickup starts from the
		// saved level, also capped at 7, without raising it. A saved level of 3 returns 3, then 4,
		// 5 and so on up to 7.
		for(int i=0; i<list_wpnlv.Count; ++i)
			if( list_wpnlv[i].id==wpn_id )
			{
				++list_wpnlv[i].lv;
				list_wpnlv[i].lv = Mathf.Min( list_wpnlv[i].lv, 7 );
				return list_wpnlv[i].lv;
			}

		CL_WEAPONLV wpn = new CL_WEAPONLV();
		wpn.id = wpn_id;
		wpn.lv = Mathf.Min( SAVEDATA.data.getWpnLv( wpn_id ), 7 );
				
		list_wpnlv.Add(wpn);
		
		return wpn.lv;
	}
	
	public virtual int Get_WpnLv(int wpn_id)
	{
		for(int i=0; i<list_wpnlv.Count; ++i)
			if( list_wpnlv[i].id==wpn_id )
				return list_wpnlv[i].lv;

		// -1 means the weapon is not in list_wpnlv yet.
		return -1;
	}
	#endregion

	
    #region --- Item ---
	private void EatScroll(string effectName)
	{
		int scroll_slot = ManagerCall.self.Eat_Scroll();
		
		// The returned slot maps to sprites 16 upward while it is below need_count; onSummonEnd
		// hides sprites 16 to 18 again.
		if( scroll_slot<ManagerCall.self.need_count )
			list_sprite[16+scroll_slot].SetVisible(true);
		
		HeapSound(1, 100);
		
		if( effectName!=null && effectName.Length>0 )
			baseAI.CreateEffect(0, effectName, false);
	}
	private void UseItemWeapon(int item_id)
    {
    	//item id is big to 1010, mean equip new weapon等
		int id_weapon = 0;
		// Each item id maps to one weapon per category, chosen by wpn_category, and the weapon is
		// always equipped at level 7.
		switch(item_id)
		{
			case 1010:	if( wpn_category==EM_WEAPONCATEGORY.staff ) id_weapon = 3010001;	else id_weapon = 3020005;	break;
			case 1011:	if( wpn_category==EM_WEAPONCATEGORY.staff ) id_weapon = 3010003;	else id_weapon = 3020003;	break;
			case 1012:	if( wpn_category==EM_WEAPONCATEGORY.staff ) id_weapon = 3010002;	else id_weapon = 3020004;	break;
			case 1013:	if( wpn_category==EM_WEAPONCATEGORY.staff ) id_weapon = 3010006;	else id_weapon = 3020001;	break;
			case 1014:	if( wpn_category==EM_WEAPONCATEGORY.staff ) id_weapon = 3010005;	else id_weapon = 3020006;	break;
			case 1015:	if( wpn_category==EM_WEAPONCATEGORY.staff ) id_weapon = 3010004;	else id_weapon = 3020002;	break;
			default:	Debug.LogWarning("* GetWeaponFromItem warning - no support this id : " + item_id);	break;
		}
		
		//改成採用最高等級的武器（只是吃道具）
		SetWeapon(id_weapon, 7, null);
	}

	private void SetWeapon(int weapon, int lv, string effectName)
	{
		string caption = CAPTIONDETAIL.GetData(weapon, ManagerLobby.list_weaponcaption).name;

		EquipWeapon( weapon, lv, true );
		
		// The display shows lv+1 stars, or Max at level 7: lv 2 shows 3. Check_WeaponUse disables
		// this text slot when the weapon expires.
		string star = "Max"; //武器的星數
		if(lv < 7){
			star = (lv + 1).ToString();
		}
		
		ManagerText.self.SetText(28, caption + " " + MyTips.GetTip(20) + " " + star);
		HeapSound(1, 100);
		
		if( effectName!=null && effectName.Length>0 )
			baseAI.CreateEffect(0, effectName, false);
	}
	
	/// <!-- 功能道具 : itemType.png： -->
	///   - 1: gold   : 吃了加金幣
	///   - 2: scroll : 召喚卷軸
	///   - 3: bullet : 生成子彈
	///   - 4: new    : 給予武器
	///   - 5: change : 替換武器
	public virtual void ColliderItem(PopItemAI itemai)
	{
		// Dispatches on item_type 1 to 5; other types do nothing. Types 4 and 5 take the same
		// path: the level is raised through Add_WpnLv and the weapon is equipped with UI.
		int type = itemai.item_type;
		
		if( type==1 )
		{
			int add = itemai.item_info.item_value;
			// Gold doubles on a lucky draw, so 50 becomes 100, and an extra effect plays.
			if(IsLucky()){
				add *= 2;
				baseAI.CreateEffect(0, "097", false, itemai.transform);
			}
			baseAI.CreateEffect(0, itemai.item_info.effect_name, false, itemai.transform);
			ManagerStage.self.Set_Gold( add );
		}
		else if( type==2 )
		{
			EatScroll(itemai.item_info.effect_name);
		}
		else if( type==3 )
		{
			// Spawns the item's bullet at the player, facing forward; it is not added to
			// list_bullet.
			ManagerBullet.Create( itemai.item_info.item_value, transform.position, transform.forward, baseAI.Get_BulletNeed(), transform, null);
			
			HeapSound(1, 100);
			baseAI.CreateEffect(0, itemai.item_info.effect_name, false);
		}
		else if( type==4 || type==5 )
		{
			int lv = Add_WpnLv(itemai.item_info.item_value);

			SetWeapon(itemai.item_info.item_value, lv, itemai.item_info.effect_name);
		}
	}
	
	public virtual void onSummonEnd()
	{
		for(int i=0; i<3; ++i)
			list_sprite[16+i].SetVisible(false);
	}


	public virtual void UseItem(int remain_count)
	{
		//效果需要設置位置etc
		GameObject go = null;
        // shopiteminfo comes from Init's lookup of equip slot 2 and is read here without a null
        // check.
        switch (shopiteminfo.id) {
        case 1000:	
			// item 冰凍
			go = CreateShopItem.Create(shopiteminfo, transform.position); 
			break;
        case 1001:
			// item 去除（結界）
            go = CreateShopItem.Create(shopiteminfo, Vector3.zero);
            // 重新设置位置
            go.transform.parent = baseAI.Get_EffectPos(0, shopiteminfo.create_pos).gameObject.transform;
            go.transform.localPosition = Vector3.zero;
            break;
        case 1002:
			// item 火力
            bullet_plus = 2;
            if (baseAI.weaponinfo.usetime > 0) {
                baseAI.mytime_weaponuse.Set_Block( baseAI.mytime_weaponuse.block * bullet_plus );
                baseAI.mytime_weaponuse.Start();
            }else if(baseAI.org_bullets > 0){
				baseAI.org_bullets = (int)(baseAI.org_bullets * bullet_plus);
				baseAI.weaponinfo.bullets = baseAI.org_bullets;
			}
            break;
        case 1003:
			// item 爆炸
            go = CreateShopItem.Create(shopiteminfo, transform.position);
            break;
        case 1004:
			// 爆炸攻击
            list_bullet.Add( ManagerBullet.Create(2000116	,transform.position,
			                                      baseAI.Get_BulletNeed(),transform,null,null ) );
            break;
        case 1005:
			// 冰冻攻击
            list_bullet.Add( ManagerBullet.Create(2000115	,transform.position,
			                                      baseAI.Get_BulletNeed(),transform,null,null ) );
            break;
        case 1006:
			// 神圣结界曲面 梵蒂冈结界
            list_bullet.Add( ManagerBullet.Create(2000114	,transform.position,
			                                      baseAI.Get_BulletNeed(),transform,null,null ) );
            break;
        case 1007:
			// item hp
            onProcessHp(0, 1, 0, string.Empty, null);
            break;
        case 1008:
			// item mp
            onProcessMp(org_mp, 0f);
            break;
        case 1009:
			// item scroll
            EatScroll(null);
            break;
        case 1010:
        case 1011:
        case 1012:
        case 1013:
        case 1014:
        case 1015:
			// item weapon
            UseItemWeapon(shopiteminfo.id);
            break;
        default:
            break;
        }
        

		
		// A shared effect plays for every item. A nonzero remaining count then starts the
		// cooldown, while zero leaves the button greyed.
		baseAI.CreateEffect(0, "046", false);
		
		//冷卻蒙板
		if( remain_count!=0 )
			StartItemCD();
		else
			list_sprite[8].SetColor(Color.gray);
	}
	
	public virtual void StartItemCD()
	{
		mytime_itemcd.Start();
		// The state is set to Run before the visibility call, so the grey overlay, sprite 39,
		// shows.
		timestate_itemcd = MyTimeState.Run;
		
		SetItemButtonVisible(true);
	}
	
	public virtual void SetItemButtonVisible(bool visible)
	{
		if( !visible )
		{
			list_sprite[39].SetVisible(false);
			list_sprite[8].SetVisible(false);
		}
		else
		{
			list_sprite[8].SetVisible(true);
			
			if( timestate_itemcd==MyTimeState.Run )
			{
				list_sprite[8].SetColor(Color.gray);
				list_sprite[39].SetVisible(true);
			}
		}
	}

	public virtual void CheckItemCD()
	{
		// Called every frame from Update; CheckCD drives overlay sprite 39, and when it returns
		// End the item button reopens.
		timestate_itemcd = ManagerStage.self.CheckCD(list_sprite[39], mytime_itemcd, mytime_delay_itemcd, 1, false); //gui : Role39
		
		if( timestate_itemcd==MyTimeState.End )
		{
			ManagerStage.self.ItemButton_Open();
		}
	}

	
	#endregion
	
	#region --- RUN : 無敵，吃到卷軸 ---

	private void SetGuiVisibleSkillButton(bool visible)
	{
		// Hiding removes both the skill button and its overlay; showing restores the overlay only
		// while the cooldown runs.
		if( !visible )
		{
			list_sprite[9].SetVisible(false);
			list_sprite[40].SetVisible(false);
		}
		else
		{
			list_sprite[9].SetVisible(true);
			
			if( timeStateSkill==MyTimeState.Run )
			{
				list_sprite[9].SetColor(Color.gray);
				list_sprite[40].SetVisible(true);
			}
		}
	}
	
	private void CheckSkillCD()
	{
		timeStateSkill = ManagerStage.self.CheckCD(list_sprite[40], mytimeSkill, mytimeSkillDelay, 1, false);
		
		// When the skill cooldown ends, the run state ends too, and the button reopens if MP
		// allows.
		if( timeStateSkill==MyTimeState.End )
		{
			//關閉動畫
			bRunButton = false;
			RunButton_Open();
		}
	}

	
	public virtual void Check_Run()
	{
		if( bRunButton )
			Run_End(true);
	}
	
	/// Use Skill
	public virtual void UseSkill()
	{
		//先切換到動畫模式再施放
		if( skillRole.animation>0 )
		{
			// A skill with an animation only sets bSkillAnimation and spawns nothing here.
			bSkillAnimation = true;
			return;
		}
			
		// Falls back to the player's position when the skill's location has no fire point.
		GameObject go = baseAI.ht_FirePoint[skillRole.location] as GameObject;
		
		Vector3 pos;
		if( go==null )
			pos = transform.position;
		else
			pos = go.transform.position;
			
		ManagerBullet.Create(skillRole.id_bullet, pos, baseAI.Get_BulletNeed(), transform, null, null);
	}

	public virtual void Run()
	{
		if( !enabled )
			return;
		
		// Starts the cooldown, closes the button, spends skill_mp and sets the run flag from
		// skill_run. MP is not checked here; RunButton_Open only offers the button when mp is at
		// least skill_mp.
		mytimeSkill.Start();
		timeStateSkill = MyTimeState.Run;
		SetGuiVisibleSkillButton(true);
		RunButton_Close();
		
		bRunButton = playerroleinfo.skill_run;
		playerroleinfo.mp -= playerroleinfo.skill_mp;
		HeapSound(2, 100);

		baseAI.CreateEffect(0, "096", false);
		Utility.ResetGM2SpriteWidth(list_sprite[24], list_sprite[24].GetOrgRect(), playerroleinfo.mp/(float)org_mp);	//Role24.png
		
		UseSkill();
	}
	
	public virtual void Run_End(bool close)
	{
		// Clears the run flag, ends the run effect, optionally closes the button, and stops and
		// resets the button's scale animation.
		bRunButton = false;
		
		if( effect_run )
		{
			effect_run.TimeToDie();
			effect_run = null;
		}
		
		if( close )
			RunButton_Close();

		run_gui_Scale.Set_Enabled(false);
		list_sprite[9].SetSize(1, 1);	//Role9.png
	}
	
	public virtual void RunButton_Open()
	{
		// Checks in order: not limited, not already running or inside a behavior, enough MP (for
		// example, mp 40 against skill_mp 50 closes the button), and the skill not cooling down.
		// The stage button is opened only once per open state.
		if( bLimitRun )
			return;
		
		//on bRunButton or skill animation
		if( bRunButton || baseAI.Get_RoleBehaviorType()!=EM_SKILL_BEHAVIOR.none )
			return;
		
		//not enough mp ,close fire action.

		if( playerroleinfo.mp<playerroleinfo.skill_mp )
		{
			RunButton_Close();
			return;
		}
		
		if(timeStateSkill==MyTimeState.Run)
			return;
				
		if( !bRunButtonOpen )
		{
			ManagerStage.self.RunButton_Open();
			bRunButtonOpen = true;
		}
	}
	
	public virtual void RunButton_Close()
	{
		// Always forwards to the stage and clears bRunButtonOpen, so the next open goes through.
		bRunButtonOpen = false;
		
		ManagerStage.self.RunButton_Close();
	}

    #endregion

	
    #region --- Die ---
	
	/// 判斷角色死沒死
	public virtual bool Check_Die()
	{
		bool die = false;
		
		// Death means area 0 at zero HP. With isBuyHp false, the death sequence runs once, because
		// enabled is cleared and Update stops calling this. With isBuyHp true, the game pauses for
		// an HP purchase offer or goes straight to the cancel path.
		if( baseAI.info_now.list_areainfo[0].hp<=0 )
		{
			if(!isBuyHp){
				ChangeMat(0);
				
				baseAI.ForceEndRB();
				
				baseAI.myanimation.Play(0, "die");
				baseAI.myanimation.Play(1, "die");
				
				die = true;
				
				enabled = false;
				baseAI.enabled = false;
				//disable ui
				ShowUI( false );
				
				
				ReleaseJoystick();
				DisableJoystick();
				
				ManagerStage.self.GameOver();
				
				// Sends one analytics round event per recorded hit; the action is offset from
				// gameover_auto by the saved autofire value.
				for(int i=0; i<list_hurtround.Count; ++i)
					ManagerGoogleAnalytics.Send_Analytics_Round( (EM_ANALYTICSACTION)( (int)EM_ANALYTICSACTION.gameover_auto + SAVEDATA.data.autofire ), ManagerEnemyWave.self.final_mapid, list_hurtround[i] );

				if(ElfAI.self)
					ElfAI.self.onContinueEnd();
				
				if( effect_run )
				{
					effect_run.TimeToDie();
					effect_run = null;
				}
				
				obj_weapon.SetActiveRecursively(false);
			} else {
				if(ChinaMobileTool.self.CanPurchase()){
					// Stopping time and this component halts Update while the billing prompt is
					// shown.
					Time.timeScale = 0f;
					this.enabled = false;
					ChinaMobileTool.self.Show(ChinaMobileTool.tableCommodity["hp"].ToString(), "hp", OnCMBillingHp, OnCMBillingHpCancel);
				}else{
					OnCMBillingHpCancel();
				}
			}
		}
		
		return die;
	}
	/// on hp billing, add hp but this should be call on pause menu.
	public virtual void OnCMBillingHp(string flag){
		Debug.Log("OnCMBillingHp success : " + flag);
		this.enabled = true;
		// Heals one point and grants twice the usual invincibility before unpausing.
		onProcessHp(0, 1, 0, string.Empty, null);
		Set_InvincibleTime(upInvincibleTime * 2);
		Time.timeScale = 1f;
	}
	/// on gold billing, add hp but this should be call on pause menu.
	public virtual void OnCMBillingGold(string flag){
		Debug.Log("OnCMBillingGold success : " + flag);
		SAVEDATA.data.Show_me_Iapgold( 5000 );
		GameSaveLoad.SaveGold();
		OnCMBillingHpCancel();
	}
	/// on hero billing, add hp but this should be call on pause menu.
	public virtual void OnCMBillingHero(string flag){
		Debug.Log("OnCMBillingHero success : " + flag);
		// Unlocks the hero picked in OnCMBillingHpCancel and saves the roles and upgrades.
		SAVEDATA.data.UnLockRole( idForPurchaseHero, -1 );
		GameSaveLoad.SaveOwnRole();
		GameSaveLoad.SaveUp();
		ManagerGoogleAnalytics.Send_Analytics_Unlock(EM_ANALYTICSACTION.character, idForPurchaseHero);
		OnCMBillingHpCancel();
	}
	/// on hp billing cancel or failed, it should be call on pause menu.
	public virtual void OnCMBillingHpCancel(){
		// Offers at most one follow-up purchase: canAskPurchase is cleared first, so the next
		// success or cancel reaches the else branch. That branch unpauses, clears isBuyHp and
		// calls Check_Die again, so the death sequence then runs.
		if(ChinaMobileTool.self.CanPurchase() && canAskPurchase){
			canAskPurchase = false;
			List<int> list = new List<int>();
			int index = 0;
			for(index = 0; index < HeroList.Length; index++) {
				if(SAVEDATA.data.HasRole(HeroList[index]) == 0){
					list.Add(HeroList[index]);
				}
			}
			bool billingGold = false;
			// Gold is offered when every listed hero is owned. Otherwise values 51 to 99 (49 of
			// 100) pick gold, and the rest pick a random unowned hero.
			if(list.Count == 0){
				billingGold = true;
			}else{
				if(UnityEngine.Random.Range(0, 100) > 50){
					billingGold = true;
				}
			}
			if(billingGold){
				ChinaMobileTool.self.Show("gold5000", ChinaMobileTool.tableCommodity["gold5000"].ToString(), "gold5000", OnCMBillingGold, OnCMBillingHpCancel);
			}else{
				idForPurchaseHero = list[UnityEngine.Random.Range(0, list.Count)];
				ChinaMobileTool.self.Show("hero" + idForPurchaseHero, ChinaMobileTool.tableCommodity["hero01"].ToString(), "" + idForPurchaseHero, OnCMBillingHero, OnCMBillingHpCancel);
			}
		}else{
			Time.timeScale = 1f;
			isBuyHp = false;
			Check_Die();
		}
	}
	
	public virtual void DisableJoystick()
	{
		moveJoystick.Disable();
		DirJoystick.Disable();
	}
	
	#endregion

	
	#region --- MP恢復 ---
	
	
	
	/// 檢查武器是否發生改變
	public virtual void Check_WeaponUse()
	{
		// A weapon with usetime above zero expires when its timer ends; any other weapon expires
		// at zero bullets. The default weapon is then re-equipped at level 0 without UI.
		bool bPlayerWpnOver = false;
		if( baseAI.weaponinfo.usetime>0 )
		{
			MyTimeState state = baseAI.mytime_weaponuse.CheckEnd(false);
			
            if( state==MyTimeState.End )
				bPlayerWpnOver = true;
		} else
		if(baseAI.weaponinfo.bullets==0)
			bPlayerWpnOver = true;
		
		if( bPlayerWpnOver )
		{
			EquipWeapon(playerroleinfo.id_weapon, 0, false);
			//武器計時器秒數
			ManagerText.self.SetEnable(28, false);
		}
		
		// The bar refresh is throttled by mytime_wpncheck. The ratio is the timer's progress or
		// bullets over org_bullets; 6 of 20 gives 0.3.
		if( baseAI.mytime_wpncheck.CheckEnd(true) == MyTimeState.End )
		{
			//通知UI更新 usetime：是不是有有時限，沒有時限，那只能有固定的數字
			float current = 0;
			if( baseAI.weaponinfo.usetime>0 )
				current = baseAI.mytime_weaponuse.Get_TimeScale( Time.time );
			else
				current = baseAI.weaponinfo.bullets/(float)baseAI.org_bullets;
			Utility.ResetGM2SpriteWidth(list_sprite[25], list_sprite[25].GetOrgRect(), current );	//Role25.png
		}
	}
	
	public virtual void Recover_Mp()
	{
		// Each time the recovery timer ends, mp_recover is added and clamped. The bar and skill
		// button update only when MP actually changed, so a full bar causes no UI work.
		if( mytime_mprecover.CheckEnd(true)==MyTimeState.End )
		{
			int pre_add_mp = playerroleinfo.mp;

			playerroleinfo.mp += playerroleinfo.mp_recover;
			playerroleinfo.mp = Mathf.Clamp(playerroleinfo.mp, 0, org_mp);
			
			if( pre_add_mp!=playerroleinfo.mp )
			{
				Utility.ResetGM2SpriteWidth(list_sprite[24], list_sprite[24].GetOrgRect(), playerroleinfo.mp/(float)org_mp);	//Role24.png
				
				RunButton_Open();
			}
		}
	}
	#endregion

	
    #region --- Animation events ---
	public virtual void onAnimationEnd(int index, string clip_name)
	{
		switch(clip_name)
		{
		case "die":
			return;
		case "atk01":
		case "atk02":
		case "atk03":
			break;
		}
	}

	/// service call to player.		act on start and end
	public virtual void onRoleBehavior(int behavior)
	{
		// Only behaviors ranked at or above modelchange act here: they end the run skill, cut
		// invincibility short, and hide or freeze the item, skill and aim controls until
		// onRoleBehaviorEnd.
		if( behavior<(int)EM_SKILL_BEHAVIOR.modelchange )
			return;
		
		Run_End(true);
		
		mytime_invincible.GoEnd();
		
		ManagerStage.self.ItemButton_Close();
		
		SetGuiVisibleSkillButton(false);
		SetItemButtonVisible(false);
		
		list_sprite[42].SetVisible(false);	//Role42.png
		
		DirJoystick.Freeze();
	}
	/// service call to player.		act on start and end
	public virtual void onRoleBehaviorEnd(int behavior)
	{
		// Restores the controls and hides the hurt objects to match HP: object 0 only at 2 HP,
		// both at 3 to 5 HP, and nothing at 1 HP.
		if( behavior<(int)EM_SKILL_BEHAVIOR.modelchange )
			return;

		SetGuiVisibleSkillButton(true);
		SetItemButtonVisible(true);
	
		DirJoystick.UnFreeze();
		
		list_sprite[42].SetVisible(true);	//Role42.png
		
		RunButton_Open();
		ManagerStage.self.ItemButton_Open();
		
		int hp = baseAI.info_now.list_areainfo[0].hp;
		if( hp==2 )
			list_hurtObj[0].SetActiveRecursively(false);
		else if( hp>=3 && hp<=5 )
		{
			list_hurtObj[0].SetActiveRecursively(false);
			list_hurtObj[1].SetActiveRecursively(false);
		}
	}
	#endregion

	
    #region --- Unity Callback ---
	public virtual void OnTriggerStay(Collider other)
	{
		// Any collider whose tag contains "role" deals one point when its root's EnemyAI can hurt
		// and the state cached by Check_Invincible is not Run.
		if( other.tag.Contains("role") ) //touch enemy
		{
			if( invincible_timestate!=MyTimeState.Run )
			{
				EnemyAI enemy = (EnemyAI)other.transform.root.GetComponentInChildren(typeof(EnemyAI));
				if( enemy && enemy.bCanHurt )
					onProcessHp(0, -1, 0, string.Empty, other.transform);
			}
		}
	}
	
	public virtual void Update()
	{
		// Order matters: death is checked first, so a dead player does no other work. Timers and
		// regeneration run before input, and ChangeAnimation runs last, so it sees this frame's
		// button flags.
		if( Check_Die() )
			return;
			
		CheckItemCD();
		CheckSkillCD();
			
		Check_Invincible();

		Check_WeaponUse();
		Recover_Mp();

		switch(HanderJoystickDemo.controltype)
		{
		case EM_CONTROLTYPE.joystick:
			Check_RightButton_Joystick();
			Check_LeftButton_Joystick();
			ChangeDirection_Joystick();
			break;
		case EM_CONTROLTYPE.device:
			Check_RightButton();
			Check_LeftButton();
			ChangeDirection();
			break;
		}
		ChangeAnimation();
	}
	
	public virtual void LateUpdate()
	{
		// Pins the player to y = 0, then offsets by a tiny amount that alternates up and down each
		// frame, so consecutive frames never set the same position. MapInfo finally clamps the
		// position into the map.
		Vector3 pos = transform.position;
		pos.y = 0;
		transform.position = pos;
		
		if (nudge_up) {
			pos = transform.position;
			pos.y = transform.position.y + 1e-07f;
			transform.position = pos;
			nudge_up = false;
		} else {
			pos = transform.position;
			pos.y = transform.position.y - 1e-07f;
			transform.position = pos;
			nudge_up = true;
		}
		
		if (MapInfo.self) {
			transform.position = MapInfo.self.CorrectPosInMap(transform.position, 0f);
		}
	}
	#endregion

	#region --- Calc Star ---
	public static bool GetStar(int score)
	{
		if (self)
		{
			int mapid = ManagerEnemyWave.self.final_mapid;
			// Awards a star only once per role and map: when none is stored yet and the role info
			// accepts the score for mapid/1000 (2005 gives 2) and the stage level, the star is
			// saved and true is returned.
			if (!SAVEDATA.IsStarGet(SAVEDATA.data.select_role, mapid) && self.playerroleinfo.CanGetStar(mapid / 1000, ManagerStage.self.level, score))
			{
				SAVEDATA.SetStar(SAVEDATA.data.select_role, new int[]{mapid}, true);
				return true;
			}
		}
		return false;
	}
	#endregion
	
    public bool bAuto;
	
	private float DirJoyReleaseStartTime;
    
    /// 玩家操作的角色父物件
	public GameObject obj_weapon;
	
    #region ---- Value : 方向搖桿 ___
	/// 移動操作桿
	public Joystick moveJoystick;
	/// 射擊操作桿
	public Joystick DirJoystick;
	
	/// 開火按鈕
	private bool bMoveButton;	//moving
	/// <summary>
	/// Set while the aim input is held; cleared by ReleaseJoystick and the Check_RightButton
	/// variants.
	/// </summary>
	private bool bAtkButton; //fire
	
	private bool bRunButton;
	private bool bRunButtonOpen;
	
	/// <summary>
	/// True from the start of an attack until ChangeAnimation returns to locomotion.
	/// </summary>
	private bool IsAtk;
	private bool IsMove;



	private List<GameObject> list_hurtObj = new List<GameObject>();
	#endregion
	
	
	/// <!-- 角色 index -->
	public PLAYERROLEINFO playerroleinfo = new PLAYERROLEINFO();
	
	public Transform transform_equip;
    #region ---- Value : 基本設置 ___
	/// 角色（玩家）中心點
	public CharacterController character;
	/// 角色武器類型
	public EM_WEAPONCATEGORY wpn_category;
	#endregion

	
    #region ---- Value : Weapon 武器 : 要發射的武器id，扣除角度矯正 ___
	/// first fire.
	private bool bFirstFire;
	#endregion
	
	#region ---- Value : Invincible ___
	private MYTIME mytime_invincible = new MYTIME();
	#endregion
	
	#region ---- Value : RUN ___
	/// 無敵技能效果
	private MYTIME mytimeSkill = new MYTIME();
	private MYTIME mytimeSkillDelay = new MYTIME();
	/// <summary>
	/// NoStart until the first Run; CheckSkillCD refreshes it every frame.
	/// </summary>
	private MyTimeState timeStateSkill = MyTimeState.NoStart;
	
	#endregion
	
	#region ---- Value : MP恢復 ___
	private MYTIME mytime_mprecover = new MYTIME();
	#endregion
	
	#region ---- Value : ITEM ___
	private MYTIME mytime_itemcd = new MYTIME();
	private MYTIME mytime_delay_itemcd = new MYTIME();
	/// <summary>
	/// Run makes SetItemButtonVisible restore the grey overlay.
	/// </summary>
	private MyTimeState timestate_itemcd = MyTimeState.NoStart;
	
	private SHOPITEMINFO shopiteminfo;
	#endregion
	
	#region ---- Value : Effect ___
	private Transform transform_fire;
	private Transform transform_guneffect;
	/// <summary>
	/// Bullets from Fire and the attack items; destroyed entries are removed lazily in
	/// ReleaseJoystick.
	/// </summary>
	private List<BulletAI> list_bullet = new List<BulletAI>();

	private EffectAI effect_run;
	private EffectAI effect_fire;

	#endregion
	
	
    #region ---- Value : 運行情況 ___
	
	/// <summary>
	/// Upgraded maximum MP captured in Init; every MP clamp and bar ratio uses it.
	/// </summary>
	private int org_mp;
	#endregion
	
    #region ---- Value : Invincible 無敵期間做的閃爍 ___
	///	角色與武器材質
	private Renderer[] role_render;
	private Renderer[] hurt_render = new Renderer[2];
	/// <summary>
	/// Index 0 holds the real material and index 1 the empty one, for the role and hurt renderers
	/// respectively.
	/// </summary>
	private Material[] changeMat1 = new Material[2];
	private Material[] changeMat2 = new Material[2];
	
	public MyTimeState invincible_timestate;
	
	private MYTIME mytime_changemat = new MYTIME();
	private int change_idx = 0;
	#endregion
	
	#region  ---- Value : Sound ___
	public AudioClip[] aAudioclip = new AudioClip[3];
	/// <summary>
	/// Running totals per sound type, reset when a threshold is reached in HeapSound.
	/// </summary>
	public int[] aSoundheap = new int[3];
	
    private AudioClip audioclip_move;
	private MyAudio myaudio_move;
	#endregion



	private List<GM2GUITouchAI> list_sprite;


	private GUIScaleSimple run_gui_Scale = new GUIScaleSimple();
	
	public List<CL_WEAPONLV> list_wpnlv = new List<CL_WEAPONLV>();
	/// <summary>
	/// When set, RunButton_Open returns at once.
	/// </summary>
	public bool bLimitRun;
	public List<int> list_hurtround = new List<int>();
	/// <summary>
	/// Set to 2 by item 1002 and never reset in this class, so every later weapon keeps the doubled
	/// multiplier.
	/// </summary>
	private float bullet_plus = 1f;
	public PLAYERUP playerUp;
	private float upAutoRange;
    private float upGoldRange;
	private int upLucky;
	private float upBullets;
	private float upInvincibleTime;
	private MyRandomList luckyList = new MyRandomList();

	public WEAPONSKILLINFO skillRole;
	private bool bSkillAnimation;

	private int idForPurchaseHero;
	/// <summary>
	/// Cleared on the first follow-up offer, which limits follow-up offers to one.
	/// </summary>
	private bool canAskPurchase = true;
	/// <summary>
	/// Starts true, so the first death at zero HP offers an HP purchase instead of ending the game.
	/// </summary>
	public bool isBuyHp = true;
	/// <summary>
	/// Flips every LateUpdate to alternate the direction of the tiny vertical offset.
	/// </summary>
	public bool nudge_up=false;
}
