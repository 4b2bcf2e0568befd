/*
 * Forwards trigger events from a bullet's collider up to its root object as TriggerEnter and
 * TriggerExit messages, which BulletAI handles. With bTriggerstay on, OnTriggerEnter is ignored
 * and OnTriggerStay resends TriggerEnter on a schedule. Contacts seen in the same frame are all
 * sent, and a contact that continues over later frames waits on the delay timer before it is sent
 * again.
 */
using UnityEngine;
public class BulletModelAI : MonoBehaviour{
	public bool bTriggerstay;
	public MYTIME mytime_triggerstay_delay = new MYTIME();
	/// <summary>
	/// Holds the Time.time of the last send. A value of -1 means nothing has been sent yet.
	/// </summary>
	float triggerTime = -1;

	public void Start () {}
	public void OnTriggerEnter(Collider other) {
		if(bTriggerstay) return; //有用trigger stay 不讓enter 影響
		transform.root.SendMessage("TriggerEnter",other,SendMessageOptions.DontRequireReceiver);
	}
	public void OnTriggerExit(Collider other) {
		transform.root.SendMessage("TriggerExit",other,SendMessageOptions.DontRequireReceiver);
	}
	public void OnTriggerStay(Collider other) {
		//有用trigger stay 改由stay 設定傷害
		if(!bTriggerstay) return;
		bool bSendEnter = false;
		MyTimeState state = mytime_triggerstay_delay.CheckEnd(false);
		if(state == MyTimeState.NoStart) {
			// On the first contact, or on other contacts in that same frame, the hit is sent at
			// once. A later frame starts the delay instead.
			if(triggerTime == -1 || triggerTime == Time.time) {
				triggerTime = Time.time;
				bSendEnter = true;
			} else if(triggerTime != Time.time) {
				mytime_triggerstay_delay.Start();
			}
		} else if(state == MyTimeState.End) {
			triggerTime = Time.time;
			bSendEnter = true;
		} else if(state == MyTimeState.NoLoop) { //一開始就碰撞到，triggerstay delay計算會從前一次結束後直接延續，所以再往下判斷有無連續碰撞
			if(triggerTime != Time.time) {
				//開始計算碰撞結束偵測時間
				mytime_triggerstay_delay.Start();
			} else {
				bSendEnter = true;
			}
		}
		if(bSendEnter) transform.root.SendMessage("TriggerEnter",other,SendMessageOptions.DontRequireReceiver);
	}
	public void Update () {}
	public void Main() {}
}
