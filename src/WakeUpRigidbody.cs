/*
 * Nudges the object's x position back and forth by 0.00001 on alternate frames while it has a
 * Rigidbody. Each pair of frames nets to no movement, but the transform changes every frame.
 */
using UnityEngine;

[System.Serializable]
public class WakeUpRigidbody : MonoBehaviour {

	private	Rigidbody	rigid;
	private	MYTIME		time = new MYTIME();
	private	bool		badd = true;
	private	float		shift = 0.00001f;
	
	// Use this for initialization
	void Start () {
		rigid = (Rigidbody)GetComponent(typeof(Rigidbody));
		time.Set_Block( 0.5f );
		time.Start();
	}
	
	// Update is called once per frame
	void Update () {
		// Without a Rigidbody the object is never moved.
		if( rigid )
		{
			if( badd )
			{
				badd = false;
				float x = transform.position.x+shift;
				Vector3	v = transform.position;
				v.x = x;
				transform.position = v;
			}
			else
			{
				badd = true;
				float x = transform.position.x-shift;
				Vector3	v = transform.position;
				v.x = x;
				transform.position = v;
			}
		}
	}
}
