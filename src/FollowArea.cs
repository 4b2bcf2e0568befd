/*
 * Copies a target's rotation, position and/or scale onto this object at Start and on every
 * LateUpdate, in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
[System.Serializable]
public class FollowArea : MonoBehaviour {
	public Transform	follow;
	public bool			bAngles = true;
	public bool			bPosition = true;
	public bool			bSize;
	// Use this for initialization
	public void Start () {
		if(follow){
			if(bAngles) transform.eulerAngles = follow.eulerAngles;
			if(bPosition)transform.position = follow.position;
			if(bSize)transform.localScale = follow.localScale;
		}else{
			Debug.LogWarning("*FollowArea warning - no follow target");
		}
	}
	
	// Update is called once per frame
	public void LateUpdate () {
		// LateUpdate runs after Update, so the copy includes the target's movement from the same
		// frame; a missing target is skipped here without a warning.
		if(follow){
			if(bAngles) transform.eulerAngles = follow.eulerAngles;
			if(bPosition)transform.position = follow.position;
			// This copies localScale, not world scale.
			if(bSize)transform.localScale = follow.localScale;
		}
	}
	public void Main(){}
}
