/*
 * Holds one row of the WeaponData table and sorts the parsed rows into groups by id. Read loads
 * the file once and puts rows whose id divided by 100000 equals 31 into list_normal. It files the
 * remaining rows into per-category lists according to the ten-thousands digit of the id. GetData
 * and GetIndex look rows up within a category and send base ids to list_normal, while the *_index
 * methods read by position. The category array is created only by Read, so a category lookup that
 * reaches it before Read fails on a null reference.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

[System.Serializable]
public class WEAPONINFO
{
    public int id;
    public int animation_run;
    public int animation_wait;
    public int animation_move;
    public int id_achievement;
    public float fire_dis;
    public int maxlv;
    public int power;
    public int bullets;
    public float lvup_bullets;
    public float usetime;
    public float lvup_usetime;
    public List<int> list_skill;
    public int mat;
    public int pic;
    public int GoldBuy;
    public int[] GoldUpgrade;


    /// <summary>
    /// Set when Read finishes, so later calls skip reloading even if every list ended up empty.
    /// </summary>
    [NonSerialized] public static bool bRead;
    /// <summary>
    /// One list per EM_WEAPONCATEGORY value below max, indexed by the enum's int value; null until
    /// Read allocates it.
    /// </summary>
    [NonSerialized] public static List<WEAPONINFO>[] list;
    [NonSerialized] public static List<WEAPONINFO> list_normal = new List<WEAPONINFO>();


    /// <summary>
    /// Neither set by Read nor copied by Assign, so a loaded or copied row holds 0 here.
    /// </summary>
    public int lv;

    public WEAPONINFO()
    {
        list_skill = new List<int>();
    }

    /// <summary>
    /// list_skill is copied into a new list, but GoldUpgrade is assigned by reference, so both
    /// objects share one upgrade array and a change to one of its elements shows in both.
    /// </summary>
    public virtual void Assign(WEAPONINFO src)
    {
        this.id = src.id;
        this.animation_run = src.animation_run;
        this.animation_wait = src.animation_wait;
        this.animation_move = src.animation_move;
        this.id_achievement = src.id_achievement;
        this.fire_dis = src.fire_dis;
        this.maxlv = src.maxlv;
        this.power = src.power;
        this.bullets = src.bullets;
        this.lvup_bullets = src.lvup_bullets;
        this.usetime = src.usetime;
        this.lvup_usetime = src.lvup_usetime;
        this.list_skill = new List<int>(src.list_skill);
        this.mat = src.mat;
        this.pic = src.pic;
        this.GoldBuy = src.GoldBuy;
        this.GoldUpgrade = src.GoldUpgrade;
    }

    public static void Read()
    {
        if (bRead)
            return;

        list = new List<WEAPONINFO>[(int)EM_WEAPONCATEGORY.max];
        for (int i = 0; i < (int)EM_WEAPONCATEGORY.max; i++)
            list[i] = new List<WEAPONINFO>();

        string[] dataset =
                TxtReader.Read("GameText/common/", "WeaponData", (TxtReader.ReaderType)MyGameSetting.Read_Type);
        for (int i = 0; i < dataset.Length; i++)
        {
            // A blank row ends parsing, but control still reaches bRead = true, so rows after the
            // blank line are never loaded.
            if (dataset[i].Length <= 0)
            {
                break;
            }
            string[] values = dataset[i].Split(","[0]);

            WEAPONINFO instance = new WEAPONINFO();

            int idx = 0;
            {
                instance.id = int.Parse(values[idx++]);
                instance.animation_run = int.Parse(values[idx++]);
                instance.animation_wait = int.Parse(values[idx++]);
                instance.animation_move = int.Parse(values[idx++]);
                instance.id_achievement = int.Parse(values[idx++]);
                instance.fire_dis = float.Parse(values[idx++], CultureInfo.InvariantCulture);
                instance.maxlv = int.Parse(values[idx++]);
                instance.power = int.Parse(values[idx++]);
                instance.bullets = int.Parse(values[idx++]);
                instance.lvup_bullets = float.Parse(values[idx++], CultureInfo.InvariantCulture);
                instance.usetime = float.Parse(values[idx++], CultureInfo.InvariantCulture);
                instance.lvup_usetime = float.Parse(values[idx++], CultureInfo.InvariantCulture);

                // Appends each semicolon-separated skill id to the list the constructor created;
                // an empty column fails in int.Parse.
                string[] list_skill = values[idx++].Split(";"[0]);
                for (int j = 0; j < list_skill.Length; j++)
                    instance.list_skill.Add(int.Parse(list_skill[j]));

                instance.mat = int.Parse(values[idx++]);
                instance.pic = int.Parse(values[idx++]);

                instance.GoldBuy = int.Parse(values[idx++]);

                // Every column after GoldBuy is an upgrade cost. GoldBuy is the sixteenth column,
                // so idx is 16 here: a 19-column row gives three costs, and a 16-column row gives
                // an empty array.
                int Gold_num = values.Length - idx;
                instance.GoldUpgrade = new int[Gold_num];
                for (int j = 0; j < Gold_num; j++)
                {
                    instance.GoldUpgrade[j] = int.Parse(values[idx++]);
                }

                if(instance.IsBase())
                    list_normal.Add(instance);
                else
                {
                    // Takes the ten-thousands digit of the id. For 3220001, 3220001 / 10000 = 322
                    // and 322 % 10 = 2, so the row goes to CG. A digit of 1 selects GS, and any
                    // other digit matches no case, so the row is stored nowhere.
                    int type = (instance.id / 10000) % 10;
                    switch (type)
                    {
                        case 2:
                            list[(int)EM_WEAPONCATEGORY.CG].Add(instance);
                            break;
                        case 1:
                            list[(int)EM_WEAPONCATEGORY.GS].Add(instance);
                            break;
                    }
                }

            }

        }
        bRead = true;
    }

    public virtual bool IsBase()
    {
        // Integer division keeps the digits from the hundred-thousands place up. For example,
        // 3100005 / 100000 = 31 counts as base, while 3210001 / 100000 = 32 does not.
        return id / 100000 == 31;
    }

    public static WEAPONINFO GetData(EM_WEAPONCATEGORY category, int id)
    {
        // Base ids ignore category and are looked up in list_normal, since Read never stores them
        // in a category list.
        if (id / 100000 == 31)
            return GetNormalData(id);

        for (int i = 0; i < list[(int)category].Count; i++)
        {
            if (list[(int)category][i].id == id)
                return list[(int)category][i];
        }
        Debug.LogError("*WEAPONINFO GetData error : Category : " + category + ", id : " + id + " doesn't exist");
        return null;
    }

    public static WEAPONINFO GetData_index(EM_WEAPONCATEGORY category, int index)
    {
        // Only the upper bound is checked: an index past the end gives null, while a negative
        // index throws ArgumentOutOfRangeException.
        return index >= list[(int)category].Count ? null : list[(int)category][index];
    }

    public static WEAPONINFO GetNormalData(int id)
    {
        for(int i = 0; i < list_normal.Count; i++)
        {
            if (list_normal[i].id == id)
                return list_normal[i];
        }
        Debug.LogError("*WEAPONINFO GetNormalData error : " + id + " doesn't exist");
        return null;
    }

    public static WEAPONINFO GetNormalData_index(int index)
    {
        // Same bounds rule as GetData_index: too large gives null, negative throws.
        return index >= list_normal.Count ? null : list_normal[index];
    }

    public static int GetIndex(EM_WEAPONCATEGORY category, int id)
    {
        // Base ids return -1 without logging, because they have no position in a category list; a
        // missing non-base id also returns -1 but logs an error.
        if (id / 100000 == 31)
            return -1;

        for (int i = 0; i < list[(int)category].Count; i++)
        {
            if (list[(int)category][i].id == id)
                return i;
        }
        Debug.LogError("*WEAPONINFO GetIndex error : Category : " + category + ", id : " + id + " doesn't exist");
        return -1;
    }

}
