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
		var flag = MoveRangEnable;
		if (flag)
		{
			var z = TargetPos.z;
			var top = Vertical.x;
			var flag2 = z > top;
			if (flag2)
			{
				TargetPos.z = Vertical.x;
			}
			else
			{
				var z2 = TargetPos.z;
				var bottom = Vertical.y;
				var flag3 = z2 < bottom;
				if (flag3)
				{
					TargetPos.z = Vertical.y;
				}
			}
			var x = TargetPos.x;
			var left = Horizontal.x;
			var flag4 = x > left;
			if (flag4)
			{
				TargetPos.x = Horizontal.x;
			}
			else
			{
				var x2 = TargetPos.x;
				var right = Horizontal.y;
				var flag5 = x2 < right;
				if (flag5)
				{
					TargetPos.x = Horizontal.y;
				}
			}
		}
	}

	public virtual void LateUpdate()
	{
		var currentVelocity = xVelocity;
		var x = transform.position.x;
		var targetValue = TargetPos.x;
		var result = Mathf.SmoothDamp(x, targetValue, ref currentVelocity, 0.1f);
		xVelocity = currentVelocity;
		var position = transform.position;
		var value = result;
		var num = position.x = value;
		transform.position = position;
		var currentVelocity2 = zVelocity;
		var z = transform.position.z;
		var targetValue2 = TargetPos.z;
		var result2 = Mathf.SmoothDamp(z, targetValue2, ref currentVelocity2, 0.1f);
		zVelocity = currentVelocity2;
		var position2 = transform.position;
		var value2 = result2;
		var num2 = position2.z = value2;
		transform.position = position2;
	}

	public virtual void Main()
	{
	}
}
