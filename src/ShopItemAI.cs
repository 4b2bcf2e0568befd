/*
 * Counts down the shop item's cd. When the timer reports End, it sends "onContinueEnd" to the
 * object's components, such as ElfAI, and then disables itself.
 */
using UnityEngine;

[System.Serializable]
public class ShopItemAI : MonoBehaviour
{
	public SHOPITEMINFO info;
	public MYTIME mycontinue_time = new MYTIME();
	
	public virtual void Init(SHOPITEMINFO info)
	{
		this.info = info;
		// The cd block is set here, so Init must run before Start starts the timer.
		mycontinue_time.Set_Block( info.cd );
	}
	
	public virtual void Start()
	{
		mycontinue_time.Start();
	}
	
	public virtual void Update()
	{
		if(mycontinue_time.CheckEnd(false) == MyTimeState.End)
		{
			SendMessage("onContinueEnd", null, SendMessageOptions.DontRequireReceiver);
			enabled = false;
		}	
	}
}
