/*
 * Loads the rank table once from a comma-separated text file into a static list and looks entries
 * up by id.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class RANKINFO
{
    public int id;
    public int mat;
    public int pic;

    static public List<RANKINFO> list = new List<RANKINFO>();

    /// <summary>
    /// Skips loading when the list already has entries. Each line yields id, mat and pic as
    /// integers, and extra columns are ignored.
    /// </summary>
    public static void Read()
    {
        if (list.Count > 0) return;

        string[] list_line = TxtReader.Read("GameText/common/", "RankData", (TxtReader.ReaderType)MyGameSetting.Read_Type); //txt 읽어옴

        for (int i = 0; i < list_line.Length; i++)
        {
            // Reading stops at the first empty line; rows already parsed stay in the list.
            if (list_line[i].Length <= 0)
                return;

            string[] rowdata = list_line[i].Split(',');
            RANKINFO info = new RANKINFO();
            int number = 0;
            info.id = int.Parse(rowdata[number++]);
            info.mat = int.Parse(rowdata[number++]);
            info.pic = int.Parse(rowdata[number++]);

            list.Add(info);
        }
    }

    /// <summary>
    /// Linear search by id; returns the first match, or logs a warning and returns null.
    /// </summary>
    static public RANKINFO GetData(int id)
    {
        for (int i = 0; i < list.Count; i++){
            if(list[i].id == id)return list[i];
        }
        Debug.LogWarning("*RANKINFO GetData warning : " + id + " doesn't exist");
        return null;
    }
    /// <summary>
    /// Returns the list position of the first match, or -1 after logging a warning.
    /// </summary>
    static public int GetIdx(int id)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id) return i;
        }
        Debug.LogWarning("*RANKINFO GetData warning : " + id + " doesn't exist");
        return -1;
    }
}
