/*
 * Holds duration and interval timers, an affect type and value, and an effect; the constructor
 * creates only durationtime, so intervaltime stays null until it is set.
 */
using UnityEngine;

public class cDurationSkill {
	
	public MYTIME durationtime;
	public MYTIME intervaltime;
	public EM_SKILL_VALUE_TYPE skill_affect_type;
	public float affect_value;
	public EffectAI effectAI;

	public cDurationSkill()
	{
		durationtime=new MYTIME();
		skill_affect_type=EM_SKILL_VALUE_TYPE.none;
	}
	
}
