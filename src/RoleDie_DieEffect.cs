/*
 * Death whose effect, named by a number string, is tied to the die animation when one exists.
 */
using UnityEngine;

//死亡特效 沒有動畫片段的引導
[System.Serializable]
public class RoleDie_DieEffect : RoleDie_Base
{
	public string effect_name;
	public int effect_frame;
	
	public BaseAI baseAI;

	public void Set_Effect(string name,int frame)
	{
		effect_name = name;
		effect_frame = frame;
	}

	public override void Init(RoleArea rolearea)
	{
		base.Init(rolearea);
		
		// Only a value above 0 schedules or plays the effect in the first two branches.
		var eff_num = UnityScript.Lang.UnityBuiltins.parseInt(effect_name);
		baseAI = (BaseAI)gameObject.GetComponent(typeof(BaseAI));
		
		if (baseAI.myanimation == null)
		{//錯誤的設定, 沒有動畫系統
			if(eff_num>0) onDieEffect();
		}
		else
		if ( baseAI.myanimation.AnimationCheck(rolearea.area,"die","RoleDie_DieEffect") )//存在死亡動畫
		{
			// The animation event calls onDieEffect by name on this gameObject at effect_frame of
			// the "die" clip.
			if(eff_num>0) baseAI.myanimation.Set_Event("die","onDieEffect",effect_frame,gameObject);
			baseAI.myanimation.Play(rolearea.area,"die");
		}
		else
		{//死亡特效的播放不在死亡動畫的時間大略估算位置 就直接有效果了
			// Unlike the other branches, this path calls onDieEffect without checking eff_num.
			onDieEffect();//有需要特效的話.由這裡來開
			rolearea.gameObject.SetActiveRecursively(false);
		}
	}

	public override void onDieEffect()
	{
		baseAI.CreateEffect(rolearea.area, effect_name, false);
	}

}
