/*
 * Holds one row of the WeaponSkillData table, with every parsed row cached in the static list.
 * Read loads twelve comma-separated columns per row once, turning several integer columns into
 * flags. GetData returns the first row with a matching id, or null after logging an error. Assign
 * copies every field, including dependAnimationIdx, which Read never fills from the file.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

[System.Serializable]
public class WEAPONSKILLINFO
{
    public int id;
    public int id_bullet;
    public int use_mp;
    public bool trace;
    public string location;

    public int animation;
    /// <summary>
    /// Read leaves this false on every loaded row; Assign copies it from its source.
    /// </summary>
    public bool dependAnimationIdx;
    public float speed;
    public bool continue_animation;

    public bool continue_fire;
    public int frame_fire;

    public int frame_effect;
    public string effect_fire;


    [NonSerialized]
	public static List<WEAPONSKILLINFO> list = new List<WEAPONSKILLINFO>();


    public virtual void Assign (WEAPONSKILLINFO src  )
	{
		this.id = src.id;
		this.id_bullet = src.id_bullet;
		this.use_mp = src.use_mp;
		this.trace = src.trace;
		this.location = src.location;
		this.animation = src.animation;
		this.dependAnimationIdx = src.dependAnimationIdx;
		this.speed = src.speed;
		this.continue_animation = src.continue_animation;
		this.continue_fire = src.continue_fire;
		this.frame_fire = src.frame_fire;
		this.frame_effect = src.frame_effect;
		this.effect_fire = src.effect_fire;
	}

    public static void Read()
    {
        // Once any row is loaded, later calls return at once.
        if (list.Count > 0)
            return;

        string[] dataset =
                TxtReader.Read("GameText/common/", "WeaponSkillData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
        for (int i = 0; i < dataset.Length; i++)
        {
            // A blank row ends the read and skips every row after it.
            if (dataset[i].Length <= 0)
                return;

            string[] values = dataset[i].Split(","[0]);

            WEAPONSKILLINFO instance = new WEAPONSKILLINFO();

            int idx = 0;
            {
                instance.id = int.Parse(values[idx++]);
                instance.id_bullet = int.Parse(values[idx++]);
                instance.use_mp = int.Parse(values[idx++]);
                // Inverted mapping: a column value of 0 gives true, and any non-zero value gives
                // false.
                instance.trace = int.Parse(values[idx++]) != 0 ? false : true;
                instance.location = values[idx++];
                instance.animation = int.Parse(values[idx++]);
                instance.speed = float.Parse(values[idx++], CultureInfo.InvariantCulture);
                // Direct mapping here: any non-zero value gives true, and 0 gives false.
                instance.continue_animation = (int.Parse(values[idx++]) == 0 ? false : true);
                // Inverted like trace: 0 gives true, and non-zero gives false.
                instance.continue_fire = int.Parse(values[idx++]) != 0 ? false : true;
                instance.frame_fire = int.Parse(values[idx++]);
                instance.frame_effect = int.Parse(values[idx++]);
                instance.effect_fire = values[idx++];

                list.Add(instance);

            }

        }
    }

    /// <summary>
    /// Linear search in which the first row with the id wins; an absent id logs an error and
    /// returns null.
    /// </summary>
    public static WEAPONSKILLINFO GetData(int id)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
                return list[i];
        }
        Debug.LogError("*WEAPONSKILLINFO GetData error : " + id + " doesn't exist");
        return null;
    }

}
