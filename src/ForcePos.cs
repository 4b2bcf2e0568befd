/*
 * Pins selected world axes of this transform to force_pos after other movement, using LateUpdate.
 * Each entry of bForce (x, y, z) enables its own axis.
 */
using UnityEngine;
public class ForcePos : MonoBehaviour {
	//固定在 camera 或 root 上做測試用，例如骨架固定在背上
	public Vector3 force_pos;
	public bool[] bForce;
	public ForcePos() {
		bForce = new bool[3];
	}
	public void LateUpdate () {
		if(bForce[0]) {
			Vector3 pos = transform.position;
			pos.x = force_pos.x;
			transform.position = pos;
		}
		if(bForce[1]) {
			Vector3 pos = transform.position;
			pos.y = force_pos.y;
			transform.position = pos;
		}
		if(bForce[2]) {
			Vector3 pos = transform.position;
			pos.z = force_pos.z;
			transform.position = pos;
		}
	}
	public void Main () {}
}
