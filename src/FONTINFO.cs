using UnityEngine;

// A text's font (type: a ManagerText.FontType number), size, colour and line spacing.
[System.Serializable]
public class FONTINFO
{
    public int type;
    public int size;
    public Color color = Color.white;
    public float lineSpacing = 1;
}

public class FONTTYPE
{
    /// <summary>
    /// The enum value is copied in as an int at compile time so it can be compared with
    /// FONTINFO.type.
    /// </summary>
    public const int BOLD = (int)ManagerText.FontType.BOLD;
}
