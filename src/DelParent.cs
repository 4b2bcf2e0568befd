using System;
using UnityEngine;

[Serializable]
public class DelParent : MonoBehaviour
{
	public virtual void OnDestroy()
	{
		var parent = transform.parent;
		var flag = (bool)parent;
		if (flag)
		{
			var parent2 = transform.parent;
			var gObj = parent2.gameObject;
			UnityEngine.Object.Destroy(gObj);
		}
	}

	public virtual void Main()
	{
	}
}
