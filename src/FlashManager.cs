/*
 * Blinks an object after a delay. Start arms the wait timer; once that timer reports End, the
 * frequency timer is started, and each time it ends it is restarted and visibility is toggled. The
 * target is this object's renderer, else ObjRender, else the whole Obj hierarchy's active state.
 */
using System;
using UnityEngine;

[Serializable]
public class FlashManager : MonoBehaviour
{
	public float WaitTimeToFlash = 10f;
	public float FlashFrequency = 0.2f;
	public Renderer ObjRender;
	public GameObject Obj;
	private MYTIME myTime_Wait = new MYTIME();
	public MYTIME myTime_Frequency = new MYTIME();

	public virtual void Start()
	{
		Set_Wait(WaitTimeToFlash);
		Set_Frequency(FlashFrequency);
	}

	public virtual void Update()
	{
		if (myTime_Wait.CheckEnd(false) == MyTimeState.End)
		{
			myTime_Frequency.Start();
		}
		if (myTime_Frequency.CheckEnd(false) == MyTimeState.End)
		{
			myTime_Frequency.Start();
			if (!renderer)
			{
				if (!ObjRender)
				{
					Obj.SetActiveRecursively(!Obj.active);
				}
				else
				{
					ObjRender.enabled = !ObjRender.enabled;
				}
			}
			else
			{
				renderer.enabled = !renderer.enabled;
			}
		}
	}

	public virtual void Set_Wait(float time)
	{
		myTime_Wait.Set_Block(time);
		myTime_Wait.Start();
	}

	public virtual void Set_Frequency(float time)
	{
		myTime_Frequency.Set_Block(time);
	}

	public virtual void Main()
	{
	}
}
