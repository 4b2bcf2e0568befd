// Stands in for the sprite GUI package's GUITextObj: one text at a GM2 location, with its format (the TextMesh's font, anchor, alignment, spacing) and colour (its material's).
using UnityEngine;

public class GUITextObj : MonoBehaviour
{
    // No font is rasterised: a glyph is taken as GlyphHeight high and half as wide, times characterSize.
    public const float GlyphHeight = 20;

    public string Text;
    public Vector2 Location;
    public bool Enabled = true;
    public TextMesh TextObj;
    public Material TextMaterial = new Material();

    public virtual void SetFormat(Font font, TextAlignment alignment, TextAnchor anchor, float size, float lineSpacing)
    {
        TextObj.font = font;
        TextObj.alignment = alignment;
        TextObj.anchor = anchor;
        TextObj.characterSize = size;
        TextObj.lineSpacing = lineSpacing;
    }
}
