/*
 * Runs one bullet: it scales the bullet, sets its skills, sound and lifetime, and picks a movement
 * component. It also turns trigger hits into skill effects and decides when the bullet dies. Init
 * has to run before Start, because Start's Set_MoveType reads info. Trigger hits arrive through
 * TriggerEnter and are queued in list_collider. The next Update applies the queued hits through
 * SkillRoleInTarget, ticks the child emitters and then checks each disappear condition. Dying goes
 * through GoDie, which plays a die clip, fades out or deletes at once, and ends in DeleteObj.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class COLLIDEROLE{
	public Collider collider;
	public int area;
}

public class BulletAI : MonoBehaviour{
	public BULLETINFO info;
	public MYTIME mytime_exist = new MYTIME();
	public Transform shooter;
	public MyEmitter fatherEmitter;
	public List<MyEmitter> createEmitter = new List<MyEmitter>();
	public BULLETSKILLINFO[] skillinfo;
	public MyAnimation myanimation;
	public GameObject curve_end;
	public cBulletNeed bulletneed;
	List<COLLIDEROLE> list_collider = new List<COLLIDEROLE>();
	BulletMove_Base bulletmove;
	/// <summary>
	/// Set when Skill_AffectRole reports an effect on a target. Update then ends the bullet if
	/// target-hit disappearance is on.
	/// </summary>
	bool bHit; //公用是否打到物件
	/// <summary>
	/// Set when a "map" tag is touched. It drives the ground disappear check in Update.
	/// </summary>
	bool bfalldown;
	public ROLEINFO shooter_info = new ROLEINFO();

	public TransparentToDelete[] fadeout;
	public bool bDie;

	public void Init(BULLETINFO bulletinfo,cBulletNeed bulletneed,Transform shooter,MyEmitter emitter) {
		info = bulletinfo;
		fatherEmitter = emitter;
		this.shooter = shooter;
		this.bulletneed = bulletneed;
		createEmitter.Clear();
		// Scale is multiplied by size and then by lvup_size raised to the level. For example, size
		// 1.5, lvup_size 1.1 and lv 2 give 1.5 × 1.21 = 1.815 times the prefab scale.
		transform.localScale = transform.localScale * info.size;
		if(info.lvup_size > 0) transform.localScale = transform.localScale * Mathf.Pow(info.lvup_size,bulletneed.lv);
		mytime_exist.Set_Block(info.existtime);
		Set_SkillInfo();
		if(info.IsEmitterCreateTime((int)EMITTERCREATETIME.create)) CreateEmitter();
		if(info.sound_name.Length > 1) {
			if(info.sound_loop) {
				MyAudio myaudio = SoundManager.CreateLoopAudio(SoundPlay.Self.Get_Sound(info.sound_name),SoundManager.vol_sound,"BulletSound#"+info.id);
				if(myaudio) myaudio.transform.parent = transform;
			} else {
				SoundManager.CreateOnceAudio(SoundPlay.Self.Get_Sound(info.sound_name),SoundManager.vol_sound,"BulletSound#"+info.id);
			}
		}
		// Registers the bullet with the shooter's BaseAI so ReleaseJoystick can end it later.
		if(info.IsDisappearTime((int)EM_BULLETDISAPPEAR.playercontrol) && shooter) {
			BaseAI baseAI = (BaseAI)shooter.GetComponent(typeof(BaseAI));
			if(baseAI) baseAI.list_bullet.Add(this);
		}
		// Fade-out components start disabled. GoDie turns them on only when the bullet is dying.
		fadeout = gameObject.GetComponentsInChildren<TransparentToDelete>();
		for(int i=0;i<fadeout.Length;i++) {
			fadeout[i].enabled = false;
		}
	}
	public void Set_SkillInfo() {
		int skill_num = info.skill_id.Length;
		skillinfo = new BULLETSKILLINFO[skill_num];
		for(int i=0;i<skill_num;i++) {
			// The first zero id ends the list, so later entries stay null. SkillRoleInTarget skips
			// those null entries.
			if(info.skill_id[i] == 0) return;
			skillinfo[i] = BULLETSKILLINFO.GetData(info.skill_id[i]);
		}
	}
	public void Set_CurveEnd(Vector3 pos) {
		curve_end = new GameObject("bullet#curve_end");
		curve_end.transform.position = pos;
		curve_end.transform.parent = transform;
	}
	/// <summary>
	/// Adds the movement component that matches move_type. An unmatched type leaves bulletmove
	/// null, and SkillRoleInTarget then only logs a warning instead of notifying the mover.
	/// </summary>
	public void Set_MoveType() {
		switch(info.move_type) {
			case (int)BULLETMOVETYPE.line:
				bulletmove = gameObject.AddComponent(typeof(BulletMove_Line)) as BulletMove_Base;
				bulletmove.speed = info.move_speed;
				break;
			case (int)BULLETMOVETYPE.curve:
				BulletMove_Curve moveCurve = (BulletMove_Curve)gameObject.AddComponent(typeof(BulletMove_Curve));
				Vector3 end_pos = new Vector3();
				if(curve_end) end_pos = curve_end.transform.position;
				else {
					// With no curve end set, the arc lands move_dis ahead. The height is then
					// flattened to 0 on the next line.
					end_pos = transform.position + transform.forward * info.move_dis;
				}
				end_pos.y = 0;
				moveCurve.Init(transform.position,end_pos,info.move_speed,info.move_height);
				bulletmove = moveCurve;
				break;
			case (int)BULLETMOVETYPE.follow:
				if(shooter) {
					BaseAI baseai = (BaseAI)shooter.GetComponent(typeof(BaseAI));
					BulletMove_Follow follow = (BulletMove_Follow)gameObject.AddComponent(typeof(BulletMove_Follow));
					// Follows the fire point whose index is in move_follow, or the shooter itself
					// when that entry is missing.
					GameObject fire_point = baseai.ht_FirePoint[info.move_follow] as GameObject;
					if(fire_point) follow.Init(fire_point.transform);
					else follow.Init(shooter.transform);
					bulletmove = follow;
				} else {
					Debug.LogWarning("*Set_MoveType shooter is null - " + gameObject);
				}
				break;
			case (int)BULLETMOVETYPE.animend:
				BulletMove_AnimationEnd animationend = (BulletMove_AnimationEnd)gameObject.AddComponent(typeof(BulletMove_AnimationEnd));
				animationend.Init(myanimation);
				bulletmove = animationend;
				bulletmove.speed = info.move_speed;
				break;
			case (int)BULLETMOVETYPE.connect:
				bulletmove = gameObject.AddComponent(typeof(BulletMove_Connect)) as BulletMove_Base;
				bulletmove.speed = info.move_speed;
				break;
			case (int)BULLETMOVETYPE.nova:
				BulletMove_Nova move_nova = (BulletMove_Nova)gameObject.AddComponent(typeof(BulletMove_Nova));
				move_nova.Init(shooter.transform);
				bulletmove = move_nova;
				bulletmove.speed = info.move_speed;
				break;
			case (int)BULLETMOVETYPE.traceEnemy:
				bulletmove = gameObject.AddComponent(typeof(BulletMove_TraceEnemy)) as BulletMove_Base;
				bulletmove.speed = info.move_speed;
				break;
			case (int)BULLETMOVETYPE.nova2:
				BulletMove_Nova2 move_nova2 = (BulletMove_Nova2)gameObject.AddComponent(typeof(BulletMove_Nova2));
				move_nova2.Init();
				bulletmove = move_nova2;
				bulletmove.speed = info.move_speed;
				break;
			case (int)BULLETMOVETYPE.tracePlayer:
				bulletmove = gameObject.AddComponent(typeof(BulletMove_TracePlayer)) as BulletMove_Base;
				bulletmove.speed = info.move_speed;
				break;
		}
	}
	public bool CheckTargetTerm(int check,int[] term) {
		for(int i=0;i<term.Length;i++) {
			if(check == term[i]) return true;
		}
		return false;
	}
	/// <summary>
	/// Each non-null skill tests the hit role against its own target rule: the shooter itself, a
	/// role type listed in target_term, or a role id listed there. A match notifies the mover (a
	/// Connect beam stops stretching) and applies the skill. Emitters are told about the collision
	/// at most once per hit, however many skills matched.
	/// </summary>
	public void SkillRoleInTarget(COLLIDEROLE colliderole) {
		bool bInTarget = false; //NoticeEmitter 用 是否有打到有加技能的人
		for(int i=0;i<skillinfo.Length;i++) {
			if(skillinfo[i] == null) continue;
			bool check_term = false;
			RoleArea roleArea = null;
			switch(skillinfo[i].target_type) { //技能目標條件
				case (int)EM_SKILL_TARGET.shooter: //增益己身
					roleArea = (RoleArea)colliderole.collider.transform.GetComponent(typeof(RoleArea));
					if(roleArea && shooter == roleArea.baseAI.transform) check_term = true;
					break;
				case (int)EM_SKILL_TARGET.group: //增益種族
					roleArea = (RoleArea)colliderole.collider.transform.GetComponent(typeof(RoleArea));
					if(roleArea) check_term = CheckTargetTerm(roleArea.baseAI.type,skillinfo[i].target_term);
					break;
				case (int)EM_SKILL_TARGET.assign://增益id
					roleArea = (RoleArea)colliderole.collider.transform.GetComponent(typeof(RoleArea));
					if(roleArea) check_term = CheckTargetTerm(roleArea.baseAI.info_now.id,skillinfo[i].target_term);
					if(check_term) Debug.Log("assign : "+colliderole.collider.transform.gameObject);
					break;
			}
			if(check_term) {
				bInTarget = true;
				if(bulletmove == null) Debug.LogWarning(this.gameObject.name+" bulletmove is null");
				else bulletmove.CollideRightTarget();
				if(roleArea.baseAI.Skill_AffectRole(colliderole.area,skillinfo[i],info.effect_die_type,info.effect_die,bulletneed,transform)) {
					bHit = true;
				}
			}
		}
		if(bInTarget) { //only once
			NoticeEmitter(colliderole.collider.transform);
			if(info.IsEmitterCreateTime((int)EMITTERCREATETIME.hit)) CreateEmitter();
		}
	}
	public void NoticeEmitter(Transform target) {
		//通知發射器這顆子彈發生碰撞
		if(fatherEmitter != null) fatherEmitter.SonBulletCollide(transform,target);
		for(int i=0;i<createEmitter.Count;i++) {
			createEmitter[i].FatherBulletCollide(target);
		}
	}
	/// <summary>
	/// The emitter_max cap is checked only once, before the loop. A call therefore adds one emitter
	/// for each id whenever the count is still under the cap, and a cap of 0 means no limit.
	/// </summary>
	public void CreateEmitter() {
		//生成子彈出現時發射的發射器
		if(info.emitter_max > 0 && createEmitter.Count >= info.emitter_max) return;
		for(int i=0;i<info.emitter_id.Length;i++) {
			MyEmitter emitter = new MyEmitter();
			emitter.Init(info.emitter_id[i],bulletneed,shooter,transform);
			createEmitter.Add(emitter);
		}
	}
	/// <summary>
	/// "start" leads into "loop". "loop" repeats until animation-end disappearance is on, and "die"
	/// finishes the deletion. Any other clip either ends the bullet or replays, except clips whose
	/// name contains "atk".
	/// </summary>
	public void onAnimationEnd(int index,string clip_name) {
		switch(clip_name) {
			case "start": myanimation.Play(index,"loop"); break;
			case "loop":
				if(info.IsDisappearTime((int)EM_BULLETDISAPPEAR.animationend)) GoDie();
				else myanimation.Play(index,"loop");
				break;
			case "die": DeleteObj(); break;
			default:
				if(info.IsDisappearTime((int)EM_BULLETDISAPPEAR.animationend)) GoDie();
				else if(!clip_name.Contains("atk")) myanimation.Play(index,clip_name);
				break;
		}
	}
	public void Start () {
		mytime_exist.Start();
		myanimation = (MyAnimation)gameObject.GetComponentInChildren(typeof(MyAnimation));
		if(myanimation) {
			myanimation.Set_EndCallAll(onAnimationEnd);
			myanimation.PlayAll();
		}
		// Movement is chosen here, after myanimation is found, because the animend mover needs it.
		Set_MoveType();
	}
	public void Update () {
		//碰撞後的技能效果
		for(int i=0;i<list_collider.Count;i++) {
			SkillRoleInTarget(list_collider[i]);
		}
		list_collider.Clear();
		for(int i=0;i<createEmitter.Count;i++) {
			createEmitter[i].Update();
		}

		MyTimeState existState = mytime_exist.CheckEnd(false);
		if(info.IsDisappearTime((int)EM_BULLETDISAPPEAR.continuetime) && existState == MyTimeState.End) GoDie();
		if(bHit && info.IsDisappearTime((int)EM_BULLETDISAPPEAR.target)) GoDie();
		if(bfalldown && info.IsDisappearTime((int)EM_BULLETDISAPPEAR.ground)) GoDie();
	}
	public void TriggerEnter(Collider other) {
		// Tags are split on '_'. For example, "role_2" is treated as a role hit on area 2, while
		// any tag starting with "map" counts as ground.
		string[] tagParts = other.gameObject.tag.Split('_');
		if(tagParts[0] == "map") {
			if(info.IsEmitterCreateTime((int)EMITTERCREATETIME.falldown)) CreateEmitter();
			bfalldown = true;
		} else if(tagParts[0] == "role") {
			// A role is queued when collide_type is 1 or when the camera check on its position
			// returns true.
			if(info.collide_type == 1 || Utility.CheckPositionOutOfCamera(other.transform.position,Global.TheCamera)) {
				COLLIDEROLE hitRole = new COLLIDEROLE();
				hitRole.collider = other;
				hitRole.area = UnityScript.Lang.UnityBuiltins.parseInt(tagParts[1]);
				list_collider.Add(hitRole); //lateupdate 時碰撞的對像會消失，顯示出來等 animation event 發動
			}
		}
	}
	/// <summary>
	/// If a "die" clip exists, the fades are timed to its length and its end calls DeleteObj.
	/// Otherwise the fades are enabled, and with none present the bullet is deleted at once.
	/// </summary>
	public void GoDie() {
		if(myanimation) {
			if(myanimation.AnimationClipNameCheck(0,"die","bullet GoDie")) {
				for(int i=0;i<fadeout.Length;i++) {
					fadeout[i].DestroyStartTime = 0;
					fadeout[i].DestroyTime = myanimation.Get_AnimationLength(0,"die");
					fadeout[i].enabled = true;
				}
				myanimation.Play("die");
			} else {
				for(int i=0;i<fadeout.Length;i++) {
					fadeout[i].enabled = true;
				}
				if(fadeout.Length == 0) DeleteObj();
			}
		} else {
			for(int i=0;i<fadeout.Length;i++) {
				fadeout[i].enabled = true;
			}
			if(fadeout.Length == 0) DeleteObj();
		}
	}
	public void DeleteObj() {
		// The guard makes deletion run only once, even if several paths reach it.
		if(bDie == true) return;
		bDie = true;
		if(info.IsEmitterCreateTime((int)EMITTERCREATETIME.die)) {
			CreateEmitter();
			// Emitters created at death are updated once right away, since this object and its
			// Update are about to be destroyed.
			for(int i=0;i<createEmitter.Count;i++) {
				createEmitter[i].Update();
			}
		}
		for(int i=0;i<createEmitter.Count;i++) {
			if(info.broken) createEmitter[i].Release();
		}
		Destroy(gameObject);
	}
	/// <summary>
	/// Ends bullets that Init registered with the shooter for player-controlled disappearance.
	/// </summary>
	public void ReleaseJoystick() {
			if(info.IsDisappearTime((int)EM_BULLETDISAPPEAR.playercontrol)) GoDie();
	}
	public void Main () {}
}
