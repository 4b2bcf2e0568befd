/*
 * Death that creates effect "003" at the role area through this object's BaseAI. It then
 * deactivates the role area's object and all its children. The empty overrides leave no later
 * steps.
 */
using UnityEngine;

//爆炸死亡
//是把角色區域讓他消失，爆炸則用遊戲物件生成
[System.Serializable]
public class RoleDie_Black : RoleDie_Base
{
	

	public override void Init(RoleArea rolearea)
	{
		base.Init(rolearea);
		
		BaseAI baseai = ((BaseAI)gameObject.GetComponent(typeof(BaseAI)));
		baseai.CreateEffect(rolearea.area,"003",false);//黑點
		
		rolearea.gameObject.SetActiveRecursively(false);
		
	}

	public override void Update()
	{
	}

	public override void onAnimationEnd(int index, string clip_name)
	{
	}

}
