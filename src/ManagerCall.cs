/*
 * Counts scrolls eaten and summons a call in front of the player once count reaches need_count, or
 * resets the timer of the one still alive.
 */
using UnityEngine;

public class ManagerCall : MonoBehaviour
{
	public int			count;
	public int			need_count = 3;

	private GameObject	prefab_call;
	private GameObject	prefab_littlecall;
	
	private	CallAI		now_call;
	
	static public ManagerCall self;
	
	public virtual void Awake(){
		self = this;
	}

	public virtual void Start(){
	}

	public virtual int Eat_Scroll(){
		// Returns the count before the increment: with need_count 3, the third scroll returns 2
		// and triggers Create.
		int now_count = count++;
		if(count >= need_count){
			Create();
		}
		return now_count;
	}
	
	public virtual void Create(){
		if(now_call){
			now_call.ResetTime();
			return;
		}

		// Spawns two units in front of the player.
		Vector3 pos = PlayerAI.self.transform.position + PlayerAI.self.transform.forward * 2;
		now_call = RoleCreate.Call(SAVEDATA.data.equip_item[1].id, pos);
	}

	public virtual void Main()
	{
	}
}
