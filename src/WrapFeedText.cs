using System;
using System.Collections.Generic;
using UnityEngine;

// Breaks a long text for the GUITextObj it sits on into lines and pages that fit a box.
[Serializable]
public class WrapFeedText : MonoBehaviour
{
    private List<string> pages = new List<string>();

    // Lines break at spaces, as wide as width; a page holds the lines that fit in height (glyphs as GUITextObj sizes them).
    public virtual void SetWrap(float width, float height, string text)
    {
        GUITextObj textObj = (GUITextObj)GetComponent(typeof(GUITextObj));
        float size = GUITextObj.GlyphHeight * textObj.TextObj.characterSize;
        // A glyph is half as wide as high, so width 200 at size 20 allows 20 characters.
        int chars = (int)(width / (size / 2));
        // At least one row per page keeps the page loop below advancing.
        int rows = Mathf.Max(1, (int)(height / (size * textObj.TextObj.lineSpacing)));
        List<string> lines = new List<string>();
        string line = string.Empty;
        foreach (string word in text.Split(' '))
        {
            // A word longer than chars still gets a line of its own and runs past width.
            if (line.Length > 0 && line.Length + 1 + word.Length > chars)
            {
                lines.Add(line);
                line = word;
            }
            else
                line = line.Length > 0 ? line + " " + word : word;
        }
        // The last line is always added, so empty text gives one empty page.
        lines.Add(line);
        pages.Clear();
        for (int i = 0; i < lines.Count; i += rows)
            pages.Add(string.Join("\n", lines.GetRange(i, Mathf.Min(rows, lines.Count - i))));
    }

    /// <summary>
    /// Before SetWrap, or past the last page, this throws.
    /// </summary>
    public virtual string GetPageText(int page) => pages[page];
}
