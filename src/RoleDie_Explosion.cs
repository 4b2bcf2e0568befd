/*
 * Death that creates effect "004" at the role area through this object's BaseAI. It then
 * deactivates the role area's object and its children.
 */
using UnityEngine;

//爆炸死亡
//是把角色區域讓他消失，爆炸則用遊戲物件生成
[System.Serializable]
public class RoleDie_Explosion : RoleDie_Base
{
	

	public override void Init(RoleArea rolearea)
	{
		base.Init(rolearea);
		
		BaseAI baseai = ((BaseAI)gameObject.GetComponent(typeof(BaseAI)));
		baseai.CreateEffect(rolearea.area,"004",false);

		rolearea.gameObject.SetActiveRecursively(false);
		
	}

	public override void Update()
	{
	}


}
