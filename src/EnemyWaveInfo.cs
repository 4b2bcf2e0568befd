/*
 * Serializable wave configuration. C_WAVEINFO holds wave-level values plus one C_ENEMYSENDINFO
 * each for soldiers, sergeants and the king. Each send info lists enemy groups, every group being
 * a list of C_SINGLEINFO entries with id, level and a proability value. It also holds the group
 * counts and send timing.
 */
using UnityEngine;
using System.Collections.Generic;

//  wave info

//  group choose
[System.Serializable]
public class C_SINGLEINFO
{
	public int id;
	public int lv;
	public int proability;
}

[System.Serializable]
public class C_GROUPINFO
{
	public List<C_SINGLEINFO> list_single;
	
	public C_GROUPINFO()
	{
		list_single = new List<C_SINGLEINFO>();
	}
}

//  enemy send
[System.Serializable]
public class C_ENEMYSENDINFO
{
	public float plus_speed;	//every round will plus move speed
	public int group_total;
	public int group_choose;
	public List<C_GROUPINFO> list_enemygroup;
	public float send_first;
	public float send_blank;
	public int send_count;
	//  total
	public int count_limit;		//輸出上限(ALL) - server
	public int count_total;		//輸出上限(place one time) - local
	
	public C_ENEMYSENDINFO()
	{
		list_enemygroup = new List<C_GROUPINFO>();
	}
	
	public virtual void Assign(C_ENEMYSENDINFO src)
	{
		plus_speed = src.plus_speed;
		group_total = src.group_total;
		group_choose = src.group_choose;
		
		// Only the list is copied. The C_GROUPINFO objects inside are shared with the source, so
		// editing a group's list_single changes both.
		list_enemygroup = new List<C_GROUPINFO>(src.list_enemygroup);
		
		send_first = src.send_first;
		send_blank = src.send_blank;
		send_count = src.send_count;
		
		count_limit = src.count_limit;
		count_total = src.count_total;
	}
}

[System.Serializable]
public class C_WAVEINFO
{
	public float blank_wave;
	public int weather;
	public C_ENEMYSENDINFO solider;
	public C_ENEMYSENDINFO sergeant;
	public C_ENEMYSENDINFO king;
	public int gold_pop;
	public int gold_bonus;
	public int mushrooms_max;
	
	public C_WAVEINFO()
	{
		solider = new C_ENEMYSENDINFO();
		sergeant = new C_ENEMYSENDINFO();
		king = new C_ENEMYSENDINFO();
	}
	
	/// <summary>
	/// Copies into the existing send infos, which the constructor creates, so they must not have
	/// been set to null.
	/// </summary>
	public virtual void Assign(C_WAVEINFO src)
	{
		blank_wave = src.blank_wave;
		weather = src.weather;
		
		solider.Assign(src.solider);
		sergeant.Assign(src.sergeant);
		king.Assign(src.king);
		
		gold_pop = src.gold_pop;
		gold_bonus = src.gold_bonus;
		mushrooms_max = src.mushrooms_max;
	}
}
