/*
 * Shows its first child in alternating visible and hidden periods, turning it on and off whenever
 * the current period ends. Each period length shrinks by 0.05 seconds after it is used, down to a
 * floor of 0.1, so the blinking speeds up over time.
 */
using UnityEngine;

[System.Serializable]
public class TwinkleObj : MonoBehaviour {

	public float visibleTime = 0.3f;
	public float invisibleTime = 0.3f;
	public float totalTime;
	
	MYTIME myTimeTwinkle = new MYTIME();
	MYTIME myTimeVisible = new MYTIME();

	/// <summary>
	/// Starts false so that the first expiring period, which is the hidden one set in Start,
	/// switches the child on.
	/// </summary>
	bool visible = false;
	GameObject twinkleChild;
	
	public virtual  void Init (float total ){
		
	}
	
	public virtual  void Start (){
		// With no child there is nothing to blink, so the component disables itself; Update also
		// returns early while twinkleChild is null.
		if (transform.childCount == 0) {
			Debug.Log("*TwinkleObj warning - Object : "+gameObject.name +" no child");
			this.enabled = false;
		}
		else foreach (Transform child in transform) {
			twinkleChild = child.gameObject;
			twinkleChild.SetActiveRecursively(false);
			break;
		}
	
		myTimeVisible.Set_Block (invisibleTime);
		myTimeVisible.Start ();
	}
	
	public virtual  void Update (){
		if (twinkleChild == null) return;
		// The next period's length is chosen by the state being left. For example, visibleTime 0.3
		// sets a 0.3 second visible period and is then lowered to 0.25 for the next one.
		if (myTimeVisible.CheckEnd(false)== MyTimeState.End)
		{	
			if (visible == false) {
				myTimeVisible.Set_Block (visibleTime);
				visibleTime = Mathf.Max(0.1f,visibleTime-0.05f);
			}
			else {
				myTimeVisible.Set_Block (invisibleTime);
				invisibleTime = Mathf.Max(0.1f,invisibleTime-0.05f);
			}
			visible = !visible;
			twinkleChild.SetActiveRecursively(visible);
			myTimeVisible.Start ();
		}
	}
}
