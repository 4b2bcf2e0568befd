/*
 * A serializable MonoBehaviour whose single Main method does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class GM2GUIAISample : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
