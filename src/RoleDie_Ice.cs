/*
 * Death that creates effect "002" at the role area and deactivates it, without calling base.Init.
 */
using UnityEngine;

//爆炸死亡 2012/7/17
//是把角色區域讓他消失，爆炸則用遊戲物件生成
[System.Serializable]
public class RoleDie_Ice : RoleDie_Base
{

	public override void Init(RoleArea rolearea)
	{
		rolearea.baseAI.CreateEffect(rolearea.area,"002",false);//冰塊

		rolearea.gameObject.SetActiveRecursively(false);
	
	}

	public override void Update()
	{
	}

}
