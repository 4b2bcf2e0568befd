using System.Collections.Generic;

// A caption file's row: "id,text" (the text runs to the end of the line).
[System.Serializable]
public class CAPTIONINFO
{
    public int id;
    public string text;

    public static void Read(string path, List<CAPTIONINFO> list)
    {
        string[] dataset = TxtReader.Read(path, string.Empty, (TxtReader.ReaderType)MyGameSetting.Read_Type);
        for (int i = 0; i < dataset.Length; i++)
        {
            // The first empty row ends reading; rows after it are dropped.
            if (dataset[i].Length <= 0)
                return;
            // Every row must contain a comma, or Substring gets a negative length and throws.
            int comma = dataset[i].IndexOf(',');
            CAPTIONINFO info = new CAPTIONINFO();
            info.id = int.Parse(dataset[i].Substring(0, comma));
            info.text = dataset[i].Substring(comma + 1);
            list.Add(info);
        }
    }
}

// A caption's parts: the text is "name|loadown|price|caption"; loadown and price take values through ColdText.Combine.
[System.Serializable]
public class CAPTIONDETAIL
{
    public int id;
    public string name;
    public string loadown;
    public string price;
    public string caption;

    public virtual void Init(int id, string text)
    {
        // The text needs at least four '|'-separated parts, or indexing throws. Extra parts are
        // ignored.
        string[] parts = text.Split('|');
        this.id = id;
        name = parts[0];
        loadown = parts[1];
        price = parts[2];
        caption = parts[3];
    }

    /// <summary>
    /// Returns the first entry with the id, or null if none matches.
    /// </summary>
    public static CAPTIONDETAIL GetData(int id, List<CAPTIONDETAIL> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
                return list[i];
        }
        return null;
    }
}
