using UnityEngine;
using System.Globalization;

[System.Serializable]
public class TEXFILESTRUCT
{
    public int[] AnimationIndex;
    public float LocationX;
    public float LocationY;
    public bool bShowBegain;
    public int parentIndex;
}

// Reads the sprite layouts (TexFile) and touch rectangles of Resources/<path>.txt, one entry a line, up to the first empty line.
public class ReadFile
{
    // A sprite a line: "frames,x,y,show,parent": its plist frames (';' between them), its centre in GM2 coordinates
    // (origin top-left, y down), shown from the start (1/0), the index of the sprite it moves with (-1: none).
    public static void ReadTexFile(string path, UnityScript.Lang.Array info_tex)
    {
        string[] lines = ((TextAsset)Resources.Load(path, typeof(TextAsset))).text.Replace("\r", "").Split('\n');
        // Stops at the first empty line, so the touch rectangles after it are never read as
        // sprites.
        for (int i = 0; i < lines.Length && lines[i].Length > 0; i++)
        {
            string[] values = lines[i].Split(',');
            TEXFILESTRUCT tex = new TEXFILESTRUCT();
            // "3;4;5" gives frames {3,4,5}; a single frame has no ';'.
            tex.AnimationIndex = System.Array.ConvertAll(values[0].Split(';'), int.Parse);
            tex.LocationX = float.Parse(values[1], CultureInfo.InvariantCulture);
            tex.LocationY = float.Parse(values[2], CultureInfo.InvariantCulture);
            tex.bShowBegain = int.Parse(values[3]) != 0;
            tex.parentIndex = int.Parse(values[4]);
            info_tex.Add(tex);
        }
    }

    // A touch rectangle a line: "x,y,w,h" in screen pixels, (x,y) its bottom-left corner, origin bottom-left (Unity's screen rect).
    // The rectangles are the file's last lines: a page's TexFile holds its sprites, an empty line, then its touch rectangles.
    public static void ReadtTouchInfoFile(string path, Rect[] rects)
    {
        // TrimEnd drops trailing newlines so the last line counted is the last rectangle, not an
        // empty string.
        string[] lines = ((TextAsset)Resources.Load(path, typeof(TextAsset))).text.Replace("\r", "").TrimEnd('\n').Split('\n');
        int first = lines.Length - rects.Length;
        for (int i = 0; i < rects.Length; i++)
        {
            string[] values = lines[first + i].Split(',');
            rects[i] = new Rect(float.Parse(values[0], CultureInfo.InvariantCulture), float.Parse(values[1], CultureInfo.InvariantCulture), float.Parse(values[2], CultureInfo.InvariantCulture), float.Parse(values[3], CultureInfo.InvariantCulture));
        }
    }
}
