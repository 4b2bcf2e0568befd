/*
 * Moves one fog object sideways along x at a fixed speed and eases its x and z scale toward a
 * target size. FogManager creates the object and calls Init; without Init, Speed, Dir and Size
 * stay zero, so the fog stands still and shrinks toward zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FogAction : MonoBehaviour {
	private float Speed;
	private int Dir;		//0:right to left,1:left to right
	private float Size;
	private float sizeVelocityX = 0.0F;
	private float sizeVelocityZ = 0.0F;
	public FogAction(){}
	public void Init(float speed, float size, int dir){
		Speed = speed;
		Dir = dir;
		Size = size;
	}
	
	public void Update(){
		Vector3 pos;
		switch(Dir){
			case 0:
				pos = transform.position;
				pos.x -= Speed * Time.deltaTime;
				transform.position = pos;
				break;
			case 1:
				pos = transform.position;
				pos.x += Speed * Time.deltaTime;
				transform.position = pos;
				break;
			default:
				break;
		}
	}
	
	public void LateUpdate(){
   		// The velocity fields carry SmoothDamp state between frames, and 0.5 is the approximate
   		// time to reach Size.
   		float sizeX = Mathf.SmoothDamp(transform.localScale.x, Size, ref sizeVelocityX, 0.5f);
   		Vector3 scale = transform.localScale;
   		scale.x = sizeX;
   		transform.localScale = scale;
   		float sizeZ = Mathf.SmoothDamp(transform.localScale.z, Size, ref sizeVelocityZ, 0.5f);
   		scale = transform.localScale;
   		scale.z = sizeZ;
   		transform.localScale = scale;
	}
	
}
