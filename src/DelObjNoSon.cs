using System;
using UnityEngine;

[Serializable]
public class DelObjNoSon : MonoBehaviour
{
	public float check_time = 3f;
	private float start_time;

	public virtual void Start()
	{
		start_time = Time.time;
	}

	public virtual void Update()
	{
		var flag = Time.time - start_time <= check_time;
		if (!flag)
		{
			start_time = Time.time;
			var num = transform.childCount;
			var flag2 = num == 0;
			if (flag2)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
