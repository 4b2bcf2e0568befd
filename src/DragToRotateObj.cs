using System;
using UnityEngine;

[Serializable]
public class DragToRotateObj : MonoBehaviour
{
	private int RotateState = 0;
	private int RotateDir = 0;
	private Vector2 LastTouchPos;
	private float TouchIntervalTime = 0f;
	private float Velocity = 0f;
	private Rect rectTouch;
	private bool bTouchRect = false;

	public virtual void SetTouchRect(Rect rect)
	{
		rectTouch = rect;
	}

	public virtual void Update()
	{
		var flag = Input.touchCount != 0;
		if (flag)
		{
			var touch = Input.GetTouch(0);
			var phase = touch.phase;
			//TouchBegan
			var flag2 = phase == TouchPhase.Began;
			if (flag2)
			{
				var flag12 = rectTouch.Contains(touch.position);
				if (flag12)
				{
					bTouchRect = true;
					RotateState = 1;
					LastTouchPos = touch.position;
					TouchIntervalTime = Time.time;
				}
			}
			else
			{
				//TouchMoved
				var flag6 = phase == TouchPhase.Moved;
				if (flag6)
				{
					var flag7 = bTouchRect;
					if (flag7)
					{
						var flag8 = touch.position.x > LastTouchPos.x;
						if (flag8)
						{
							var num = transform.eulerAngles.y - 2 * (touch.position.x - LastTouchPos.x);
							var eulerAngles = transform.eulerAngles;
							var num2 = eulerAngles.y = num;
							transform.eulerAngles = eulerAngles;
							RotateDir = 1;
						}
						var flag9 = touch.position.x < LastTouchPos.x;
						if (flag9)
						{
							var num3 = transform.eulerAngles.y + 2 * (LastTouchPos.x - touch.position.x);
							var eulerAngles2 = transform.eulerAngles;
							var num4 = eulerAngles2.y = num3;
							transform.eulerAngles = eulerAngles2;
							RotateDir = 0;
						}
						LastTouchPos = touch.position;
						TouchIntervalTime = Time.time;
					}
				}
				else
				{
					//TouchEnded
					var flag10 = phase == TouchPhase.Ended;
					if (flag10)
					{
						var flag11 = bTouchRect;
						if (flag11)
						{
							Velocity = Mathf.Abs(LastTouchPos.x - touch.position.x) / (Time.time - TouchIntervalTime) * 3;
							RotateState = 2;
							bTouchRect = false;
						}
					}
				}
			}
		}
		if (RotateState == 0)
		{
			var num5 = transform.eulerAngles.y + 15 * Time.deltaTime;
			var eulerAngles3 = transform.eulerAngles;
			var num6 = eulerAngles3.y = num5;
			transform.eulerAngles = eulerAngles3;
		}
		else
		{
			var flag13 = RotateState == 2;
			if (flag13)
			{
				var flag14 = RotateDir == 0;
				if (flag14)
				{
					var num7 = transform.eulerAngles.y + Velocity * Time.deltaTime;
					var eulerAngles4 = transform.eulerAngles;
					var num8 = eulerAngles4.y = num7;
					transform.eulerAngles = eulerAngles4;
				}
				else
				{
					var num9 = transform.eulerAngles.y - Velocity * Time.deltaTime;
					var eulerAngles5 = transform.eulerAngles;
					var num10 = eulerAngles5.y = num9;
					transform.eulerAngles = eulerAngles5;
				}
				Velocity -= 1000 * Time.deltaTime;
				var flag15 = !(Velocity > 0);
				if (flag15)
				{
					RotateState = 0;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
