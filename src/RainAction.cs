/*
 * Moves one pooled raindrop: it stays disabled until Init places it, falls at Speed until y
 * reaches -5, then disables itself and parks at z = -100 until reused.
 */
using UnityEngine;

[System.Serializable]
public class RainAction : MonoBehaviour {
	private float Speed;
	private Transform thisTransform;
	public RainAction(){
		Speed = 1;
	}
	public void Start () {
		enabled = false;
		thisTransform = transform;
	}
	
	public void Init(float speed, Vector3 rainpos, Vector3 camerapos){
		thisTransform = transform;
		thisTransform.position = rainpos;
		Speed = speed;
		Vector3 pos = thisTransform.position;
		// Only x and z follow the camera, so the drop keeps the height given by rainpos.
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
	
		Vector3 pos = thisTransform.position;
		if (thisTransform.position.y > bottomY) {
			pos.y -= Speed * Time.deltaTime;
			thisTransform.position = pos;
		} else {
	    	enabled = false;
			pos.z = hiddenZ;
			thisTransform.position = pos;
		}
	}
}
