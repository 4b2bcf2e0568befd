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
		this.childcount = graphpop.list_child.Count;
		this.list_camera.Clear();
		this.list_popitem.Clear();
		foreach (UnityEngine.Transform transform in graphpop.list_child)
		{
			var component = (CheckOutCamera)(transform.GetComponent(typeof(CheckOutCamera)));
			var component2 = (PopItemAI)(transform.GetComponent(typeof(PopItemAI)));
			if (component)
			{
				component.enabled = false;
				this.list_camera.Add(component);
			}
			if (component2)
			{
				component2.Set_EndCall(this.ChildEnd);
				this.list_popitem.Add(component2);
			}
		}
		if (this.list_camera.Count > 0) this.list_camera[0].enabled = true;
	}
	public virtual void ChildEnd(PopItemAI pop)
	{
		int num = 0;
		for (num = 0; num < this.list_popitem.Count; num += 1)
		{
			if (this.list_popitem[num] == pop)
			{
				this.list_popitem.RemoveAt(num);
				this.list_camera.RemoveAt(num);
				break;
			}
		}
		if (this.list_popitem.Count > 0)
		{
			if (num == 0) this.list_camera[0].enabled = true;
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
