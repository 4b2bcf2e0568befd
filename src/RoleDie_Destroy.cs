/*
 * Death with no effect: after base setup, the role area's object and its children are deactivated
 * at once.
 */
using UnityEngine;

//立馬摧毀
[System.Serializable]
public class RoleDie_Destroy : RoleDie_Base
{

	public override void Init(RoleArea rolearea)
	{
		base.Init(rolearea);
		rolearea.gameObject.SetActiveRecursively(false);
	}


}
