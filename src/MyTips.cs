/*
 * Read loads the caption rows into a static id-to-text table, and a repeated id keeps its last
 * text; GetTip throws KeyNotFoundException for an id that was not read.
 */
using System.Collections.Generic;

// The game's messages by number, from GameText/<language>/Tips: "id,text" a line.
public class MyTips
{
    /// <summary>
    /// The members count up from 49, so lobby_tips03 is 51, not 53.
    /// </summary>
    public enum EM_LOBBY { lobby_wclick = 49, lobby_tips01, lobby_tips03, lobby_tips05 }

    private static Dictionary<int, string> list = new Dictionary<int, string>();

    public static void Read()
    {
        List<CAPTIONINFO> rows = new List<CAPTIONINFO>();
        CAPTIONINFO.Read("GameText/" + Global.LocalPath + "Tips", rows);
        foreach (CAPTIONINFO row in rows)
            list[row.id] = row.text;
    }

    public static string GetTip(int id) => list[id];

    public static string GetTip(EM_LOBBY id) => GetTip((int)id);
}
