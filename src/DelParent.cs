/*
 * When this object is destroyed, it also destroys its parent's GameObject, if any.
 */
using System;
using UnityEngine;

[Serializable]
public class DelParent : MonoBehaviour
{
	public virtual void OnDestroy()
	{
		if (transform.parent)
		{
			UnityEngine.Object.Destroy(transform.parent.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
