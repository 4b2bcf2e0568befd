/*
 * Holds per-device layout data for a screen's text items and other elements, as arrays indexed by
 * item number, and applies it to GUITextObj instances. Init_Text and Init_Other must run before
 * the getters or Set_TextInfo, because they create the arrays. Each getter logs a warning and
 * returns a default for an index past the end.
 */
using UnityEngine;
using System;

[Serializable]
public class BaseDeviceDifference 
{
    /// <summary>
    /// pos_text, fontinfo_text, alignment_text and anchor_text run in parallel: entry i of each one
    /// describes text item i.
    /// </summary>
    public Vector2[] pos_text;
    public FONTINFO[] fontinfo_text;
    public TextAlignment[] alignment_text;
    public TextAnchor[] anchor_text;

    public Vector2[] pos_other;

    public virtual void Init_Text(int count)
    {
        pos_text = new Vector2[count];
        fontinfo_text = new FONTINFO[count];
        alignment_text = new TextAlignment[count];
        anchor_text = new TextAnchor[count];
        // Every text item starts left-aligned and anchored at the upper left, with a newly
        // constructed FONTINFO.
        for (int i = 0; i < count; i++)
        {
            alignment_text[i] = TextAlignment.Left;
            anchor_text[i] = TextAnchor.UpperLeft;

            fontinfo_text[i] = new FONTINFO();
        }
    }

    public virtual void Init_Other(int count)
    {
        pos_other = new Vector2[count];
    }

    public virtual Vector2 Get_TextPos(int index)
    {
        if (index >= pos_text.Length)
        {
            Debug.LogWarning("*BaseDeviceDifference Get_TextPos Warning - index over flow : in - idx : " + index + ", pos_text length : " + pos_text.Length);
            return Vector2.zero;
        }

        return pos_text[index];
    }

    /// <summary>
    /// The object return type lets an out-of-range index return the integer 0, boxed, instead of a
    /// FONTINFO. Only indexes below fontinfo_text.Length return font data, and only the upper bound
    /// is checked.
    /// </summary>
    public virtual object Get_FontInfo(int index)
    {
        if (index >= fontinfo_text.Length)
        {
            Debug.LogWarning("*BaseDeviceDifference Get_FontInfo Warning - index over flow : in - idx : " + index + ", fontinfo_text length : " + fontinfo_text.Length);
            return 0;
        }

        return fontinfo_text[index];
    }

    public virtual Vector2 Get_OtherPos(int index)
    {
        if (index >= pos_other.Length)
        {
            Debug.LogWarning("*BaseDeviceDifference Get_OtherPos Warning - index over flow : in - idx : " + index + ", pos_other length : " + pos_other.Length);
            return Vector2.zero;
        }

        return pos_other[index];
    }

    public virtual void Set_TextInfo(int index, GUITextObj textobj)
    {
        // No bounds check is made here, so index must be valid for all four text arrays. The font
        // comes from ManagerText, looked up by the stored type and size.
        Font font = ManagerText.self.GetFont((ManagerText.FontType) fontinfo_text[index].type, fontinfo_text[index].size);
        textobj.TextObj.font = font; 
        textobj.Location = pos_text[index];
        textobj.TextObj.anchor = anchor_text[index];
        textobj.TextObj.alignment = alignment_text[index];
        textobj.TextMaterial.color = fontinfo_text[index].color;
        textobj.TextObj.lineSpacing = fontinfo_text[index].lineSpacing;
    }

}
