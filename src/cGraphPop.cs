/*
 * Holds the layout of a grid formation. Init sets its origin and extent, Adjust pulls it back
 * inside upper x and z bounds, and Set_Child places each object at its grid cell and records it.
 */
using System.Collections.Generic;

[System.Serializable]
public class cGraphPop : UnityEngine.MonoBehaviour
{
	public float width;
	
	public float height;
	
	public List<UnityEngine.Transform> list_child;
	public cGraphPop()
	{
		this.list_child = new List<UnityEngine.Transform>();
	}
	public virtual void Init(UnityEngine.Vector3 pos, float width, float height)
	{
		this.width = width;
		this.height = height;
		this.transform.position = pos;
	}
	public virtual void Set_Child(int row, int col, UnityEngine.Transform child)
	{
		// Cells are one world unit apart, with columns along x and rows along z, and y stays at
		// the origin's.
		UnityEngine.Vector3 pos = this.transform.position + new UnityEngine.Vector3(col, 0f, row);
		child.position = pos;
		child.gameObject.SetActiveRecursively(true);
		this.list_child.Add(child);
	}
	public virtual void Adjust(float bound_x, float bound_z)
	{
		UnityEngine.Debug.Log("bound z : " + bound_z + ", height : " + height + ", now pos_z : " + this.transform.position.z);
		// Only upper bounds are checked. If origin x 8 plus width 4 passes bound 10, x moves back
		// by 2 to 6 so the far edge sits on the bound; z works the same way with height.
		if (this.transform.position.x + this.width > bound_x)
		{
			float x = this.transform.position.x - (this.transform.position.x + this.width - bound_x);
			UnityEngine.Vector3 position = this.transform.position;
			position.x = x;
			this.transform.position = position;
		}
		if (this.transform.position.z + this.height > bound_z)
		{
			float z = this.transform.position.z - (this.transform.position.z + this.height - bound_z);
			UnityEngine.Vector3 position = this.transform.position;
			position.z = z;
			this.transform.position = position;
		}
	}
}
