/*
 * Flattens the object, waits, then sinks it. Init sets a 2 s block; state 0 squashes y and starts
 * the timer, state 1 waits for it, and state 2 lowers the object 3 units per second for a second
 * period.
 */
using UnityEngine;

//壓扁死亡
[System.Serializable]
public class RoleDie_Squash : RoleDie_Base
{
	/// <summary>
	/// Values 0, 1 and 2 are the squash, wait and sink phases. Phase 2 never advances further.
	/// </summary>
	public int state=0;
	public MYTIME mytime_wait;

	public RoleDie_Squash():base()
	{
   		mytime_wait = new MYTIME();
	}

	public override void Init(RoleArea rolearea)
	{
		mytime_wait.Set_Block(2);//2秒
	}

	public override void Update()
	{
		
		switch (state)
		{
		case 0:			//初始化
			Vector3 scale = transform.localScale;
			scale.y = 0.01f;
			transform.localScale = scale;
			mytime_wait.Start();
			state = 1;
			break;
		case 1:
			if (mytime_wait.CheckEnd( (false) ) == MyTimeState.End)
			{
				state = 2;
				mytime_wait.Start();
			}
			break;
		case 2:
			switch (mytime_wait.CheckEnd( (false) ))
			{
			case MyTimeState.Run:
				float vel_y = 3;
				transform.position = new Vector3(transform.position.x,transform.position.y-vel_y*Time.deltaTime,transform.position.z);
				break;
			case MyTimeState.End:
				break;
			}
			break;
		}
	}

}
