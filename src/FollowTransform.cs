/*
 * Moves this object toward the target's x and z with SmoothDamp (0.1 s smoothing), leaving its own
 * y unchanged. Update samples and clamps the target, and LateUpdate moves the object.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform;
	public bool MoveRangEnable = false;
	public Vector2 Vertical;
	public Vector2 Horizontal;
	private Vector3 TargetPos = new Vector3();
	private float xVelocity = 0f;
	private float zVelocity = 0f;

	public virtual void Start()
	{
		TargetPos = targetTransform.position;
	}

	public virtual void Update()
	{
		TargetPos = targetTransform.position;
		if (MoveRangEnable)
		{
			// Vertical.x is the upper and Vertical.y the lower limit for z, and Horizontal does
			// the same for x. For example, Vertical (10, -5) turns a target z of 12 into 10.
			if (TargetPos.z > Vertical.x)
			{
				TargetPos.z = Vertical.x;
			}
			else
			{
				if (TargetPos.z < Vertical.y)
				{
					TargetPos.z = Vertical.y;
				}
			}
			if (TargetPos.x > Horizontal.x)
			{
				TargetPos.x = Horizontal.x;
			}
			else
			{
				if (TargetPos.x < Horizontal.y)
				{
					TargetPos.x = Horizontal.y;
				}
			}
		}
	}

	public virtual void LateUpdate()
	{
		var position = transform.position;
		position.x = Mathf.SmoothDamp(position.x, TargetPos.x, ref xVelocity, 0.1f);
		transform.position = position;
		position = transform.position;
		position.z = Mathf.SmoothDamp(position.z, TargetPos.z, ref zVelocity, 0.1f);
		transform.position = position;
	}

	public virtual void Main()
	{
	}
}
