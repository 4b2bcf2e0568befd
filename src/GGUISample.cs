/*
 * Serializable MonoBehaviour with no fields; its only method, Main, is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class GGUISample : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
