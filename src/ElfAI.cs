/*
 * A helper unit that fires at the closest enemy within dis_fire whenever its fire timer reports
 * End. It uses one fixed weapon skill and shoots from that skill's fire point. When an
 * onContinueEnd message arrives, such as the one ShopItemAI sends, state becomes 1, and the next
 * Update spawns an effect and destroys the object.
 */
using UnityEngine;

[System.Serializable]
public class ElfAI : MonoBehaviour
{
	public MYTIME mytime_continue = new MYTIME();
	public MYTIME mytime_fire = new MYTIME();
	public float dis_fire = 36;			//射擊的距離
	public WEAPONSKILLINFO weaponskillinfo;
	
	private BaseAI baseAI;
	private int state = 0;
	[System.NonSerialized]
	static public ElfAI self;
	
	public virtual void Awake()
	{
		// Needs a BaseAI on the same object. Fire points are initialised here because Update looks
		// them up by the weapon skill's location.
		baseAI = gameObject.GetComponent(typeof(BaseAI)) as BaseAI;
		baseAI.Init(6020001, 0);
		
		baseAI.AnimationInit();
		baseAI.myanimation.Set_EndCall(0, onAnimationEnd);
		
		baseAI.FirePointInit();
		
		weaponskillinfo = WEAPONSKILLINFO.GetData(4020038);
		
		self = this;
	}
	
	public virtual void Start()
	{
		mytime_fire.Start();
		baseAI.myanimation.Play();
	}
	
	public virtual void Update()
	{
		switch(state)
		{
		case 0:
			if(mytime_fire.CheckEnd(true) == MyTimeState.End)
			{
				BaseAI enemy = EnemyAI.FindClosest(transform.position, dis_fire);
				if(enemy)
				{
					Vector3 dir = enemy.transform.position - transform.position;
					// The fire point is looked up by the weapon skill's location key.
					Vector3 firepos = (baseAI.ht_FirePoint[weaponskillinfo.location] as GameObject).transform.position;
					ManagerBullet.Create(weaponskillinfo.id_bullet,
										 firepos,
										 dir,
										 baseAI.Get_BulletNeed(),
										 transform,
										 null);
				}
			}
			break;
		
		case 1:
			baseAI.CreateEffect(0, "109", false, transform);
			Destroy(gameObject);
			break;
		}
	}
	
	/// <summary>
	/// Replays the clip that just ended, so animation slot 0 loops.
	/// </summary>
	public virtual void onAnimationEnd(int index, string clip_name)
	{
		baseAI.myanimation.Play(clip_name);
	}
	
	public virtual void onContinueEnd()
	{
		state = 1;
	}
	
}
