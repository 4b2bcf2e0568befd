/*
 * Holds the movement components that BulletAI adds to a bullet, one per move type. Each moves or
 * reshapes its own transform every frame from speed. They include straight flight, a three-point
 * arc, a beam stretched along local z, a scale-growing nova, stepping on animation end, following
 * a transform, and steering toward the nearest enemy or the player. BulletAI calls
 * CollideRightTarget when a skill hits; only the Connect beam reacts to it.
 */
using UnityEngine;
public class BulletMove_Base: MonoBehaviour {
	public float speed;
	public virtual void CollideRightTarget(){}
}
public class BulletMove_Line: BulletMove_Base {
	public void Update () {
		transform.position += transform.forward * speed * Time.deltaTime;
	}
}
public class BulletMove_Curve: BulletMove_Base {
	public bool bGoal;
	public float total_movedis;
	public float now_movedis;
	public Vector3[] cp;
	System.Action end_call;
	public BulletMove_Curve() {
		cp  = new Vector3[3];
	}
	public void Init(Vector3 start_pos,Vector3 end_pos,float speed,float height) {
		cp[0] = start_pos;
		cp[2] = end_pos;
		cp[1] = (cp[0] + cp[2])/2;
		cp[1].y += height;
		// The length is the straight distance from the start to the raised midpoint, not the arc
		// length. For example, start (0,0,0), end (10,0,0) and height 5 give cp[1] = (5,5,0) and a
		// length of about 7.07, so speed 7.07 reaches the end in one second.
		total_movedis = (cp[0]-cp[1]).magnitude;
		this.speed = speed;
	}
	public void Start() {
	}
	public void Update () {
		if(!bGoal) {
			now_movedis += speed * Time.deltaTime;
			if(now_movedis >= total_movedis) {
				now_movedis = total_movedis;
				bGoal = true;
				if(end_call != null) end_call();
			}
			// percent is clamped at 1 by the check above, so the last frame sits exactly on the
			// end point.
			float percent = now_movedis/total_movedis;
			transform.position = MyMath.PointOnCubic2(cp,percent);
		}
	}
	public void Set_EndCall(System.Action fun) {
		end_call = fun;
	}
}
public class BulletMove_Curve2: BulletMove_Base {
	public bool bGoal;
	public float total_movedis;
	public float now_movedis;
	public Vector3[] cp;
	System.Action end_call;
	public BulletMove_Curve2() {
		cp  = new Vector3[3];
	}
	public void Init(Vector3 start_pos,Vector3 end_pos,float speed,float height) {
		cp[0] = start_pos;
		cp[2] = end_pos;
		cp[1] = (cp[0] + cp[2])/2;
		cp[1].y += height;
		total_movedis = (cp[0]-cp[1]).magnitude;
		this.speed = speed;
	}
	public void Start() {
	}
	public void Update() {
		if(!bGoal) {
			now_movedis += speed * Time.deltaTime;
			if(now_movedis >= total_movedis) {
				now_movedis = total_movedis;
				bGoal = true;
				if(end_call != null) end_call();
			}
			float percent = now_movedis/total_movedis;
			Vector3 org_pos = MyMath.PointOnCubic2(cp,percent);
			// Unlike BulletMove_Curve, the bullet turns to face the next point on the curve before
			// moving to it.
			transform.LookAt(org_pos);
			transform.position = org_pos;
		}
	}
	public void Set_EndCall(System.Action fun) {
		end_call = fun;
	}
}
public class BulletMove_Connect: BulletMove_Base {
	public void Start() {
		// The beam starts with zero length on z and grows by speed every second until a hit
		// disables this component.
		transform.localScale = new Vector3(transform.localScale.x,transform.localScale.y,0);
	}
	public void Update () {
		float z = transform.localScale.z + (speed*Time.deltaTime);
		transform.localScale = new Vector3(transform.localScale.x,transform.localScale.y,z);
	}
	public override void CollideRightTarget() {
		this.enabled = false;
	}
}
public class BulletMove_Nova: BulletMove_Base {
	public Transform follow;
	public Vector3 org_scale;
	public BulletMove_Nova() {
	}
	public void Init(Transform follow) {
		this.follow = follow;
		org_scale = transform.localScale;
	}
	public void Update () {
		// Growth is linear from the starting scale. For example, an original scale of 1 with speed
		// 2 gives a scale of 3 after one second.
		transform.localScale = transform.localScale + (org_scale * speed * Time.deltaTime);
	}
	/// <summary>
	/// This runs in LateUpdate so the nova sits on the followed transform after it has moved this
	/// frame.
	/// </summary>
	public void LateUpdate() {
		if(follow) {
			transform.position = follow.position;
			transform.eulerAngles = follow.eulerAngles;
		}
	}
}
public class BulletMove_Nova2: BulletMove_Base {
	public Vector3 org_scale;
	public BulletMove_Nova2() {
	}
	public void Init() {
		org_scale = transform.localScale;
	}
	public void Update () {
		transform.localScale = transform.localScale + (org_scale * speed * Time.deltaTime);
	}
}
public class BulletMove_AnimationEnd: BulletMove_Base {
	public BulletMove_AnimationEnd() {
	}
	public void Init(MyAnimation myanimation) {
		myanimation.Set_EndCall(onAnimationEnd);
	}
	public void onAnimationEnd(int index,string clip_name) {
		Debug.Log("bullet anim end");
		// Each clip end moves the bullet speed units forward at once. The step is not scaled by
		// time.
		transform.position = transform.position + (transform.forward * speed);
	}
}
public class BulletMove_Follow: BulletMove_Base {
	public Transform follow;
	public BulletMove_Follow() {
	}
	public void Init(Transform follow) {
		this.follow = follow;
		if(follow) {
			transform.position = follow.position;
			transform.eulerAngles = follow.eulerAngles;
		}
	}
	public void LateUpdate() {
		if(follow) {
			transform.position = follow.position;
			transform.eulerAngles = follow.eulerAngles;
		}
	}
}
public class BulletMove_TraceEnemy: BulletMove_Base {
	public BaseAI traceAI;
	public BulletMove_TraceEnemy() {
	}
	public void Update () {
		if(PlayerAI.self) traceAI = EnemyAI.FindClosest(PlayerAI.self.transform.position,100);
		if(traceAI) {
			Vector3 dis = traceAI.transform.position - transform.position;
			dis.y = 0;
			// Keeps 70% of the current heading and blends in 30% of the flat offset to the nearest
			// enemy, then moves forward.
			Vector3 dir = transform.forward * 0.7f + dis * 0.3f;
			Vector3 new_pos = transform.position + dir;
			transform.LookAt(new_pos);
		}
		transform.position = transform.position + (transform.forward * speed * Time.deltaTime);
	}
}
public class BulletMove_TracePlayer: BulletMove_Base {
	public BaseAI traceAI;
	public BulletMove_TracePlayer() {
	}
	public void Update () {
		if(PlayerAI.self) traceAI = PlayerAI.self.baseAI;
		if(traceAI) {
			Vector3 dis = traceAI.transform.position - transform.position;
			dis.y = 0;
			// Uses the same 70/30 blend, but toward the player's baseAI.
			Vector3 dir = transform.forward * 0.7f + dis * 0.3f;
			Vector3 new_pos = transform.position + dir;
			transform.LookAt(new_pos);
		}
		transform.position = transform.position + (transform.forward * speed * Time.deltaTime);
	}
}
