/*
 * Each frame, points the object's forward axis at Global.TheCamera.
 */
using System;
using UnityEngine;

[Serializable]
public class FaceToCamera : MonoBehaviour
{
	public virtual void Update()
	{
		transform.LookAt(Global.TheCamera.transform);
	}

	public virtual void Main()
	{
	}
}
