/*
 * Unity component that carries a role's stats, weapon, animation, hit areas and timed skill
 * effects, and applies incoming bullet skills to itself. Skill_AffectRole is the hub: it computes
 * a value with Skill_EffectValue, records timed effects through Set_DurationSkill, changes stats
 * through the Process_* methods or the HP/MP callbacks, and then starts a behavior component
 * through Skill_RoleBehavior. Update expires timed effects each frame, and Reset_Ability restores
 * the stat each one changed. Init, AnimationInit, AreaInit and FirePointInit fill the lists and
 * references that later calls index, so they must run before skills, effects or colliders are
 * used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BaseAI : MonoBehaviour
{
	/// <summary>
	/// Base stats from the role table; restore and scaling calculations read from it.
	/// </summary>
	public ROLEINFO info_org;
	/// <summary>
	/// Current stats, changed by skills and restored from info_org when effects end.
	/// </summary>
	public ROLEINFO info_now;
	public WEAPONINFO weaponinfo;
	public cAnimationName name_animation;
	public int org_bullets;
	public WEAPONSKILLINFO weaponskillinfo;
	public MYTIME mytime_weaponuse;
	public MYTIME mytime_wpncheck;
	/// <summary>
	/// Team value; IsEnemy treats any other value as hostile, and it is copied into each bullet
	/// need.
	/// </summary>
	public int type;
	/// <summary>
	/// Attack-speed multiplier; starts at 1, set by speed_atk skills and put back to 1 on reset.
	/// </summary>
	public float speed_atkrate;
	public MyAnimation myanimation;
	public MyAnimation org_myanimation;
	public BaseAI myTarget;
	public RB_Base rb_skill;
	/// <summary>
	/// Cache of behavior components keyed by EM_SKILL_BEHAVIOR, so each kind is added to the
	/// GameObject once and reused.
	/// </summary>
	public Hashtable ht_rb_skill;
	public List<RoleDie_Base> list_roledie;
	/// <summary>
	/// One entry per affect type for skills with a nonzero overtime; Process_DurationSkill removes
	/// entries when they end.
	/// </summary>
	public List<cDurationSkill> list_durationskill;
	public RoleArea[] list_rolearea;
	public Hashtable ht_FirePoint;
	/// <summary>
	/// Accumulated damage per area; only ClearHeapHurt zeroes entries in list_areahurt_clear, while
	/// this list keeps growing.
	/// </summary>
	public List<cHeapHurt> list_areahurt_noclear;
	public List<cHeapHurt> list_areahurt_clear;
	private CompilerGenerated.ProcessHpCall onProcessHp;
	private CompilerGenerated.ProcessMpCall onProcessMp;
	private CompilerGenerated.RoleBehaviorCall onRoleBehavior;
	private CompilerGenerated.RoleBehaviorCall onRoleBehaviorEnd;
	/// <summary>
	/// Two-digit suffix appended to dependent animation names, e.g. 3 gives "03".
	/// </summary>
	public int animation_name_idx;
	public C_AnimationPlayInfo apinfo_now;
	public int key;
	public List<BulletAI> list_bullet;

	public BaseAI()
	{
		info_org = new ROLEINFO();
		info_now = new ROLEINFO();
		weaponinfo = new WEAPONINFO();
		name_animation = new cAnimationName();
		weaponskillinfo = new WEAPONSKILLINFO();
		mytime_weaponuse = new MYTIME();
		mytime_wpncheck = new MYTIME();
		speed_atkrate = 1;
		ht_rb_skill = new Hashtable();
		list_roledie = new List<RoleDie_Base>();
		list_durationskill = new List<cDurationSkill>();
		ht_FirePoint = new Hashtable();
		list_areahurt_noclear = new List<cHeapHurt>();
		list_areahurt_clear = new List<cHeapHurt>();
		apinfo_now = new C_AnimationPlayInfo();
		list_bullet = new List<BulletAI>();
	}

	public virtual void Awake()
	{
		mytime_wpncheck.Set_Block(0.1f);
		mytime_wpncheck.Start();
	}

	public virtual void Start()
	{
	}

	/// <summary>
	/// Resets current stats to the table values and clears the HP callback, so Set_ProcessHpCall
	/// must be called after Init before any hp skill lands.
	/// </summary>
	public virtual void Init(int id, int type)
	{
		info_org.Assign(ROLEINFO.GetData(id));
		info_now.Assign(info_org);
		onProcessHp = null;
		this.type = type;
	}

	/// <summary>
	/// Caches the child animation component and syncs every layer's "move" speed to the current
	/// move speed.
	/// </summary>
	public virtual void AnimationInit()
	{
		myanimation = (MyAnimation)gameObject.GetComponentInChildren(typeof(MyAnimation));
		if (myanimation)
		{
			org_myanimation = myanimation;
			for (int i = 0; i < myanimation.List_Animationinfo.Count; i++)
			{
				myanimation.Set_AnimationSpeed(i, "move", info_now.speed_move, 1f);
			}
		}
	}

	/// <summary>
	/// With depend set, tries the suffixed clip first, e.g. "wait" with idx 2 becomes "wait02", and
	/// falls back to the plain name when layer 0 lacks it; the chosen speed is stored in apinfo_now
	/// so speed skills can update it.
	/// </summary>
	public virtual void AnimationPlay(int index, string clip_name, float speed, bool depend)
	{
		if (myanimation == null)
		{
			return;
		}
		apinfo_now.name = clip_name;
		apinfo_now.speed = speed;
		apinfo_now.depend = depend;
		if (depend)
		{
			string combined_name = clip_name + animation_name_idx.ToString("00");
			if (myanimation.AnimationCheck(0, combined_name, "baseAI - AnimationPlay"))
			{
				clip_name = combined_name;
			}
		}
		myanimation.Set_AnimationSpeed(index, clip_name, speed, 1f);
		myanimation.Play(index, clip_name);
	}

	/// <summary>
	/// Same suffix lookup as AnimationPlay without playing; returns an empty string when there is
	/// no animation component.
	/// </summary>
	public virtual string GetAnimationCombineName(string name)
	{
		if (myanimation == null)
		{
			return string.Empty;
		}
		string combined_name = name + animation_name_idx.ToString("00");
		if (myanimation.AnimationCheck(0, combined_name, "baseAI - AnimationPlay"))
		{
			name = combined_name;
		}
		return name;
	}

	public virtual void FirePointInit()
	{
		Utility.Find_ChildGameObject_Contains(gameObject, "amo", ht_FirePoint);
	}

	public virtual bool AnimationCheck(int index, string clip_name, string whocheck)
	{
		if (!myanimation)
		{
			return false;
		}
		string whocheck_id = whocheck + " : " + info_now.id;
		return myanimation.AnimationClipNameCheck(index, clip_name, whocheck_id);
	}

	public virtual void Set_AnimationEndCall(int index, CompilerGenerated.AnimationEndCall fun)
	{
		if (myanimation)
		{
			myanimation.Set_EndCall(index, new AnimationEndCall(fun));
		}
	}

	/// <summary>
	/// Links every child hit area back to this role; list_rolearea stays null until this runs, and
	/// the collider, effect and area methods index it.
	/// </summary>
	public virtual void AreaInit()
	{
		list_rolearea = gameObject.GetComponentsInChildren<RoleArea>();
		for (int i = 0; i < list_rolearea.Length; i++)
		{
			list_rolearea[i].Init();
			list_rolearea[i].baseAI = this;
		}
	}

	public virtual void ColliderEnabled(bool enable)
	{
		for (int i = 0; i < list_rolearea.Length; i++)
		{
			list_rolearea[i].transform.collider.enabled = enable;
		}
	}

	public virtual void ColliderTriggerEnabled(bool enable)
	{
		for (int i = 0; i < list_rolearea.Length; i++)
		{
			list_rolearea[i].transform.collider.isTrigger = enable;
		}
	}

	/// <summary>
	/// Out-of-range area indexes give null instead of throwing; negative indexes are not checked.
	/// </summary>
	public virtual GameObject Get_EffectPos(int area, string pos_name)
	{
		return (area >= list_rolearea.Length) ? null : (list_rolearea[area].ht_EffectPoints[pos_name] as GameObject);
	}

	public virtual void CreateScoreEffect()
	{
		if (info_now.score > 1)
		{
			CreateEffect(0, (900 + info_now.score).ToString(), false);
		}
	}

	public virtual EffectAI CreateEffect(int area, string name, bool loop)
	{
		return CreateEffect(area, name, loop, null);
	}

	/// <summary>
	/// The effect name is parsed as an effect table id; without table data nothing is created and
	/// null is returned.
	/// </summary>
	public virtual EffectAI CreateEffect(int area, string name, bool loop, Transform pos)
	{
		if (name == null)
		{
			Debug.Log("effect name is null");
			return null;
		}
		EFFECTINFO data = EFFECTINFO.GetData(UnityBuiltins.parseInt(name));
		Transform parent = pos;
		if (data != null)
		{
			// An explicit pos wins; otherwise the effect attaches to the area's named effect
			// point, or to the area itself when that point is missing.
			if (parent == null)
			{
				if (RuntimeServices.EqualityOperator(list_rolearea[area].ht_EffectPoints[data.pos], null))
				{
					parent = list_rolearea[area].transform;
				}
				else
				{
					parent = (list_rolearea[area].ht_EffectPoints[data.pos] as GameObject).transform;
				}
			}
			EffectAI effectAI = ManagerEffect.Self.Create(name);
			effectAI.Init(data.id, this, parent, loop, data.follow, data.rotate);
			return effectAI;
		}
		return null;
	}

	public virtual bool IsEnemy(int check_type)
	{
		return type != check_type;
	}

	/// <summary>
	/// Scales bullets and use time by level and count_rate and truncates bullets, e.g. bullets 10,
	/// lvup_bullets 1.5, lv 2, rate 0.5: 10*2.25=22.5 becomes 22, then 11.
	/// </summary>
	public virtual void Set_Weapon(EM_WEAPONCATEGORY category, int id, int lv, float count_rate)
	{
		weaponinfo.Assign(WEAPONINFO.GetData(category, id));
		weaponinfo.lv = lv;
		if (weaponinfo.bullets > 0)
		{
			weaponinfo.bullets = (int)(weaponinfo.bullets * Mathf.Pow(weaponinfo.lvup_bullets, lv));
			weaponinfo.bullets = (int)(weaponinfo.bullets * count_rate);
		}
		if (weaponinfo.usetime > 0)
		{
			weaponinfo.usetime = weaponinfo.usetime * Mathf.Pow(weaponinfo.lvup_usetime, lv);
			weaponinfo.usetime *= count_rate;
		}
		// The use timer is started and immediately paused at the current time, so it holds its
		// full duration until something resumes it.
		if (weaponinfo.usetime != 0f)
		{
			mytime_weaponuse.Set_Block(weaponinfo.usetime);
			mytime_weaponuse.Start();
			mytime_weaponuse.Pause(Time.time);
		}
		org_bullets = weaponinfo.bullets;
		// Only the first skill in the weapon's list sets weaponskillinfo and the attack animation
		// name.
		weaponskillinfo = WEAPONSKILLINFO.GetData(weaponinfo.list_skill[0]);
		name_animation.atk = "atk" + weaponskillinfo.animation.ToString("00");
		name_animation.wait = "wait" + weaponinfo.animation_wait.ToString("00");
		name_animation.move = "move" + weaponinfo.animation_move.ToString("00");
		name_animation.run = "run" + weaponinfo.animation_run.ToString("00");
	}

	/// <summary>
	/// Returns false without effect when the component is disabled, the hit area is already at 0 HP
	/// or the current state blocks this skill's behavior type.
	/// </summary>
	public virtual bool Skill_AffectRole(int area, BULLETSKILLINFO skillinfo, int effect_die_type, string effect_die, cBulletNeed bulletneed, Transform hit_bullet)
	{
		if (!base.enabled)
		{
			return false;
		}
		if (info_now.list_areainfo[area].hp <= 0)
		{
			return false;
		}
		if (info_now.Check_Invalidstate(skillinfo.behavior_type))
		{
			return false;
		}
		float value = Skill_EffectValue(area, skillinfo, bulletneed);
		// Timed effects are recorded before the stat changes, so a repeated effect of the same
		// type is undone before the new value is applied.
		Set_DurationSkill(skillinfo, value);
		switch ((EM_SKILL_VALUE_TYPE)skillinfo.affect_type)
		{
		case EM_SKILL_VALUE_TYPE.none:
			break;
		case EM_SKILL_VALUE_TYPE.hp:
			// The hp case calls onProcessHp without a null check, so the HP callback must be set
			// beforehand.
			onProcessHp(area, value, effect_die_type, effect_die, hit_bullet);
			break;
		case EM_SKILL_VALUE_TYPE.atk:
			Process_Atk(value);
			break;
		case EM_SKILL_VALUE_TYPE.speed_move:
			Process_SpeedMove(value);
			break;
		case EM_SKILL_VALUE_TYPE.speed_atk:
			Process_SpeedAtk(value);
			break;
		case EM_SKILL_VALUE_TYPE.mp:
			if (onProcessMp != null)
			{
				onProcessMp((int)skillinfo.ref_value, skillinfo.ref_rate);
			}
			break;
		case EM_SKILL_VALUE_TYPE.speed_run:
			Process_SpeedRun(value);
			break;
		case EM_SKILL_VALUE_TYPE.speed_move_max:
			Process_SpeedMove_Max(value);
			break;
		case EM_SKILL_VALUE_TYPE.score:
			Process_Score(value);
			break;
		case EM_SKILL_VALUE_TYPE.speed_move_org:
			Process_SpeedMove_Org(value);
			break;
		case EM_SKILL_VALUE_TYPE.animation_name_idx:
			animation_name_idx = (int)skillinfo.ref_value;
			break;
		case EM_SKILL_VALUE_TYPE.avoid:
			info_now.avoid = (int)value;
			break;
		}
		// Behaviors start only while area 0 still has HP, even when a different area was hit.
		if (info_now.list_areainfo[0].hp > 0)
		{
			Skill_RoleBehavior((EM_SKILL_BEHAVIOR)skillinfo.behavior_type, skillinfo.behavior_time, hit_bullet);
		}
		CreateEffect(area, skillinfo.effect_hit, false);
		return true;
	}

	/// <summary>
	/// Each result is base * ref_rate + ref_value, where the base comes from this role (receiver)
	/// or from the shooter snapshot in bulletneed, e.g. atk with power 40, rate 0.5, value 10 gives
	/// 30.
	/// </summary>
	public virtual float Skill_EffectValue(int area, BULLETSKILLINFO skillinfo, cBulletNeed bulletneed)
	{
		ROLEINFO roleinfo_now = null;
		ROLEINFO roleinfo_org = null;
		int atk_powerEnemy = 0;
		float atk_rateEnemy = 0;
		switch ((EM_SKILL_TARGET_REFVALUE)skillinfo.ref_srctarget)
		{
		case EM_SKILL_TARGET_REFVALUE.receiver:
			roleinfo_now = info_now;
			roleinfo_org = info_org;
			atk_powerEnemy = weaponinfo.power;
			atk_rateEnemy = speed_atkrate;
			break;
		case EM_SKILL_TARGET_REFVALUE.shooter:
			roleinfo_now = bulletneed.roleinfo_now;
			roleinfo_org = bulletneed.roleinfo_org;
			atk_powerEnemy = bulletneed.atk_power;
			atk_rateEnemy = bulletneed.atk_rate;
			break;
		}
		switch ((EM_SKILL_VALUE_TYPE)skillinfo.ref_type)
		{
		case EM_SKILL_VALUE_TYPE.none:
			return skillinfo.ref_value;
		case EM_SKILL_VALUE_TYPE.hp:
			return roleinfo_now.list_areainfo[area].hp * skillinfo.ref_rate + skillinfo.ref_value;
		case EM_SKILL_VALUE_TYPE.atk:
			return atk_powerEnemy * skillinfo.ref_rate + skillinfo.ref_value;
		case EM_SKILL_VALUE_TYPE.speed_move:
			return roleinfo_org.speed_move * skillinfo.ref_rate + skillinfo.ref_value;
		case EM_SKILL_VALUE_TYPE.speed_atk:
			return atk_rateEnemy * skillinfo.ref_rate + skillinfo.ref_value;
		// hp_max reads the table HP of the area, while the hp case reads its current HP.
		case EM_SKILL_VALUE_TYPE.hp_max:
			return roleinfo_org.list_areainfo[area].hp * skillinfo.ref_rate + skillinfo.ref_value;
		case EM_SKILL_VALUE_TYPE.speed_run:
			return roleinfo_org.speed_run * skillinfo.ref_rate + skillinfo.ref_value;
		case EM_SKILL_VALUE_TYPE.speed_move_max:
			return roleinfo_org.maxspeed_move * skillinfo.ref_rate + skillinfo.ref_value;
		case EM_SKILL_VALUE_TYPE.score:
			return roleinfo_org.score * skillinfo.ref_rate + skillinfo.ref_value;
		case EM_SKILL_VALUE_TYPE.speed_move_org:
			return roleinfo_org.speed_move * skillinfo.ref_rate + skillinfo.ref_value;
		case EM_SKILL_VALUE_TYPE.avoid:
			return roleinfo_now.avoid * skillinfo.ref_rate + skillinfo.ref_value;
		}
		return 0;
	}

	/// <summary>
	/// Skills with overtime 0 are instant and never tracked; otherwise at most one entry per affect
	/// type is kept.
	/// </summary>
	public virtual void Set_DurationSkill(BULLETSKILLINFO skillinfo, float affect_value)
	{
		if (skillinfo.overtime == 0)
		{
			return;
		}
		for (int i = 0; i < list_durationskill.Count; i++)
		{
			// An effect of the same type restarts the existing entry: the old value is undone
			// first so stacked effects do not compound, then timers restart with the new
			// durations.
			if (skillinfo.affect_type == (int)list_durationskill[i].skill_affect_type)
			{
				Reset_Ability((EM_SKILL_VALUE_TYPE)skillinfo.affect_type, list_durationskill[i].affect_value);
				list_durationskill[i].affect_value = affect_value;
				list_durationskill[i].durationtime.Set_Block(skillinfo.overtime);
				list_durationskill[i].durationtime.Start();
				if (skillinfo.blanktime > 0)
				{
					if (list_durationskill[i].intervaltime == null)
					{
						list_durationskill[i].intervaltime = new MYTIME();
					}
					list_durationskill[i].intervaltime.Set_Block(skillinfo.blanktime);
					list_durationskill[i].intervaltime.Start();
				}
				else
				{
					list_durationskill[i].intervaltime = null;
				}
				return;
			}
		}
		cDurationSkill durationSkill = new cDurationSkill();
		durationSkill.durationtime.Set_Block(skillinfo.overtime);
		durationSkill.durationtime.Start();
		if (skillinfo.blanktime > 0)
		{
			durationSkill.intervaltime = new MYTIME();
			durationSkill.intervaltime.Set_Block(skillinfo.blanktime);
			durationSkill.intervaltime.Start();
		}
		durationSkill.skill_affect_type = (EM_SKILL_VALUE_TYPE)skillinfo.affect_type;
		durationSkill.affect_value = affect_value;
		list_durationskill.Add(durationSkill);
	}

	/// <summary>
	/// Undoes one timed effect; most cases copy the table value back, but atk divides by the
	/// applied multiplier and rounds, e.g. 100*1.5=150, then 150/1.5=100.
	/// </summary>
	public virtual void Reset_Ability(EM_SKILL_VALUE_TYPE type, float affect_value)
	{
		switch (type)
		{
		default:
			return;
		case EM_SKILL_VALUE_TYPE.atk:
			weaponinfo.power = (int)Math.Round(weaponinfo.power / affect_value);
			break;
		case EM_SKILL_VALUE_TYPE.speed_move:
			if (myanimation)
			{
				info_now.speed_move = info_org.speed_move;
				for (int i = 0; i < myanimation.List_Animationinfo.Count; i++)
				{
					myanimation.Set_AnimationSpeed(i, "move", info_now.speed_move, 1f);
					if (apinfo_now.name.Contains("move"))
					{
						apinfo_now.speed = info_now.speed_move;
					}
				}
			}
			break;
		case EM_SKILL_VALUE_TYPE.speed_atk:
			speed_atkrate = 1f;
			break;
		case EM_SKILL_VALUE_TYPE.speed_run:
			if (myanimation)
			{
				info_now.speed_run = info_org.speed_run;
				for (int j = 0; j < myanimation.List_Animationinfo.Count; j++)
				{
					myanimation.Set_AnimationSpeed(j, "run", 1f, 1f);
				}
			}
			break;
		case EM_SKILL_VALUE_TYPE.speed_move_max:
			info_now.maxspeed_move = info_org.maxspeed_move;
			break;
		case EM_SKILL_VALUE_TYPE.animation_name_idx:
			animation_name_idx = 0;
			break;
		case EM_SKILL_VALUE_TYPE.score:
			info_now.score = info_org.score;
			break;
		case EM_SKILL_VALUE_TYPE.avoid:
			info_now.avoid = info_org.avoid;
			break;
		}
	}

	/// <summary>
	/// The index advances only when an entry is kept, because RemoveAt shifts the next entry into
	/// slot i.
	/// </summary>
	public virtual void Process_DurationSkill()
	{
		int i = 0;
		while (i < list_durationskill.Count)
		{
			switch (list_durationskill[i].durationtime.CheckEnd(false))
			{
			default:
				Debug.Log("Skill duration no start : " + list_durationskill[i].skill_affect_type);
				i++;
				break;
			case MyTimeState.End:
			case MyTimeState.NoLoop:
				Reset_Ability(list_durationskill[i].skill_affect_type, list_durationskill[i].affect_value);
				list_durationskill.RemoveAt(i);
				break;
			case MyTimeState.Run:
				i++;
				break;
			}
		}
	}

	public virtual void Process_SpeedAtk(float pvalue)
	{
		speed_atkrate = pvalue;
	}

	/// <summary>
	/// Roles whose table move speed is 0 ignore move-speed skills; otherwise the value is capped at
	/// maxspeed_move and pushed to all layers and to a playing move clip.
	/// </summary>
	public virtual void Process_SpeedMove(float pvalue)
	{
		if (info_org.speed_move != 0f)
		{
			info_now.speed_move = pvalue;
			info_now.speed_move = Mathf.Min(info_now.speed_move, info_now.maxspeed_move);
			if (myanimation != null)
			{
				for (int i = 0; i < myanimation.List_Animationinfo.Count; i++)
				{
					myanimation.Set_AnimationSpeed(i, "move", info_now.speed_move, 1f);
				}
				if (apinfo_now.name.Contains("move"))
				{
					apinfo_now.speed = info_now.speed_move;
				}
			}
		}
	}

	public virtual void Process_SpeedMove_Max(float pvalue)
	{
		info_now.maxspeed_move = pvalue;
	}

	public virtual void Process_SpeedMove_Org(float pvalue)
	{
		info_org.speed_move = pvalue;
	}

	public virtual void Process_SpeedRun(float pvalue)
	{
		if (myanimation != null)
		{
			info_now.speed_run = pvalue;
			info_now.speed_run = Mathf.Min(info_now.speed_run, info_now.maxspeed_run);
			if (myanimation != null)
			{
				for (int i = 0; i < myanimation.List_Animationinfo.Count; i++)
				{
					myanimation.Set_AnimationSpeed(i, "run", info_now.speed_run, 1f);
				}
			}
		}
	}

	/// <summary>
	/// Multiplies power and truncates, e.g. 45 * 1.2 = 54; Reset_Ability divides by the same value.
	/// </summary>
	public virtual void Process_Atk(float pvalue)
	{
		weaponinfo.power = (int)(weaponinfo.power * pvalue);
	}

	public virtual void Process_Score(float pvalue)
	{
		info_now.score = (int)pvalue;
	}

	/// <summary>
	/// Repeating the active behavior only refreshes its timer (dash and jump kinds reset fully); a
	/// different one ends the active behavior first, then the new component is fetched and reported
	/// through onRoleBehavior.
	/// </summary>
	public virtual void Skill_RoleBehavior(EM_SKILL_BEHAVIOR behavior, float duration, Transform bullet)
	{
		if (behavior == EM_SKILL_BEHAVIOR.none)
		{
			return;
		}
		if (rb_skill)
		{
			EM_SKILL_BEHAVIOR now_behavior = rb_skill.Get_RBType();
			if (behavior == now_behavior)
			{
				switch (behavior)
				{
				default:
					rb_skill.ResetTime(duration);
					break;
				case EM_SKILL_BEHAVIOR.dash:
				case EM_SKILL_BEHAVIOR.orcdash:
				case EM_SKILL_BEHAVIOR.slimejump:
				case EM_SKILL_BEHAVIOR.orcjump:
					rb_skill.ResetAll(duration);
					break;
				}
				if (!rb_skill.enabled)
				{
					Send_Behavior((int)behavior);
				}
			}
			else
			{
				if (rb_skill.enabled)
				{
					rb_skill.EndCall();
				}
				rb_skill = Get_RoleBehavior(behavior, duration);
				Send_Behavior((int)behavior);
			}
		}
		else
		{
			rb_skill = Get_RoleBehavior(behavior, duration);
			Send_Behavior((int)behavior);
		}
		// Reverse-direction faces the role away from the bullet on the horizontal plane; bullet
		// must not be null for this behavior.
		if (behavior == EM_SKILL_BEHAVIOR.reversedir)
		{
			Vector3 self_pos = transform.position;
			Vector3 bullet_pos = bullet.position;
			self_pos.y = 0f;
			bullet_pos.y = 0f;
			transform.forward = -(bullet_pos - self_pos).normalized;
		}
		if (rb_skill != null)
		{
			rb_skill.enabled = true;
		}
	}

	/// <summary>
	/// Returns the cached component after ResetAll, or adds and initializes a new one whose end
	/// callback reaches Skill_BehaviorEnd.
	/// </summary>
	public virtual RB_Base Get_RoleBehavior(EM_SKILL_BEHAVIOR behavior, float duration)
	{
		RB_Base rb = ht_rb_skill[behavior] as RB_Base;
		if (rb == null)
		{
			switch (behavior)
			{
			default:
			{
				int behavior_id = UnityBuiltins.parseInt((int)behavior);
				// Ids from modelchange up to assignAnimation carry the model name as their number;
				// ids at or above assignAnimation store the offset, e.g. assignAnimation + 3 gives
				// name_idx 3.
				if (behavior_id >= (int)EM_SKILL_BEHAVIOR.modelchange && behavior_id < (int)EM_SKILL_BEHAVIOR.assignAnimation)
				{
					RB_ModelChange modelChange = (RB_ModelChange)gameObject.AddComponent(typeof(RB_ModelChange));
					modelChange.become_name = string.Empty + behavior_id;
					rb = modelChange;
				}
				else if (behavior_id >= (int)EM_SKILL_BEHAVIOR.assignAnimation)
				{
					RB_AssignAnimation assignAnimation = (RB_AssignAnimation)gameObject.AddComponent(typeof(RB_AssignAnimation));
					assignAnimation.name_idx = behavior_id - (int)EM_SKILL_BEHAVIOR.assignAnimation;
					rb = assignAnimation;
				}
				break;
			}
			case EM_SKILL_BEHAVIOR.none:
				break;
			case EM_SKILL_BEHAVIOR.invincible:
				rb = (RB_Invincible)gameObject.AddComponent(typeof(RB_Invincible));
				break;
			case EM_SKILL_BEHAVIOR.squash:
				rb = (RB_Squash)gameObject.AddComponent(typeof(RB_Squash));
				break;
			case EM_SKILL_BEHAVIOR.freeze:
				rb = (RB_Freeze)gameObject.AddComponent(typeof(RB_Freeze));
				break;
			case EM_SKILL_BEHAVIOR.palsy:
				rb = (RB_Palsy)gameObject.AddComponent(typeof(RB_Palsy));
				break;
			case EM_SKILL_BEHAVIOR.stone:
				rb = (RB_Stone)gameObject.AddComponent(typeof(RB_Stone));
				break;
			case EM_SKILL_BEHAVIOR.dash:
				rb = (RB_Dash)gameObject.AddComponent(typeof(RB_Dash));
				break;
			case EM_SKILL_BEHAVIOR.orcdash:
				rb = (RB_OrcDash)gameObject.AddComponent(typeof(RB_OrcDash));
				break;
			case EM_SKILL_BEHAVIOR.slimejump:
				rb = (RB_SlimeJump)gameObject.AddComponent(typeof(RB_SlimeJump));
				break;
			case EM_SKILL_BEHAVIOR.orcjump:
				rb = (RB_OrcJump)gameObject.AddComponent(typeof(RB_OrcJump));
				break;
			case EM_SKILL_BEHAVIOR.reversedir:
				rb = (RB_Reversedir)gameObject.AddComponent(typeof(RB_Reversedir));
				break;
			case EM_SKILL_BEHAVIOR.tornado:
				rb = (RB_Tornado)gameObject.AddComponent(typeof(RB_Tornado));
				break;
			}
			if (rb)
			{
				rb.Init(this, duration);
				rb.Set_EndCall(new MyDele.BehaviorEndCall(Skill_BehaviorEnd));
				ht_rb_skill[behavior] = rb;
			}
		}
		else
		{
			rb.ResetAll(duration);
		}
		return rb;
	}

	public virtual void Send_Behavior(int behavior)
	{
		if (onRoleBehavior != null)
		{
			onRoleBehavior(behavior);
		}
	}

	public virtual void Skill_BehaviorEnd(EM_SKILL_BEHAVIOR behavior)
	{
		if (onRoleBehaviorEnd != null)
		{
			onRoleBehaviorEnd((int)behavior);
		}
	}

	public virtual EM_SKILL_BEHAVIOR Get_RoleBehaviorType()
	{
		// Reports none unless a behavior component exists and is enabled.
		return (!rb_skill || !rb_skill.enabled) ? EM_SKILL_BEHAVIOR.none : rb_skill.Get_RBType();
	}

	public virtual void ForceEndRB()
	{
		if (rb_skill && rb_skill.enabled)
		{
			rb_skill.EndCall();
		}
	}

	public virtual void Set_ProcessHpCall(CompilerGenerated.ProcessHpCall fun)
	{
		onProcessHp = fun;
	}

	public virtual void Set_ProcessMpCall(CompilerGenerated.ProcessMpCall fun)
	{
		onProcessMp = fun;
	}

	public virtual void Set_RoleBehaviorCall(CompilerGenerated.RoleBehaviorCall fun)
	{
		onRoleBehavior = fun;
	}

	public virtual void Set_RoleBehaviorEndCall(CompilerGenerated.RoleBehaviorCall fun)
	{
		onRoleBehaviorEnd = fun;
	}

	/// <summary>
	/// Hurt is stored negated, so heaps go more negative with each hit; both lists receive every
	/// hurt.
	/// </summary>
	public virtual void Set_AreaHurt(int area, int hurt)
	{
		bool found = false;
		for (int i = 0; i < list_areahurt_noclear.Count; i++)
		{
			if (list_areahurt_noclear[i].area == area)
			{
				list_areahurt_noclear[i].heap -= hurt;
				found = true;
			}
		}
		if (!found)
		{
			cHeapHurt heapHurt = new cHeapHurt();
			heapHurt.area = area;
			heapHurt.heap = -hurt;
			list_areahurt_noclear.Add(heapHurt);
		}
		found = false;
		for (int j = 0; j < list_areahurt_clear.Count; j++)
		{
			if (list_areahurt_clear[j].area == area)
			{
				list_areahurt_clear[j].heap -= hurt;
				found = true;
			}
		}
		if (!found)
		{
			cHeapHurt heapHurtClear = new cHeapHurt();
			heapHurtClear.area = area;
			heapHurtClear.heap = -hurt;
			list_areahurt_clear.Add(heapHurtClear);
		}
	}

	/// <summary>
	/// Percentage of the area's table HP, negative for damage, e.g. 30 hurt on 200 HP gives -15.
	/// </summary>
	public virtual int Get_AreaHeapHurtRate_NoClear(int area)
	{
		for (int i = 0; i < list_areahurt_noclear.Count; i++)
		{
			if (list_areahurt_noclear[i].area == area)
			{
				return (int)(list_areahurt_noclear[i].heap / UnityBuiltins.parseFloat(info_org.list_areainfo[area].hp) * 100f);
			}
		}
		return 0;
	}

	public virtual int Get_AreaHeapHurtRate_Clear(int area)
	{
		for (int i = 0; i < list_areahurt_clear.Count; i++)
		{
			if (list_areahurt_clear[i].area == area)
			{
				return (int)(list_areahurt_clear[i].heap / UnityBuiltins.parseFloat(info_org.list_areainfo[area].hp) * 100f);
			}
		}
		return 0;
	}

	public virtual void ClearHeapHurt(int area)
	{
		for (int i = 0; i < list_areahurt_clear.Count; i++)
		{
			if (list_areahurt_clear[i].area == area)
			{
				list_areahurt_clear[i].heap = 0;
				break;
			}
		}
	}

	/// <summary>
	/// Matches by each area's own number rather than array index; unknown areas count as inactive.
	/// </summary>
	public virtual bool IsAreaActive(int area)
	{
		for (int i = 0; i < list_rolearea.Length; i++)
		{
			if (list_rolearea[i].area == area)
			{
				return list_rolearea[i].gameObject.active;
			}
		}
		return false;
	}

	/// <summary>
	/// Looks only at the type of the cached behavior component; squash, freeze, palsy and stone
	/// block actions.
	/// </summary>
	public virtual bool CanAction()
	{
		bool result = true;
		if (rb_skill)
		{
			EM_SKILL_BEHAVIOR now_behavior = rb_skill.Get_RBType();
			switch (now_behavior)
			{
			case EM_SKILL_BEHAVIOR.squash:
			case EM_SKILL_BEHAVIOR.freeze:
			case EM_SKILL_BEHAVIOR.palsy:
			case EM_SKILL_BEHAVIOR.stone:
				result = false;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// A nonzero die effect on the area overrides the requested type; the die component is added
	/// disabled and kept in list_roledie.
	/// </summary>
	public virtual void Set_DieType(int area, int type, string name)
	{
		RoleDie_Base roledie = null;
		if (UnityBuiltins.parseInt(info_now.list_areainfo[area].effect_die) != 0)
		{
			type = (int)EM_DIETYPE.effect;
		}
		switch ((EM_DIETYPE)type)
		{
		case EM_DIETYPE.effect:
		{
			RoleDie_DieEffect dieEffect = (RoleDie_DieEffect)gameObject.AddComponent(typeof(RoleDie_DieEffect));
			dieEffect.Set_Effect(info_now.list_areainfo[area].effect_die, info_now.list_areainfo[area].frame_die);
			roledie = dieEffect;
			break;
		}
		case EM_DIETYPE.notype:
			roledie = (RoleDie_Destroy)gameObject.AddComponent(typeof(RoleDie_Destroy));
			break;
		case EM_DIETYPE.burst:
			roledie = (RoleDie_Burst)gameObject.AddComponent(typeof(RoleDie_Burst));
			break;
		case EM_DIETYPE.black:
			roledie = (RoleDie_Black)gameObject.AddComponent(typeof(RoleDie_Black));
			break;
		case EM_DIETYPE.ice:
			roledie = (RoleDie_Ice)gameObject.AddComponent(typeof(RoleDie_Ice));
			break;
		case EM_DIETYPE.explosion:
			roledie = (RoleDie_Explosion)gameObject.AddComponent(typeof(RoleDie_Explosion));
			break;
		case EM_DIETYPE.squash:
			roledie = (RoleDie_Squash)gameObject.AddComponent(typeof(RoleDie_Squash));
			break;
		case EM_DIETYPE.bulleteffect:
		{
			RoleDie_BulletEffect bulletEffect = (RoleDie_BulletEffect)gameObject.AddComponent(typeof(RoleDie_BulletEffect));
			bulletEffect.Set_Effect(name);
			roledie = bulletEffect;
			break;
		}
		}
		if (roledie)
		{
			for (int i = 0; i < list_rolearea.Length; i++)
			{
				if (list_rolearea[i].area == area)
				{
					roledie.Init(list_rolearea[i]);
					break;
				}
			}
			roledie.enabled = false;
			list_roledie.Add(roledie);
		}
	}

	/// <summary>
	/// Packs this role's stats, attack rate, weapon power, level and team for a bullet, which
	/// Skill_EffectValue reads in the shooter case.
	/// </summary>
	public virtual cBulletNeed Get_BulletNeed()
	{
		cBulletNeed bulletneed = new cBulletNeed();
		bulletneed.roleinfo_now.Assign(info_now);
		bulletneed.roleinfo_org.Assign(info_org);
		bulletneed.atk_rate = speed_atkrate;
		if (weaponinfo != null)
		{
			bulletneed.atk_power = weaponinfo.power;
			bulletneed.lv = weaponinfo.lv;
		}
		bulletneed.type = type;
		return bulletneed;
	}

	public virtual bool IsPlay(int index, string clip_name)
	{
		return myanimation != null && myanimation.IsPlaying(index, clip_name);
	}

	/// <summary>
	/// Tells each tracked bullet to die, then empties the list.
	/// </summary>
	public virtual void DestroyBullet()
	{
		for (int i = 0; i < list_bullet.Count; i++)
		{
			list_bullet[i].GoDie();
		}
		list_bullet.Clear();
	}

	public virtual void Update()
	{
		Process_DurationSkill();
	}

	public virtual void Main()
	{
	}
}
