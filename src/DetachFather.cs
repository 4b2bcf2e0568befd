/*
 * On Awake, detaches the object from its parent and moves it to the world origin.
 */
using System;
using UnityEngine;

[Serializable]
public class DetachFather : MonoBehaviour
{
	public virtual void Awake()
	{
		transform.parent = null;
		transform.position = Vector3.zero;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
