/*
 * Drives a weapon that turns toward the enemy nearest the player and fires bullets through
 * animation events. Start prepares the shared baseAI, hooks the clip-end callback on layer 0,
 * loads the skill data and caches the player transform. When the "start" clip ends, state becomes
 * 1, and each Update then calls Trace, which steers and calls FireInit. FireInit registers the
 * Fire and FireEffect events on the attack clip; when those frames play, the events spawn the
 * bullet and the muzzle effect.
 */
using UnityEngine;
public class AutoCrossBow : MonoBehaviour{
	public int state;
	public BaseAI baseAI;
	public Transform wpnEffPos;
	public WEAPONSKILLINFO wpnSkillInfo;
	EffectAI effect_fire;
	Transform playerTransform;
	public void Start() {
		baseAI.Init(6020002,0);
		baseAI.FirePointInit();
		baseAI.AnimationInit();
		baseAI.myanimation.Set_EndCall(0,onAnimationEnd);

		wpnSkillInfo = WEAPONSKILLINFO.GetData(4020210);
		if(PlayerAI.self) playerTransform = PlayerAI.self.transform;
	}
	public void Update() {
		switch(state) {
			case 1:	Trace(); break;
		}
	}
	/// <summary>
	/// Returns true only when a target was found and an attack was requested. The search is centred
	/// on the player, not on this weapon.
	/// </summary>
	public bool Trace() {
		if(playerTransform == null) {return false;
		} else {
			baseAI.myTarget = EnemyAI.FindClosest(playerTransform.position,100);
			if(baseAI.myTarget != null) {
				Vector3 dis = baseAI.myTarget.transform.position - transform.position;
				dis.y = 0;
				float mul_value = 0.2f;
				// Turns a fifth of the way toward the target each frame. For example, forward
				// (0,0,1) and dis (10,0,0) give dir (2,0,0.8). Because dis is not normalized, a
				// distant target pulls harder than a near one.
				Vector3 dir = transform.forward * (1-mul_value) + dis * mul_value;
				Vector3 new_pos = transform.position + dir;
				transform.LookAt(new_pos);
				FireInit();
				return true;
			}
		}
		return false;
	}
	public void FireInit() {
		// For example, an animation value of 1 gives "atk01".
		string clip_name = "atk"+ wpnSkillInfo.animation.ToString("00");

		// Returning here keeps a running attack from restarting and re-adding its events every
		// frame.
		if(baseAI.myanimation.IsPlaying(clip_name)) return;
		baseAI.myanimation.Set_Event(0,clip_name,"Fire",wpnSkillInfo.frame_fire,gameObject);
		if(UnityScript.Lang.UnityBuiltins.parseInt(wpnSkillInfo.effect_fire) > 0) baseAI.myanimation.Set_Event(0,clip_name,"FireEffect",wpnSkillInfo.frame_effect,gameObject);
		baseAI.myanimation.Set_AnimationSpeed(0,clip_name,wpnSkillInfo.speed,1);
		baseAI.myanimation.Play(0,clip_name);
	}
	public void Fire(AnimationEvent e) {
		// Both the frame and the "layer,clip,event" string must match before a bullet is spawned.
		if(e.intParameter != wpnSkillInfo.frame_fire) return;
		if(e.stringParameter != "0,atk01,Fire") return;
		Vector3 fire_pos = (baseAI.ht_FirePoint[wpnSkillInfo.location] as GameObject).transform.position;
		ManagerBullet.Create(wpnSkillInfo.id_bullet, fire_pos, baseAI.Get_BulletNeed(), transform, null, null);
	}
	public void FireEffect(AnimationEvent e) {
		if(e.intParameter != wpnSkillInfo.frame_effect) return;
		if(e.stringParameter != "0,atk01,FireEffect") return;
		// Only one fire effect is created. Later calls reuse the stored one.
		if(effect_fire == null) effect_fire = baseAI.CreateEffect(0,wpnSkillInfo.effect_fire,false,wpnEffPos);
	}
	public void onAnimationEnd(int index,string clip_name) {
		switch(clip_name) {
			case "start":	state = 1; break;
			case "atk01":	break;
		}
	}
	public void Main() {}
}
