/*
 * Tracks the pooled items of one cGraphPop. Only the first remaining item has its CheckOutCamera
 * enabled, and when the last item reports its end the stage gets a gold bonus for the whole
 * formation.
 */
using System.Collections.Generic;

[System.Serializable]
public class ManagerGold : UnityEngine.MonoBehaviour
{
	public List<CheckOutCamera> list_camera;
	
	public List<PopItemAI> list_popitem;
	
	public int childcount;
	
	public cGraphPop graphpop;
	public ManagerGold()
	{
		this.list_camera = new List<CheckOutCamera>();
		this.list_popitem = new List<PopItemAI>();
	}
	public virtual void Init(cGraphPop graphpop)
	{
		this.graphpop = graphpop;
		// The starting child count is kept so that the bonus can use it after the lists have
		// emptied.
		this.childcount = graphpop.list_child.Count;
		this.list_camera.Clear();
		this.list_popitem.Clear();
		foreach (UnityEngine.Transform child in graphpop.list_child)
		{
			var outCamera = (CheckOutCamera)(child.GetComponent(typeof(CheckOutCamera)));
			var popItem = (PopItemAI)(child.GetComponent(typeof(PopItemAI)));
			if (outCamera)
			{
				outCamera.enabled = false;
				this.list_camera.Add(outCamera);
			}
			if (popItem)
			{
				popItem.Set_EndCall(this.ChildEnd);
				this.list_popitem.Add(popItem);
			}
		}
		if (this.list_camera.Count > 0) this.list_camera[0].enabled = true;
	}
	public virtual void ChildEnd(PopItemAI pop)
	{
		int index = 0;
		for (index = 0; index < this.list_popitem.Count; index += 1)
		{
			if (this.list_popitem[index] == pop)
			{
				// Both lists drop the same index, which keeps them aligned when every child
				// carries both components.
				this.list_popitem.RemoveAt(index);
				this.list_camera.RemoveAt(index);
				break;
			}
		}
		if (this.list_popitem.Count > 0)
		{
			// Removing the first item hands the camera check on to the new first item.
			if (index == 0) this.list_camera[0].enabled = true;
		}
		else
		{
			ManagerStage.self.Set_GoldBonus(this.childcount, pop.item_info.item_value);
		}
	}
	public virtual void Update()
	{
	}
	public virtual void Main()
	{
	}
}
