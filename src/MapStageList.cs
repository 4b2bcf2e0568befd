/*
 * Serializable stage data: unlock conditions typed by EM_STAGELIMIT with an id, score bonuses
 * typed by EM_SCOREADD, and award tiers pairing a score_need with a list of award details.
 */
using UnityEngine;
using System.Collections.Generic;

//  stage unlock condition
[System.Serializable]
public class C_STAGELIMIT
{
	public EM_STAGELIMIT type;
	public int id;
}

[System.Serializable]
public class C_SCOREADD{
	public EM_SCOREADD type;
	public float add;
}

//  stage award
[System.Serializable]
public class C_AWARDDETAIL
{
	public int id;
	public int score_each;
	public int probability;
	public int count;
	public int max;
}

[System.Serializable]
public class C_STAGEAWARD
{
	public int score_need;
	public List<C_AWARDDETAIL> list_detail;
	
	/// <summary>
	/// The details list starts empty, so entries can be added without a null check.
	/// </summary>
	public C_STAGEAWARD()
	{
		list_detail = new List<C_AWARDDETAIL>();
	}
}
