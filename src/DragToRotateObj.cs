/*
 * Spins the object about its Y axis in three ways. It turns slowly while idle, turns directly
 * while a touch that began inside the SetTouchRect rect drags horizontally, and coasts after
 * release, slowing until idle spinning resumes. Only the first touch is read.
 */
using System;
using UnityEngine;

[Serializable]
public class DragToRotateObj : MonoBehaviour
{
	/// <summary>
	/// 0 is the idle spin at 15 degrees per second, 1 is dragging with no automatic turn, and 2 is
	/// coasting after release.
	/// </summary>
	private int RotateState = 0;
	/// <summary>
	/// 1 after a rightward drag step (angle decreasing) and 0 after a leftward one (angle
	/// increasing); it picks the coasting direction.
	/// </summary>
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
		if (Input.touchCount != 0)
		{
			var touch = Input.GetTouch(0);
			var phase = touch.phase;
			//TouchBegan
			if (phase == TouchPhase.Began)
			{
				if (rectTouch.Contains(touch.position))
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
				if (phase == TouchPhase.Moved)
				{
					if (bTouchRect)
					{
						if (touch.position.x > LastTouchPos.x)
						{
							var angleY = transform.eulerAngles.y - 2 * (touch.position.x - LastTouchPos.x);
							var eulerAngles = transform.eulerAngles;
							eulerAngles.y = angleY;
							transform.eulerAngles = eulerAngles;
							RotateDir = 1;
						}
						if (touch.position.x < LastTouchPos.x)
						{
							var angleY = transform.eulerAngles.y + 2 * (LastTouchPos.x - touch.position.x);
							var eulerAngles = transform.eulerAngles;
							eulerAngles.y = angleY;
							transform.eulerAngles = eulerAngles;
							RotateDir = 0;
						}
						LastTouchPos = touch.position;
						TouchIntervalTime = Time.time;
					}
				}
				else
				{
					//TouchEnded
					if (phase == TouchPhase.Ended)
					{
						if (bTouchRect)
						{
							// Speed in degrees per second from the movement since the last Moved
							// event. For example, 10 pixels over 0.05 s gives 10 / 0.05 * 3 = 600,
							// which the 1000-per-second decay below brings to zero in 0.6 s.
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
			var angleY = transform.eulerAngles.y + 15 * Time.deltaTime;
			var eulerAngles = transform.eulerAngles;
			eulerAngles.y = angleY;
			transform.eulerAngles = eulerAngles;
		}
		else
		{
			if (RotateState == 2)
			{
				if (RotateDir == 0)
				{
					var angleY = transform.eulerAngles.y + Velocity * Time.deltaTime;
					var eulerAngles = transform.eulerAngles;
					eulerAngles.y = angleY;
					transform.eulerAngles = eulerAngles;
				}
				else
				{
					var angleY = transform.eulerAngles.y - Velocity * Time.deltaTime;
					var eulerAngles = transform.eulerAngles;
					eulerAngles.y = angleY;
					transform.eulerAngles = eulerAngles;
				}
				Velocity -= 1000 * Time.deltaTime;
				if (!(Velocity > 0))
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
