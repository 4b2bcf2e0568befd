using UnityEngine;
using System.Globalization;

[System.Serializable]
public class TextureInfo
{
    public float x;
    public float y;
    public int width;
    public int height;
}

// Reads a texture's frames (UIPList) from Resources/<path><name>.txt.
public class PlistReader
{
    // A frame a line: "x,y,w,h" in the texture's pixels. Returns the number of frames read, -1 when the file is not there.
    public static int GetTextureCoordinatesGM2(UnityScript.Lang.Array info_plist, string path, string name)
    {
        TextAsset asset = (TextAsset)Resources.Load(path + name, typeof(TextAsset));
        if (asset == null)
            return -1;
        // Carriage returns are dropped so CRLF files split like LF files.
        string[] lines = asset.text.Replace("\r", "").Split('\n');
        int i = 0;
        // Reading stops at the first empty line, so a blank line ends the list and later lines are
        // ignored.
        for (; i < lines.Length && lines[i].Length > 0; i++)
        {
            // Each line needs at least four comma-separated fields.
            string[] values = lines[i].Split(',');
            TextureInfo info = new TextureInfo();
            info.x = float.Parse(values[0], CultureInfo.InvariantCulture);
            info.y = float.Parse(values[1], CultureInfo.InvariantCulture);
            info.width = int.Parse(values[2]);
            info.height = int.Parse(values[3]);
            info_plist.Add(info);
        }
        return i;
    }
}
