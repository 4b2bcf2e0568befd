using System.Collections.Generic;

// The game's messages by number, from GameText/<language>/Tips: "id,text" a line.
public class MyTips
{
    public enum EM_LOBBY { lobby_wclick = 49, lobby_tips01, lobby_tips03, lobby_tips05 }

    private static Dictionary<int, string> list = new Dictionary<int, string>();

    public static void Read()
    {
        string[] dataset = TxtReader.Read("GameText/" + Global.LocalPath, "Tips", (TxtReader.ReaderType)MyGameSetting.Read_Type);
        for (int i = 0; i < dataset.Length; i++)
        {
            if (dataset[i].Length <= 0)
                return;
            int comma = dataset[i].IndexOf(',');
            list[int.Parse(dataset[i].Substring(0, comma))] = dataset[i].Substring(comma + 1);
        }
    }

    public static string GetTip(int id) => list[id];

    public static string GetTip(EM_LOBBY id) => GetTip((int)id);
}
