/*
 * Lures enemies onto a decoy. On start, every live enemy in EnemyAI.ally_all is retargeted at this
 * object's baseAI, and onContinueEnd sends them back to the player's baseAI. DummyAI.self lets
 * other objects reach the current decoy.
 */
using UnityEngine;
using System;

[Serializable]
public class DummyAI : MonoBehaviour
{
	public BaseAI baseAI;
	[NonSerialized]
	public static DummyAI self;
	public DummyAI ()
	{
	}
	virtual public void Start ()
	{		
		SetEnemyFocus ();		
		self=this;
	}
	
	virtual public void SetEnemyFocus ()
	{		
		for (int i=0; i < EnemyAI.ally_all.Count; i++)
			if (EnemyAI.ally_all [i])
				EnemyAI.ally_all [i].Set_Target (baseAI);	
	}
	
	virtual public void ResetEnemyFocus ()
	{
		// With no player body to return to, the enemies keep their current target.
		if (PlayerAI.self.baseAI == null)
			return;	
		for (int i=0; i < EnemyAI.ally_all.Count; i++)
			if (EnemyAI.ally_all [i])
				EnemyAI.ally_all [i].Set_Target (PlayerAI.self.baseAI);					
	}
	
	virtual public void onContinueEnd ()
	{
		ResetEnemyFocus ();
	}
}
