/*
 * Serializable data holder that groups a priority, a count and lists of actions and weapon-skill
 * infos; only the two skill-info lists are created by the constructor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AIACTIONINFOPLUS
{
	public bool used;
	public int priority;
	public int count;
	public List<AIACTIONINFO> list_action;
	public List<WEAPONSKILLINFO> list_weaponskillinfo;
	public List<WEAPONSKILLINFO> list_effectinfo;

	public AIACTIONINFOPLUS()
	{
		list_weaponskillinfo = new List<WEAPONSKILLINFO>();
		list_effectinfo = new List<WEAPONSKILLINFO>();
	}
}
