/*
 * Drives one enemy as a Unity component: it spawns and configures the enemy, runs a small state
 * machine each frame, and turns data-driven AI rules into attack animations and bullets. Init must
 * run before Start; it adds the companion BaseAI, loads the rule lists and registers the enemy in
 * the static ally_all list. Each Update applies any pending next_state in StateInit, runs the
 * behaviour for the current state, and then executes whatever action the rules queued in
 * now_action through Do_Action. Rules fire on timers (SetTimeAI) or on events such as range, hurt,
 * create and die (SetAI). Both paths pass level, term and priority checks before Set_Action rolls
 * the concrete skills. Animation events and callbacks from BaseAI feed back into next_state, and
 * death removes the enemy from the static lists and destroys it.
 */
using System;
using System.Collections.Generic;
using UnityScript.Lang;

[Serializable]
public class EnemyAI : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Enemies that have finished their debut and can be steered around or targeted; SetFaceDir
	/// uses it for spacing and FindClosest uses it for lookups. It is static, so it outlives scenes
	/// until Release clears it.
	/// </summary>
	[NonSerialized]
	public static System.Collections.Generic.List<EnemyAI> ally = new System.Collections.Generic.List<EnemyAI>();

	/// <summary>
	/// Every initialized enemy, including those still debuting; DisableAll and Turn_off_AllAI walk
	/// this list.
	/// </summary>
	[NonSerialized]
	public static System.Collections.Generic.List<EnemyAI> ally_all = new System.Collections.Generic.List<EnemyAI>();

	/// <summary>
	/// Event-driven rules, matched in SetAI against a check time and value.
	/// </summary>
	public System.Collections.Generic.List<AIINFO> list_ai_info = new System.Collections.Generic.List<AIINFO>();

	/// <summary>
	/// Rules checked on their own repeating timers in SetTimeAI.
	/// </summary>
	public System.Collections.Generic.List<TIMEAIINFO> list_timeai_info = new System.Collections.Generic.List<TIMEAIINFO>();

	public System.Collections.Generic.List<ENEMYAIINFO> enemyai_infos;

	public ENEMYROLEINFO enemyroleinfo;

	public BaseAI baseAI;

	public EM_ENEMYSTATE state = EM_ENEMYSTATE.none;

	public EM_ENEMYSTATE next_state = EM_ENEMYSTATE.trace;

	/// <summary>
	/// The pending action: count is how many skill rolls remain unexecuted, and priority gates
	/// whether a newer rule may replace it.
	/// </summary>
	public AIACTIONINFOPLUS now_action = new AIACTIONINFOPLUS();

	public int lv;

	public UnityEngine.Vector3 will_movedis;

	public bool bCanHurt = true;

	public UnityEngine.GameObject obj_model;

	public EnemyDebutMove debutmove;

	/// <summary>
	/// Given a block of 0.1 only when a range rule exists; Start starts it only if that block is
	/// positive, so without range rules the range check in trace never fires.
	/// </summary>
	private MYTIME mytime_checkdisai = new MYTIME();

	private MYTIME mytime_checkoutcamera = new MYTIME();

	/// <summary>
	/// Created only when the role has a trace delay; while it runs, Trace moves straight ahead
	/// without turning toward the target.
	/// </summary>
	private MYTIME mytime_tracedelay;

	private GM2GUITouchAI icon;

	private int iconwidth_shift;

	private int iconheight_shift;

	private int _type;

	private bool _atkTrace;

	private bool _atking;

	/// <summary>
	/// The role size squared; SetFaceDir only tests it for being positive before applying spacing
	/// from an ally.
	/// </summary>
	public float size_pow2;

	[NonSerialized]
	private static MyRandomList randomlist;

	[NonSerialized]
	public static int sKey;

	public MyRandomList tmplist;

	/// <summary>
	/// Set by GetScore; when non-empty, GoDie spawns it as an effect if no die animation plays.
	/// </summary>
	private string scoreEffect = string.Empty;

	public EnemyAI()
	{
	}

	/// <summary>
	/// Type 0 picks one of four random sides just outside the camera, type 1 picks a random point
	/// inside the view, and type 2 or any other value leaves the origin.
	/// </summary>
	public virtual UnityEngine.Vector3 GetEnemyCreatePos(int type)
	{
		UnityEngine.Vector3 pos = UnityEngine.Vector3.zero;
		switch (type)
		{
			case 0:
			{
				pos = Utility.Get_Pos_OutCamera(UnityEngine.Random.Range(0, 4), Global.TheCamera, 3, 3);
				break;
			}
			case 1:
			{
				pos = Utility.Get_RandomPos_InCamera(Global.TheCamera);
				break;
			}
			case 2:
			{
				break;
			}
		}
		return pos;
	}

	/// <summary>
	/// Must run before Start, which relies on baseAI, enemyroleinfo and the rule lists set here.
	/// Speeds are scaled and then capped: a move speed of 2 with a rate of 1.5 and a max of 2.5
	/// gives 3, which is clamped to 2.5. The "now" speeds are copied from the capped originals so
	/// both start equal.
	/// </summary>
	public virtual EnemyAI Init(int id, int lv, UnityEngine.Vector3 create_point, float plus_speed_rate)
	{
		if (randomlist == null) {
			randomlist = new MyRandomList();
			randomlist.Init(100);
		}
		this.baseAI = (BaseAI)this.gameObject.AddComponent(typeof(BaseAI));
		this.baseAI.Init(id, 1);
		this.baseAI.info_org.speed_move = this.baseAI.info_org.speed_move * plus_speed_rate;
		this.baseAI.info_org.speed_move = UnityEngine.Mathf.Min(this.baseAI.info_org.speed_move, this.baseAI.info_org.maxspeed_move);
		this.baseAI.info_org.speed_run = this.baseAI.info_org.speed_run * plus_speed_rate;
		this.baseAI.info_org.speed_run = UnityEngine.Mathf.Min(this.baseAI.info_org.speed_run, this.baseAI.info_org.maxspeed_run);
		this.baseAI.info_now.speed_move = this.baseAI.info_org.speed_move;
		this.baseAI.info_now.speed_run = this.baseAI.info_org.speed_run;
		this.baseAI.AnimationInit();
		this.baseAI.AreaInit();
		this.baseAI.FirePointInit();
		this.enemyroleinfo = ENEMYROLEINFO.GetData(id);
		this.baseAI.key = sKey++;
		this.gameObject.name = this.gameObject.name + "_key#" + this.baseAI.key;
		this.size_pow2 = this.enemyroleinfo.size * this.enemyroleinfo.size;
		// An x of -99 asks for a spawn position chosen from the role's show type instead of the
		// given point.
		if (create_point.x == -99) {
			this.transform.position = this.GetEnemyCreatePos(this.enemyroleinfo.showtype);
		}
		else {
			this.transform.position = create_point;
		}
		if (this.enemyroleinfo.trace_delay > 0) {
			this.mytime_tracedelay = new MYTIME();
			this.mytime_tracedelay.Set_Block(this.enemyroleinfo.trace_delay);
		}
		this.Get_ai_info(id);
		this.lv = lv;
		// This switches on the thousands digit of the id: 23456 / 1000 is 23, and 23 % 10 is 3, so
		// that enemy cannot hurt by contact.
		switch (id / 1000 % 10) {
			case 1:
			case 3:
			case 4:
			{
				this.bCanHurt = false;
				break;
			}
		}
		// This tests the ten-thousands digit; only ids whose digit there is not 1 get the
		// off-screen indicator component.
		if (id / 10000 % 10 != 1) {
			CheckOutCamera checkOutCamera = (CheckOutCamera)this.gameObject.AddComponent(typeof(CheckOutCamera));
			checkOutCamera.Init(Global.TheCamera, ManagerStage.self.Get_Icon(EM_STAGEICONTYPE.enemy), 0);
		}
		this._type = id / 1000;
		EnemyAI.ally_all.Add(this);
		return this;
	}

	/// <summary>
	/// Splits the rule rows by check type. Rules checked by seconds each get their own timer, and
	/// every other rule goes into list_ai_info. For ids whose value / 100000 equals 69 it returns
	/// at once, leaving enemyai_infos null and both rule lists empty, so no priority or level
	/// lookup is ever reached for them.
	/// </summary>
	public virtual void Get_ai_info(int id)
	{
		if (id / 100000 == 69) {
			return;
		}
		this.enemyai_infos = ENEMYAIINFO.Read(id);
		for (int i = 0; i < this.enemyai_infos.Count; i++) {
			AIINFO data = AIINFO.GetData(this.enemyai_infos[i].id);
			if (data.check_time == (int)EM_ENEMYAI_CHECKTIME.sec) {
				TIMEAIINFO timeAiInfo = new TIMEAIINFO();
				timeAiInfo.info = data;
				timeAiInfo.mytime.Set_Block(data.time_value);
				this.list_timeai_info.Add(timeAiInfo);
			}
			else {
				if (data.check_time == (int)EM_ENEMYAI_CHECKTIME.range) {
					this.mytime_checkdisai.Set_Block(0.1f);
				}
				this.list_ai_info.Add(data);
			}
		}
	}

	/// <summary>
	/// Chooses the first state. A child EnemyDebutMove takes priority; otherwise a "debut" clip, if
	/// present, plays with colliders off; otherwise the enemy idles when its move speed is 0 and
	/// traces when it is not. Debuting enemies join ally later, in StateInit. The rule timers
	/// started here are restarted when the debut ends.
	/// </summary>
	public virtual void Start()
	{
		this.state = EM_ENEMYSTATE.none;
		this.debutmove = (EnemyDebutMove)this.gameObject.GetComponentInChildren(typeof(EnemyDebutMove));
		if (this.debutmove) {
			this.debutmove.Init(this.gameObject, new CompilerGenerated.DebutMoveEndCall(this.onDebutMoveEnd));
			this.next_state = EM_ENEMYSTATE.debutmove;
			this.AnimationPlay("move", 1, true);
		}
		else if (this.baseAI.AnimationCheck(0, "debut", "enemy start")) {
			this.next_state = EM_ENEMYSTATE.debut;
			this.baseAI.ColliderEnabled(false);
			// The effect name is parsed as a number, and only a positive result schedules the
			// debut effect event at the role's effect frame.
			if (UnityBuiltins.parseInt(this.enemyroleinfo.effect_create) > 0) {
				this.baseAI.myanimation.Set_Event(0, "debut", "DebutEffect", this.enemyroleinfo.effect_frame, this.gameObject);
			}
			this.AnimationPlay("debut", 1, false);
		}
		else {
			if (this.baseAI.info_now.speed_move == 0) {
				this.next_state = EM_ENEMYSTATE.idle;
			}
			else {
				this.next_state = EM_ENEMYSTATE.trace;
			}
		}
		if (this.next_state != EM_ENEMYSTATE.debut && this.next_state != EM_ENEMYSTATE.debutmove && this._type != 6014) {
			EnemyAI.ally.Add(this);
		}
		if (DummyAI.self) {
			this.baseAI.myTarget = DummyAI.self.baseAI;
		}
		else {
			this.baseAI.myTarget = PlayerAI.self.baseAI;
		}
		if (this.enemyroleinfo.focus && this.baseAI.myTarget) {
			UnityEngine.Vector3 forward = this.baseAI.myTarget.transform.position - this.transform.position;
			forward.y = 0;
			this.transform.forward = forward.normalized;
		}
		this.baseAI.Set_ProcessHpCall(new CompilerGenerated.ProcessHpCall(this.onProcessHp));
		this.baseAI.Set_AnimationEndCall(0, new CompilerGenerated.AnimationEndCall(this.onAnimationEnd));
		this.baseAI.Set_RoleBehaviorEndCall(new CompilerGenerated.RoleBehaviorCall(this.onRoleBehaviorEnd));
		for (int i = 0; i < this.list_timeai_info.Count; i++) {
			this.list_timeai_info[i].mytime.Start();
		}
		if (this.mytime_checkdisai.block > 0) {
			this.mytime_checkdisai.Start();
		}
		this.mytime_checkoutcamera.Set_Block(0.5f);
		this.mytime_checkoutcamera.Start();
		if (this.mytime_tracedelay != null) {
			this.mytime_tracedelay.Start();
		}
		// A probability of exactly 100 always plays the sound; any other value is compared with
		// the next number from the shared random list.
		if (this.enemyroleinfo.sound_probability == 100 || this.enemyroleinfo.sound_probability >= EnemyAI.randomlist.GetNext()) {
			int sound_idx = 0;
			if (this.enemyroleinfo.sound_name.Length > 1) {
				sound_idx = UnityEngine.Random.Range(0, this.enemyroleinfo.sound_name.Length);
			}
			SoundManager.CreateOnceAudio(SoundPlay.Self.Get_Sound(this.enemyroleinfo.sound_name[sound_idx]), SoundManager.vol_sound, "EnemySound");
		}
	}

	/// <summary>
	/// The call order matters. A dead enemy is caught before any state work, StateInit must apply
	/// the pending transition before the switch reads state, and Do_Action runs last so rules
	/// chosen during this frame act in the same frame.
	/// </summary>
	public virtual void Update()
	{
		if (UnityEngine.Time.timeScale == 0) {
			return;
		}
		if (this.Check_Die()) {
			return;
		}
		this.StateInit();
		switch (this.state) {
			case EM_ENEMYSTATE.debut:
			{
				break;
			}
			case EM_ENEMYSTATE.trace:
			{
				this.Trace();
				// Range rules receive the squared distance to the target, not the plain distance.
				if (this.mytime_checkdisai.CheckEnd(true) == MyTimeState.End && this.baseAI.myTarget) {
					this.SetAI(EM_ENEMYAI_CHECKTIME.range, (this.baseAI.myTarget.transform.position - this.transform.position).sqrMagnitude);
				}
				this.SetTimeAI();
				break;
			}
			case EM_ENEMYSTATE.attack:
			{
				if (this._atkTrace) {
					this.SetFaceDir(true);
				}
				this.SetTimeAI();
				break;
			}
			case EM_ENEMYSTATE.collider:
			{
				this.SetFaceDir(true);
				this.SetTimeAI();
				break;
			}
			default:
			{
				// Idle and other states still run timed rules, but die and debutmove do not.
				if (this.state != EM_ENEMYSTATE.die && this.state != EM_ENEMYSTATE.debutmove) {
					this.SetTimeAI();
				}
				break;
			}
		}
		this.Do_Action();
	}

	/// <summary>
	/// Contact with the target only matters while tracing and while no role skill is active; the
	/// state change waits until the next StateInit.
	/// </summary>
	public virtual void TriggerEnter(UnityEngine.Collider other)
	{
		if (this.baseAI == null) {
			return;
		}
		if (this.baseAI.rb_skill && this.baseAI.rb_skill.enabled) {
			return;
		}
		if (this.baseAI.myTarget == null) {
			return;
		}
		if (this.state != EM_ENEMYSTATE.trace) {
			return;
		}
		if (other.gameObject == this.baseAI.myTarget.gameObject && this.bCanHurt) {
			this.next_state = EM_ENEMYSTATE.collider;
		}
	}

	/// <summary>
	/// Leaving the target returns to trace, even when the collider state is still only pending.
	/// </summary>
	public virtual void TriggerExit(UnityEngine.Collider other)
	{
		if (this.baseAI == null || this.baseAI.myTarget == null) {
			return;
		}
		if (other.gameObject == this.baseAI.myTarget.gameObject && this.bCanHurt && (this.state == EM_ENEMYSTATE.collider || this.next_state == EM_ENEMYSTATE.collider)) {
			this.next_state = EM_ENEMYSTATE.trace;
		}
	}

	/// <summary>
	/// Records the requested name, speed and flag in apinfo_now so onAnimationEnd can replay the
	/// clip. With dependAnimationIdx set, a two-digit suffix is tried first: "move" with index 3
	/// becomes "move03" if that clip exists, otherwise plain "move" is played. Returns false when
	/// there is no animation component or a role skill is running.
	/// </summary>
	public virtual bool AnimationPlay(string clip_name, float speed, bool dependAnimationIdx)
	{
		bool played;
		if (this.baseAI.myanimation == null) {
			played = false;
		}
		else {
			if (this.baseAI.rb_skill && this.baseAI.rb_skill.enabled) {
				played = false;
			}
			else {
				this.baseAI.apinfo_now.name = clip_name;
				this.baseAI.apinfo_now.speed = speed;
				this.baseAI.apinfo_now.depend = dependAnimationIdx;
				if (dependAnimationIdx) {
					string combined_name = clip_name + this.baseAI.animation_name_idx.ToString("00");
					if (this.baseAI.myanimation.AnimationCheck(0, combined_name, "enemyAI - AnimationPlay")) {
						clip_name = combined_name;
					}
				}
				this.baseAI.myanimation.Set_AnimationSpeed(0, clip_name, speed, 1);
				this.baseAI.myanimation.Play(0, clip_name);
				played = true;
			}
		}
		return played;
	}

	/// <summary>
	/// Called by EnemyDebutMove when its move finishes. A debut clip that actually plays leads into
	/// the debut state; if the clip is missing or blocked, the enemy goes straight to idle or trace
	/// based on move speed.
	/// </summary>
	public virtual void onDebutMoveEnd()
	{
		if (this.baseAI.AnimationCheck(0, "debut", "enemy start")) {
			if (this.AnimationPlay("debut", 1, false)) {
				this.next_state = EM_ENEMYSTATE.debut;
				this.baseAI.ColliderEnabled(false);
			}
			else if (this.baseAI.info_now.speed_move == 0) {
				this.next_state = EM_ENEMYSTATE.idle;
			}
			else {
				this.next_state = EM_ENEMYSTATE.trace;
			}
		}
		else if (this.baseAI.info_now.speed_move == 0) {
			this.next_state = EM_ENEMYSTATE.idle;
		}
		else {
			this.next_state = EM_ENEMYSTATE.trace;
		}
	}

	/// <summary>
	/// An animation event handler that filters on the owner object, the frame and the
	/// "index,clip,function" tag, so events from other objects or clips are ignored.
	/// </summary>
	public virtual void DebutEffect(UnityEngine.AnimationEvent @event)
	{
		if (@event.objectReferenceParameter != this.gameObject) {
			return;
		}
		if (@event.intParameter == this.enemyroleinfo.effect_frame && @event.stringParameter == "0,debut,DebutEffect") {
			this.baseAI.CreateEffect(0, this.enemyroleinfo.effect_create, false);
		}
	}

	/// <summary>
	/// Applies next_state at most once per frame and then resets it to none. Leaving debut or
	/// debutmove for anything other than debut turns colliders on, fires the create rules, adds the
	/// enemy to ally, and restarts the rule timers. The debutmove to debut step skips this so it
	/// happens only when the debut ends.
	/// </summary>
	public virtual void StateInit()
	{
		if (this.next_state != EM_ENEMYSTATE.none) {
			EM_ENEMYSTATE prevState = this.state;
			switch (prevState) {
				case EM_ENEMYSTATE.debutmove:
				case EM_ENEMYSTATE.debut:
				{
					if (this.next_state == EM_ENEMYSTATE.debut) {
						break;
					}
					this.baseAI.ColliderEnabled(true);
					this.SetAI(EM_ENEMYAI_CHECKTIME.create, 0);
					if (this._type != 6014) {
						EnemyAI.ally.Add(this);
					}
					for (int i = 0; i < this.list_timeai_info.Count; i++) {
						this.list_timeai_info[i].mytime.Start();
					}
					break;
				}
			}
			this.state = this.next_state;
			this.next_state = EM_ENEMYSTATE.none;
			if (state == EM_ENEMYSTATE.idle) {
				if (this.baseAI.AnimationCheck(0, "wait", "enemy stateinit")) {
					this.AnimationPlay("wait", 1, true);
				}
			}
			else if (state == EM_ENEMYSTATE.trace) {
				this.AnimationPlay("move", this.baseAI.info_now.speed_move, true);
			}
			else if (state == EM_ENEMYSTATE.collider) {
				// Collider state reuses the move clip but plays it at the maximum run speed.
				this.AnimationPlay("move", this.baseAI.info_now.maxspeed_run, true);
			}
		}
	}

	/// <summary>
	/// Steers by blending the current forward with the raw offset to the target by trace_rate. The
	/// offset is not normalized, so a distant target dominates: with rate 0.5, a forward of (0,0,1)
	/// and an offset of (4,0,0) the result is (2,0,0.5). Unless ignoreally is set, every ally at
	/// least as large as this one adds a repulsion from LenardJones. Returns the steering vector,
	/// or zero while a role skill runs.
	/// </summary>
	public virtual UnityEngine.Vector3 SetFaceDir(bool ignoreally)
	{
		UnityEngine.Vector3 force;
		if (this.baseAI.rb_skill && this.baseAI.rb_skill.enabled) {
			force = UnityEngine.Vector3.zero;
		}
		else {
			this.will_movedis = UnityEngine.Vector3.zero;
			if (this.baseAI.myTarget) {
				this.will_movedis = this.baseAI.myTarget.transform.position - this.transform.position;
			}
			this.will_movedis.y = 0;
			float trace_rate = this.enemyroleinfo.trace_rate;
			UnityEngine.Vector3 dir = (this.transform.forward) * (1 - trace_rate) + (this.will_movedis) * (trace_rate);
			if (!ignoreally) {
				for (int i = 0; i < EnemyAI.ally.Count; i++) {
					if (EnemyAI.ally[i] && EnemyAI.ally[i] != this) {
						if (EnemyAI.ally[i].enemyroleinfo.size < this.enemyroleinfo.size) {
							continue;
						}
						if (EnemyAI.ally[i].size_pow2 > 0) {
							dir += this.LenardJones(EnemyAI.ally[i].transform.position, EnemyAI.ally[i].enemyroleinfo.size);
						}
					}
				}
			}
			UnityEngine.Vector3 look_pos = this.transform.position + dir;
			this.transform.LookAt(look_pos);
			force = dir;
		}
		return force;
	}

	/// <summary>
	/// Moves along the steering direction at move speed each frame. Trace type 1 switches to the
	/// target's own move speed, capped by this enemy's max, once the last measured offset is 5
	/// units or less.
	/// </summary>
	public virtual void Trace()
	{
		if (this.baseAI.rb_skill && this.baseAI.rb_skill.enabled) {
			return;
		}
		if (this.baseAI.myTarget == null) {
			return;
		}
		UnityEngine.Vector3 dir;
		bool delay_over = true;
		if (this.mytime_tracedelay != null) {
			if (this.mytime_tracedelay.CheckEnd(false) == MyTimeState.Run) {
				delay_over = false;
			}
		}
		if (delay_over) {
			dir = this.SetFaceDir(false);
		}
		else {
			dir = this.transform.forward;
		}
		float speed = this.baseAI.info_now.speed_move;
		switch (this.enemyroleinfo.trace_type) {
			case 1:
			{
				if (!(this.will_movedis.magnitude > 5.0F))
				{
					speed = this.baseAI.myTarget.info_now.speed_move;
					speed = UnityEngine.Mathf.Min(speed, this.baseAI.info_now.maxspeed_move);
				}
				break;
			}
		}
		this.transform.position = this.transform.position + (dir.normalized) * (speed) * (UnityEngine.Time.deltaTime);
	}

	/// <summary>
	/// A repulsion that falls off with squared planar distance: an ally 1 unit away with size 2
	/// gives 2 / 20 = 0.1. When the enemies nearly overlap (20 times the squared distance is 0.01
	/// or less), the divisor becomes 4, so the push is size / 4 instead of dividing by almost zero.
	/// </summary>
	public virtual UnityEngine.Vector3 LenardJones(UnityEngine.Vector3 target, float size)
	{
		UnityEngine.Vector3 away = this.transform.position - target;
		away.y = 0;
		float falloff = away.sqrMagnitude * 20;
		if (!(falloff > 0.0100000007F)) {
			falloff = 4;
		}
		return away.normalized * (size / falloff);
	}

	/// <summary>
	/// An assign-animation behavior only restores the move clip; any other behavior ending returns
	/// to trace.
	/// </summary>
	public virtual void onRoleBehaviorEnd(int behavior)
	{
		if (behavior == (int)EM_SKILL_BEHAVIOR.assignAnimation) {
			this.AnimationPlay("move", this.baseAI.info_now.speed_move, true);
		}
		else {
			this.next_state = EM_ENEMYSTATE.trace;
		}
	}

	/// <summary>
	/// The debut end leads to idle or trace, and jump and dash clips are ignored. The die clip ends
	/// in the score effect, any last action and destruction. When an attack clip ends, the range
	/// rules are re-checked at the current squared distance; the same clip replays only if a new
	/// action was chosen and no role behavior is running, and otherwise the enemy goes back to
	/// trace.
	/// </summary>
	public virtual void onAnimationEnd(int index, string clip_name)
	{
		if (clip_name == "debut") {
			if (this.baseAI.info_now.speed_move == 0) {
				this.next_state = EM_ENEMYSTATE.idle;
			}
			else {
				this.next_state = EM_ENEMYSTATE.trace;
			}
			return;
		}
		else {
			if (clip_name == "jump_start" || clip_name == "jump_end" || clip_name == "dash_start" || clip_name == "dash_loop" || clip_name == "dash_end") {
				return;
			}
			else if (clip_name == "die") {
				this.baseAI.CreateScoreEffect();
				this.Do_Action();
				this.DeleteObj();
				return;
			}
			else {
				bool replay = true;
				if (clip_name.Contains("atk")) {
					replay = this.baseAI.myTarget && this.SetAI(EM_ENEMYAI_CHECKTIME.range, (this.baseAI.myTarget.transform.position - this.transform.position).sqrMagnitude);
					if (this.baseAI.Get_RoleBehaviorType() != EM_SKILL_BEHAVIOR.none) {
						replay = false;
					}
					if (!replay) {
						this.next_state = EM_ENEMYSTATE.trace;
					}
				}
				else {
					if (this.state == EM_ENEMYSTATE.attack) {
						if (this.baseAI.info_now.speed_move == 0) {
							this.next_state = EM_ENEMYSTATE.idle;
						}
						else {
							this.next_state = EM_ENEMYSTATE.trace;
						}
					}
				}
				if (replay) {
					this.AnimationPlay(this.baseAI.apinfo_now.name, this.baseAI.apinfo_now.speed, this.baseAI.apinfo_now.depend);
				}
			}
		}
	}

	/// <summary>
	/// A negative value_hp is damage and a positive one is healing. The call is ignored when the
	/// script is disabled, the area is already at 0 hp, or the area is inactive, and damage is also
	/// ignored while an invincible behavior runs. Only the death of area 0 removes the enemy from
	/// both static lists; Check_Die decides when the whole enemy dies.
	/// </summary>
	public virtual void onProcessHp(int area, float value_hp, int effect_die_type, string effect_die, UnityEngine.Transform hitter)
	{
		if (!this.enabled) {
			return;
		}
		if (this.baseAI.info_now.list_areainfo[area].hp <= 0) {
			return;
		}
		if (!this.baseAI.IsAreaActive(area)) {
			return;
		}
		bool hurtable = true;
		if (value_hp < 0 && this.baseAI.rb_skill && this.baseAI.rb_skill.Get_RBType() == EM_SKILL_BEHAVIOR.invincible) {
			hurtable = false;
		}
		if (hurtable) {
			this.baseAI.info_now.list_areainfo[area].hp = (int)(this.baseAI.info_now.list_areainfo[area].hp + value_hp);
			if (value_hp < 0) {
				this.baseAI.Set_AreaHurt(area, (int)value_hp);
				this.SetAI(EM_ENEMYAI_CHECKTIME.self_hurt, area);
				if (this.baseAI.info_now.list_areainfo[area].hp <= 0) {
					this.baseAI.Set_DieType(area, effect_die_type, effect_die);
					this.Do_Action();
					if (area == 0) {
						EnemyAI.ally.Remove(this);
						EnemyAI.ally_all.Remove(this);
					}
				}
				else {
					UnityEngine.Vector3 area_pos = this.baseAI.list_rolearea[area].transform.position;
					UnityEngine.Vector3 to_hitter = hitter.position - area_pos;
					float limit = 0.0100000007F;
					// Skipped when the hitter sits within 0.01 of the area on every axis, where no
					// direction can be formed.
					if (UnityEngine.Mathf.Abs(to_hitter.x) > limit || UnityEngine.Mathf.Abs(to_hitter.y) > limit || !(UnityEngine.Mathf.Abs(to_hitter.z) <= limit)) {
						// The ray starts 10 units out toward the hitter and points back, so a
						// length of 11 reaches the area's collider surface on the hitter's side.
						UnityEngine.Ray ray = new UnityEngine.Ray(area_pos + (to_hitter.normalized * 10), -to_hitter);
						UnityEngine.RaycastHit raycastHit;
						this.baseAI.list_rolearea[area].transform.collider.Raycast(ray, out raycastHit, 11);
						UnityEngine.Vector3 point = raycastHit.point;
						// A default hit point of zero means the ray missed, so the particle falls
						// back to the area's position.
						if (point == UnityEngine.Vector3.zero) {
							point = this.baseAI.list_rolearea[area].transform.position;
						}
						ManagerEffect.Self.CreateParticle(5, 15, point, this.baseAI.info_now.list_areainfo[area].effect_hurt);
					}
				}
			}
		}
	}

	/// <summary>
	/// Each expired timer restarts through CheckEnd(true). A failed level, term or priority check
	/// stops the scan for this frame, so later timers wait for the next frame.
	/// </summary>
	public virtual void SetTimeAI()
	{
		for (int i = 0; i < this.list_timeai_info.Count; i++) {
			if (this.list_timeai_info[i].mytime.CheckEnd(true) == MyTimeState.End) {
				if (!this.Check_AI_Level(this.list_timeai_info[i].info.id)) {
					break;
				}
				if (!this.CheckTerm(this.list_timeai_info[i].info)) {
					break;
				}
				if (!this.Check_AI_Priority(this.list_timeai_info[i].info.id)) {
					break;
				}
				this.Set_Action(this.list_timeai_info[i].info);
			}
		}
	}

	/// <summary>
	/// Tries the event rules in list order and stops at the first one whose Set_Action succeeds,
	/// returning true. Returns false when the script is disabled or no rule acts.
	/// </summary>
	public virtual bool SetAI(EM_ENEMYAI_CHECKTIME checktime, float time_value)
	{
		if (!this.enabled) {
			return false;
		}
		for (int i = 0; i < this.list_ai_info.Count; i++) {
			if (!this.HaveTime(this.list_ai_info[i].check_time, this.list_ai_info[i].time_value, (int)checktime, time_value)) {
				continue;
			}
			if (!this.Check_AI_Level(this.list_ai_info[i].id)) {
				continue;
			}
			if (!this.CheckTerm(this.list_ai_info[i])) {
				continue;
			}
			if (!this.Check_AI_Priority(this.list_ai_info[i].id)) {
				continue;
			}
			if (this.Set_Action(this.list_ai_info[i])) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Range rules match when their value is at least the given squared distance: a value of 9
	/// matches a target 2 units away, since 2 squared is 4. All other check types need an exact
	/// value match.
	/// </summary>
	public virtual bool HaveTime(int aitime, float aitime_value, int checktime, float checktime_value)
	{
		if (aitime == checktime) {
			if (aitime == (int)EM_ENEMYAI_CHECKTIME.range) {
				return !(aitime_value < checktime_value);
			}
			return aitime_value == checktime_value;
		}
		return false;
	}

	/// <summary>
	/// All terms must pass, and the scan stops at the first failure. A rule with no terms returns
	/// false. Passing an hpreduce2 term also clears that area's accumulated hurt.
	/// </summary>
	public virtual bool CheckTerm(AIINFO ai_info)
	{
		bool pass = false;
		for (int i = 0; i < ai_info.terminfo.Length; i++) {
			AITERMINFO term = ai_info.terminfo[i];
			switch ((EM_ENEMYAI_CHECKTERM)term.term_select) {
				case EM_ENEMYAI_CHECKTERM.none:
				{
					pass = true;
					break;
				}
				case EM_ENEMYAI_CHECKTERM.rate_hp:
				{
					pass = this.CheckTermValue(this.baseAI.info_now.list_areainfo[term.select_area].hp, term.decide_value, term.symbol);
					break;
				}
				case EM_ENEMYAI_CHECKTERM.rate_hpreduce1:
				{
					pass = this.CheckTermValue(this.baseAI.Get_AreaHeapHurtRate_NoClear(term.select_area), term.decide_value, term.symbol);
					break;
				}
				case EM_ENEMYAI_CHECKTERM.rate_hpreduce2:
				{
					pass = this.CheckTermValue(this.baseAI.Get_AreaHeapHurtRate_Clear(term.select_area), term.decide_value, term.symbol);
					if (pass) {
						this.baseAI.ClearHeapHurt(term.select_area);
					}
					break;
				}
				case EM_ENEMYAI_CHECKTERM.state:
				{
					if (this.baseAI.rb_skill && (int)this.baseAI.rb_skill.Get_RBType() == term.decide_value) {
						pass = true;
					}
					break;
				}
			}
			if (!pass) {
				break;
			}
		}
		return pass;
	}

	/// <summary>
	/// An unknown symbol never matches.
	/// </summary>
	public virtual bool CheckTermValue(float compare_value, float term_value, int symbol)
	{
		bool match = false;
		switch ((MathSymbol)symbol) {
			case MathSymbol.Equal:
			{
				if (compare_value == term_value) {
					match = true;
				}
				break;
			}
			case MathSymbol.BigEqual:
			{
				if (!(compare_value < term_value)) {
					match = true;
				}
				break;
			}
			case MathSymbol.LessEqual:
			{
				if (!(compare_value > term_value)) {
					match = true;
				}
				break;
			}
		}
		return match;
	}

	/// <summary>
	/// A lower number wins: a new rule is accepted only when no action is pending or its priority
	/// is below the pending one. The priority is stored before Set_Action runs, so it remains even
	/// if Set_Action then declines.
	/// </summary>
	public virtual bool Check_AI_Priority(int id)
	{
		int priority = this.Get_AI_Priority(id);
		bool accepted;
		if (this.now_action.count == 0 || this.now_action.priority > priority) {
			this.now_action.priority = priority;
			this.now_action.used = true;
			accepted = true;
		}
		else {
			accepted = false;
		}
		return accepted;
	}

	public virtual bool Check_AI_Level(int id)
	{
		return this.lv >= this.Get_AI_Level(id);
	}

	/// <summary>
	/// Returns -1 when the id is not among the loaded rules; Get_AI_Level does the same.
	/// </summary>
	public virtual int Get_AI_Priority(int id)
	{
		for (int i = 0; i < this.enemyai_infos.Count; i++) {
			if (this.enemyai_infos[i].id == id) {
				return this.enemyai_infos[i].priority;
			}
		}
		return -1;
	}

	public virtual int Get_AI_Level(int id)
	{
		for (int i = 0; i < this.enemyai_infos.Count; i++) {
			if (this.enemyai_infos[i].id == id) {
				return this.enemyai_infos[i].lv;
			}
		}
		return -1;
	}

	/// <summary>
	/// Declines while an attack clip is current and the stored priority is positive. Otherwise it
	/// rolls reply times from 0 to 99 against cumulative probabilities: with 30 and 70, a roll of
	/// 45 skips the first (30) and takes the second (100). A roll above the total adds nothing for
	/// that repetition, and it returns true only if at least one skill was picked.
	/// </summary>
	public virtual bool Set_Action(AIINFO info)
	{
		bool acted;
		if (this.baseAI.apinfo_now.name.Contains("atk") && this.now_action.priority > 0) {
			acted = false;
		}
		else {
			this.now_action.count = info.reply;
			this.now_action.list_action = info.list_action;
			this.now_action.list_weaponskillinfo.Clear();
			this.now_action.list_effectinfo.Clear();
			for (int i = 0; i < this.now_action.count; i++) {
				int roll = UnityEngine.Random.Range(0, 100);
				int chance_sum = 0;
				for (int j = 0; j < this.now_action.list_action.Count; j++) {
					chance_sum += this.now_action.list_action[j].probability;
					if (chance_sum >= roll) {
						WEAPONSKILLINFO data = WEAPONSKILLINFO.GetData(this.now_action.list_action[j].action);
						this._atkTrace = data.trace;
						this.now_action.list_weaponskillinfo.Add(data);
						if (UnityBuiltins.parseInt(data.effect_fire) > 0) {
							this.now_action.list_effectinfo.Add(data);
						}
						break;
					}
				}
			}
			if (this.now_action.list_weaponskillinfo.Count == 0) {
				acted = false;
			}
			else {
				acted = true;
			}
		}
		return acted;
	}

	/// <summary>
	/// An action with positive priority is dropped while a role skill runs. Either way count
	/// resets, so each queued action runs at most once.
	/// </summary>
	public virtual void Do_Action()
	{
		if (this.now_action.count == 0) {
			return;
		}
		if (this.now_action.priority > 0 && this.baseAI.rb_skill && this.baseAI.rb_skill.enabled) {
			this.now_action.count = 0;
		}
		else {
			for (int i = 0; i < this.now_action.list_weaponskillinfo.Count; i++) {
				this.AttackInit(this.now_action.list_weaponskillinfo[i]);
			}
			this.now_action.count = 0;
		}
	}

	/// <summary>
	/// Animated skills register Fire and, when the effect parses as positive, FireEffect events on
	/// their "atkNN" clip, and the bullet is then fired by Fire. Skills without animation fire
	/// immediately. If several animated skills start together, the last one's clip is the one left
	/// playing.
	/// </summary>
	public virtual void AttackInit(WEAPONSKILLINFO weaponskillinfo)
	{
		if (weaponskillinfo.animation > 0) {
			if (this.next_state == EM_ENEMYSTATE.attack) {
				UnityEngine.Debug.Log("*second atk");
			}
			string atkName = "atk" + weaponskillinfo.animation.ToString("00");
			this.baseAI.myanimation.Set_Event(0, atkName, "Fire", weaponskillinfo.frame_fire, this.gameObject);
			if (UnityBuiltins.parseInt(weaponskillinfo.effect_fire) > 0) {
				this.baseAI.myanimation.Set_Event(0, atkName, "FireEffect", weaponskillinfo.frame_effect, this.gameObject);
			}
			this.AnimationPlay(atkName, weaponskillinfo.speed * this.baseAI.speed_atkrate, weaponskillinfo.dependAnimationIdx);
			this.next_state = EM_ENEMYSTATE.attack;
			return;
		}
		else {
			this.FireBullet(weaponskillinfo);
			return;
		}
	}

	/// <summary>
	/// Matches the event frame and the "0,atkNN,Fire" tag against the queued skills and removes the
	/// match so each skill fires once. Mismatches are logged, and it returns null when nothing
	/// matches.
	/// </summary>
	public virtual WEAPONSKILLINFO Check_FireEvent(int frame_fire, string name_fire)
	{
		System.Collections.Generic.List<WEAPONSKILLINFO> list = this.now_action.list_weaponskillinfo;
		WEAPONSKILLINFO result = null;
		for (int i = 0; i < list.Count; i++) {
			string atkName = "atk" + list[i].animation.ToString("00");
			if (list[i].frame_fire != frame_fire || "0," + atkName + ",Fire" != name_fire) {
				UnityEngine.Debug.Log("*skill count : " + list.Count + ", skill index : " + i + ", skill id : " + list[i].id);
				UnityEngine.Debug.Log("*skill frame : " + list[i].frame_fire + ", check frame : " + frame_fire + ", atk name : " + atkName + ", check name : " + name_fire);
			}
			else {
				result = list[i];
				list.RemoveAt(i);
				return result;
			}
		}
		return null;
	}

	public virtual WEAPONSKILLINFO Check_EffectEvent(int frame, string name)
	{
		System.Collections.Generic.List<WEAPONSKILLINFO> list = this.now_action.list_effectinfo;
		WEAPONSKILLINFO result = null;
		for (int i = 0; i < list.Count; i++) {
			string atkName = "atk" + list[i].animation.ToString("00");
			if (list[i].frame_effect != frame || "0," + atkName + ",FireEffect" != name) {
				continue;
			}
			result = list[i];
			list.RemoveAt(i);
			return result;
		}
		return null;
	}

	public virtual void Fire(UnityEngine.AnimationEvent @event)
	{
		this.FireBullet(this.Check_FireEvent(@event.intParameter, @event.stringParameter));
	}

	/// <summary>
	/// A null skill does nothing; a missing fire point falls back to the enemy's own position.
	/// </summary>
	public virtual void FireBullet(WEAPONSKILLINFO wpnskillinfo)
	{
		if (wpnskillinfo != null) {
			UnityEngine.GameObject firePoint = this.baseAI.ht_FirePoint[wpnskillinfo.location] as UnityEngine.GameObject;
			UnityEngine.Vector3 fire_pos;
			if (firePoint == null) {
				fire_pos = this.transform.position;
			}
			else {
				fire_pos = firePoint.transform.position;
			}
			ManagerBullet.Create(wpnskillinfo.id_bullet, fire_pos, this.baseAI.Get_BulletNeed(), this.transform, null, null);
		}
	}

	public virtual void FireEffect(UnityEngine.AnimationEvent @event)
	{
		WEAPONSKILLINFO skill = this.Check_EffectEvent(@event.intParameter, @event.stringParameter);
		if (skill != null) {
			this.baseAI.CreateEffect(0, skill.effect_fire, false);
		}
	}

	/// <summary>
	/// Enables every die component each frame. The enemy counts as dead once the die components
	/// number at least as many as the hit areas.
	/// </summary>
	public virtual bool Check_Die()
	{
		for (int i = 0; i < this.baseAI.list_roledie.Count; i++) {
			if (!this.baseAI.list_roledie[i].enabled) {
				this.baseAI.list_roledie[i].enabled = true;
			}
		}
		bool dead;
		if (this.baseAI.list_roledie.Count >= this.baseAI.info_now.list_areainfo.Count) {
			this.GoDie();
			dead = true;
		}
		else {
			dead = false;
		}
		return dead;
	}

	/// <summary>
	/// The behavior, colliders and bullets are shut down before the wave manager is told and the
	/// die rules run. Without a die clip the object is destroyed at once; otherwise the script
	/// disables itself and onAnimationEnd finishes the job.
	/// </summary>
	public virtual void GoDie()
	{
		this.baseAI.ForceEndRB();
		this.baseAI.enabled = false;
		this.baseAI.ColliderEnabled(false);
		this.baseAI.DestroyBullet();
		ManagerEnemyWave.self.EnemyDie(this);
		this.SetAI(EM_ENEMYAI_CHECKTIME.die, 0);
		if (!this.baseAI.IsPlay(0, "die")) {
			if (this.scoreEffect.Length > 0) {
				this.baseAI.CreateEffect(0, this.scoreEffect, false);
			}
			this.Do_Action();
			this.DeleteObj();
		}
		else {
			this.enabled = false;
		}
	}

	/// <summary>
	/// A new target makes the enemy re-enter trace, but not during a debut, where StateInit handles
	/// the transition.
	/// </summary>
	public virtual void Set_Target(BaseAI new_target)
	{
		if (this.baseAI.myTarget != new_target) {
			this.baseAI.myTarget = new_target;
			if (this.state != EM_ENEMYSTATE.debut && this.state != EM_ENEMYSTATE.debutmove) {
				this.next_state = EM_ENEMYSTATE.trace;
			}
		}
	}

	public virtual void DeleteObj()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void Disable()
	{
		this.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Only timed rules are cleared; event rules in list_ai_info still respond through SetAI.
	/// </summary>
	public virtual void Turn_off_AI()
	{
		this.list_timeai_info.Clear();
	}

	/// <summary>
	/// A lucky player doubles the score and sets a fixed effect name. Otherwise a score above 1
	/// sets the name to 900 plus the score, so a score of 5 gives "905". A score of 0 leaves
	/// scoreEffect untouched.
	/// </summary>
	public virtual int GetScore()
	{
		int score = this.baseAI.info_now.score;
		int result;
		if (score == 0) {
			result = 0;
		}
		else {
			if (PlayerAI.self && PlayerAI.self.IsLucky()) {
				score *= 2;
				this.scoreEffect = "097";
			}
			if (this.scoreEffect.Length <= 0 && score > 1) {
				this.scoreEffect = (900 + score).ToString();
			}
			result = score;
		}
		return result;
	}

	public static void DisableAll()
	{
		for (int i = 0; i < EnemyAI.ally_all.Count; i++) {
			if (EnemyAI.ally_all[i]) {
				EnemyAI.ally_all[i].Disable();
			}
		}
	}

	public static void Turn_off_AllAI()
	{
		for (int i = 0; i < EnemyAI.ally_all.Count; i++) {
			if (EnemyAI.ally_all[i]) {
				EnemyAI.ally_all[i].Turn_off_AI();
			}
		}
	}

	/// <summary>
	/// The lists are static, so they must be cleared between stages or they keep destroyed enemies.
	/// </summary>
	public static void Release()
	{
		EnemyAI.ally.Clear();
		EnemyAI.ally_all.Clear();
	}

	/// <summary>
	/// Compares squared distances, so dis_term is a squared limit: pass 9 to accept enemies within
	/// 3 units. The first non-null entry seeds the search, and the loop then checks the entries
	/// from index 1 onward.
	/// </summary>
	public static BaseAI FindClosest(UnityEngine.Vector3 pos_target, float dis_term)
	{
		if (EnemyAI.ally.Count == 0) {
			return null;
		}
		EnemyAI enemyAI = EnemyAI.ally.Find(e => e != null);
		if (enemyAI == null) {
			return null;
		}
		float closest_dis = (enemyAI.transform.position - pos_target).sqrMagnitude;
		for (int i = 1; i < EnemyAI.ally.Count; i++) {
			if (EnemyAI.ally[i] == null) {
				continue;
			}
			float dis = (EnemyAI.ally[i].transform.position - pos_target).sqrMagnitude;
			if (closest_dis > dis) {
				closest_dis = dis;
				enemyAI = EnemyAI.ally[i];
			}
		}
		if (closest_dis > dis_term) {
			return null;
		}
		return enemyAI.baseAI;
	}
}
