/*
 * On Awake, sets the collider's enabled state from bStartOpen. On each onAnimEnd, it sets it from
 * the first SwitchInfo whose anime_name matches; unmatched names change nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class SwitchInfo
{
	public string anime_name;
	public bool bOpen;
}

[Serializable]
public class EffectColliderSwitch : MonoBehaviour
{
	public bool bStartOpen = false;
	public SwitchInfo[] Info = null;

	public virtual void Awake()
	{
		collider.enabled = bStartOpen;
	}

	public virtual void onAnimEnd(string anim)
	{
		for (var i = 0; i < Info.Length; i++)
		{
			if (Info[i].anime_name == anim)
			{
				collider.enabled = Info[i].bOpen;
				break;
			}
		}
	}

	public virtual void Main()
	{
	}
}
