// Stands in for the sprite GUI package's GUITextObj: one text at a GM2 location, with its format (font, anchor, alignment, spacing) and colour.
using UnityEngine;

public class GUITextObj : MonoBehaviour
{
    // No font is rasterised: a glyph is taken as GlyphHeight high and half as wide, times characterSize.
    public const float GlyphHeight = 20;

    public class GUITextMesh
    {
        public Font font;
        public TextAnchor anchor = TextAnchor.UpperLeft;
        public TextAlignment alignment = TextAlignment.Left;
        public float characterSize = 1;
        public float lineSpacing = 1;
    }

    public class GUITextMaterial
    {
        public Color color = Color.white;
    }

    public string Text;
    public Vector2 Location;
    public bool Enabled = true;
    public GUITextMesh TextObj = new GUITextMesh();
    public GUITextMaterial TextMaterial = new GUITextMaterial();

    public virtual void SetFormat(Font font, TextAlignment alignment, TextAnchor anchor, float size, float lineSpacing)
    {
        TextObj.font = font;
        TextObj.alignment = alignment;
        TextObj.anchor = anchor;
        TextObj.characterSize = size;
        TextObj.lineSpacing = lineSpacing;
    }
}
