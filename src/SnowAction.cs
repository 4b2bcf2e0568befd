/*
 * Moves one pooled snowflake the way a raindrop moves: it falls at Speed until y reaches -5, then
 * disables itself at z = -100. It also drifts sideways at SpeedX.
 */
using UnityEngine;

[System.Serializable]
public class SnowAction : MonoBehaviour {
	private float Speed;
	private Transform thisTransform;
	private float SpeedX=1;	//X軸落下速度
	public SnowAction(){
		Speed = 1;
	}
	public void Start () {
		enabled = false;
		thisTransform = transform;
		// SpeedX is drawn once, between -5 and 5 units per second, and is kept each time the flake
		// is reused, so each flake drifts its own fixed way.
		SpeedX=Random.Range(5f,-5f);
	}
	
	public void Init(float speed, Vector3 snowpos, Vector3 camerapos){
		thisTransform = transform;
		thisTransform.position = snowpos;
		Speed = speed;
		Vector3 pos = thisTransform.position;
		pos.x = thisTransform.position.x + camerapos.x;
		thisTransform.position = pos;
		pos = thisTransform.position;
		pos.z = thisTransform.position.z + camerapos.z;
		thisTransform.position = pos;
    	enabled = true;
	}

	public void Update () {
		int bottomY = -5;
		int hiddenZ = -100;
	
		Vector3 pos;
		if (thisTransform.position.y > bottomY) {
			pos = thisTransform.position;
			pos.y -= Speed * Time.deltaTime;
			thisTransform.position = pos;
			pos = thisTransform.position;
			pos.x += SpeedX * Time.deltaTime;
			thisTransform.position = pos;
		} else {
	    	enabled = false;
			pos = thisTransform.position;
			pos.z = hiddenZ;
			thisTransform.position = pos;
		}
	}
}
