/*
 * Toggles this object's renderer on or off every IntervalTime seconds, timed from Start; with 0.2
 * it makes about five toggles per second.
 */
using System;
using UnityEngine;

[Serializable]
public class FlashWithInterval : MonoBehaviour
{
	public float IntervalTime = 0.2f;
	private float Timer;

	public virtual void Start()
	{
		Timer = Time.time;
	}

	public virtual void Update()
	{
		if (!(Time.time - Timer < IntervalTime))
		{
			if (renderer.enabled)
			{
				renderer.enabled = false;
			}
			else
			{
				renderer.enabled = true;
			}
			Timer = Time.time;
		}
	}

	public virtual void Main()
	{
	}
}
