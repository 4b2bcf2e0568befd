/*
 * Every check_time seconds after Start, destroys its own GameObject if its transform has no
 * children at that moment; otherwise it keeps polling.
 */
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
		if (!(Time.time - start_time <= check_time))
		{
			start_time = Time.time;
			if (transform.childCount == 0)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
