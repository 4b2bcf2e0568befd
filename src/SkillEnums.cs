/*
 * Serializable enums for skill behaviours, the values a skill changes, how targets are chosen, and
 * gift-pack sprites and touches.
 */
using UnityEngine;
using System;

[System.Serializable]
public enum EM_SKILL_BEHAVIOR
{
	/// <summary>
	/// Behaviours 1 to 12 run in sequence, while modelchange at 1000 and assignAnimation at 2000
	/// stand well apart from that run.
	/// </summary>
	none = 0,
	huge =1,
	invincible=2,
	squash=3,
	freeze=4,
	palsy=5,
	stone=6,
	dash=7,
	slimejump=8,
	tornado=9,
	reversedir=10,
	orcjump=11,
	orcdash=12,
	
	modelchange=1000,
	assignAnimation=2000,
}
[System.Serializable]
public enum EM_SKILL_VALUE_TYPE
{
	none = 0,
	hp = 1,
	atk =2,
	speed_move=3,
	speed_atk=4,
	hp_max=5,
	speed_run=6,
	mp=7,
	mp_max=8,
	speed_move_max=9,
	score = 10,
	speed_move_org = 11,
	animation_name_idx = 12,
	avoid = 13,
}
[System.Serializable]
public enum EM_SKILL_TARGET_REFVALUE
{
	none = 0,
	receiver = 1,
	shooter = 2,
}
[System.Serializable]
public enum EM_SKILL_TARGET
{
	/// <summary>
	/// shooter is 0, so it is the default target.
	/// </summary>
	shooter = 0,
	group = 1,
	assign = 2,
}
[System.Serializable]
public enum EM_GiftPackSprite
{
	bg,
	item,
	summon,
	xmasCliff,
	metalMax,
	max,
}
[System.Serializable]
public enum EM_GiftPackTouch
{
	item,
	summon,
	xmasCliff,
	metalMax,
	close,
	max,
}
