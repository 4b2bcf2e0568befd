/*
 * Death that creates the effect chosen by Set_Effect plus effect "001" at the role area. It then
 * deactivates that area.
 */
using UnityEngine;

//子彈效果死亡 2012/7/17
//是把角色區域讓他消失，爆炸則用遊戲物件生成
[System.Serializable]
public class RoleDie_BulletEffect : RoleDie_Base
{
	private string _name;

	public void Set_Effect(string name)
	{
		_name = name;
	}

	/// <summary>
	/// Set_Effect must be called before this, since _name is read here. base.Init is not called.
	/// </summary>
	public override void Init(RoleArea rolearea)
	{
		rolearea.baseAI.CreateEffect(rolearea.area,_name,false);//特效
		rolearea.baseAI.CreateEffect(rolearea.area,"001",false);//爆炸

		rolearea.gameObject.SetActiveRecursively(false);
	}

	public override void Update()
	{
	}

}
