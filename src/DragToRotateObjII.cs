/*
 * Turns the object about Y by 2 degrees per pixel of horizontal drag, driven by external
 * TouchDown, Drag and TouchUp calls. With bAutoRotate set, Update applies RotateUnit every
 * RotateTime seconds. TouchDown disables the component, so auto-rotation pauses until TouchUp.
 */
using System;
using UnityEngine;

[Serializable]
public class DragToRotateObjII : MonoBehaviour
{
	private Vector2 LastTouchPos = new Vector2();
	public Vector3 RotateUnit = new Vector3();
	public float RotateTime = 0f;
	public bool bAutoRotate = false;
	private float Timer = 0f;

	public virtual void Awake()
	{
		if (!bAutoRotate)
		{
			enabled = false;
		}
	}

	public virtual void TouchDown(Vector2 touchPos)
	{
		LastTouchPos = touchPos;
		enabled = false;
	}

	public virtual void TouchUp()
	{
		if (bAutoRotate)
		{
			enabled = true;
		}
	}

	public virtual void Drag(Vector2 touchPos)
	{
		var angles = new Vector2(0f, -2 * (touchPos.x - LastTouchPos.x));
		transform.Rotate(angles);
		LastTouchPos = touchPos;
	}

	public virtual void Update()
	{
		if (Time.time - Timer >= RotateTime)
		{
			transform.Rotate(RotateUnit);
			Timer = Time.time;
		}
	}

	public virtual void Main()
	{
	}
}
