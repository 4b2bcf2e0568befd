/*
 * Death that spawns particles scaled by the role's size, plays effect "001", hides the role area
 * and shakes the camera.
 */
using UnityEngine;

//爆炸死亡 2012/7/17
//是把角色區域讓他消失，爆炸則用遊戲物件生成
[System.Serializable]
public class RoleDie_Burst : RoleDie_Base
{

	public override void Init(RoleArea rolearea)
	{
		base.Init(rolearea);

		GameObject midPoint = rolearea.ht_EffectPoints["roleff_mid"] as GameObject;
		Vector3 pos = rolearea.transform.position;
		// Falls back to the role area's position when no "roleff_mid" point exists.
		if(midPoint) pos = midPoint.transform.position;
		float size = rolearea.baseAI.info_now.size;
		// The size is cubed, so size 2 gives 8 and the particle call receives 32 and 64.
		size *= size * size;//體積面積的大小
		ManagerEffect.Self.CreateParticle((int)(4*size), (int)(8*size), pos, "099");
		
		
		rolearea.gameObject.SetActiveRecursively(false);
		rolearea.baseAI.CreateEffect(rolearea.area,"001",false);//爆炸
		
		//震動
		if(rolearea.baseAI.info_now.id/10000==605)
			ManagerStage.self.CameraShock(0.5f,2,44, 20);
		else
			ManagerStage.self.CameraShock(0.15f,2,44, 20);
	}


}
