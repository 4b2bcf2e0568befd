/*
 * Holds an animation name, a playback speed that defaults to 1, and a depend flag.
 */
using UnityEngine;

public class C_AnimationPlayInfo {
	
	public string name;
	public float speed;
	public bool depend;
	
	public C_AnimationPlayInfo()
	{
		name=string.Empty;
		speed=1;
	}
}
