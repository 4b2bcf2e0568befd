/*
 * Carries the shooter's stats into bullets: the current and original role info, an attack rate (1
 * by default), attack power, level and damage type.
 */
using UnityEngine;
[System.Serializable]
public class cBulletNeed {
	public ROLEINFO roleinfo_now;
	public ROLEINFO roleinfo_org;
	public float atk_rate;
	public int atk_power;
	public int lv;
	public int type; //physical or maigc
	public cBulletNeed() {
		roleinfo_now = new ROLEINFO();
		roleinfo_org = new ROLEINFO();
		atk_rate = 1;
	}
}
