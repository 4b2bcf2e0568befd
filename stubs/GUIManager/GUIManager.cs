// Stands in for the sprite GUI package's GUIManager: the layers, the GM2 screen size, its texts, and the listing of what would be drawn.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class GUIManager : MonoBehaviour
{
    // The project's sprite layers; a lower number is drawn nearer (the credits' menu00 on 8 over "credits" on 15 over "bg" on 16).
    public enum Layers
    {
        _10Logo = 8, BG = 9, depth9 = 10, depth10 = 11, depth11 = 12, layer_2 = 13, layer_3 = 14, Window = 15, UI = 16,
        UI6 = 17, UI8 = 18, UI_SCORE = 19, UI_SPRITE_02 = 20, UI_SPRITE_03 = 21, ui_mid2 = 22, ui_mid3 = 23,
        popup01 = 24, popup02 = 25, sixth = 26, seven = 27, MsgDown2 = 28, MsgDown3 = 29, Menu3 = 30
    }

    internal static List<GUIQuadMgr> mgrs = new List<GUIQuadMgr>();
    internal static List<GUITextObj> texts = new List<GUITextObj>();

    // GM2 coordinates: pixels of the screen, origin top-left, y down; a sprite's Location is its centre.
    public static int sScreenWidth => Screen.width;
    public static int sScreenHeight => Screen.height;
    public int ScreenHeight => Screen.height;

    public GUIManager ptrTextMgr => this;

    public virtual GUITextObj GetGUIText(int layer)
    {
        GameObject obj = new GameObject("GUIText");
        obj.transform.parent = transform;
        obj.layer = layer;
        GUITextObj text = (GUITextObj)obj.AddComponent(typeof(GUITextObj));
        text.TextObj = (TextMesh)obj.AddComponent(typeof(TextMesh));
        texts.Add(text);
        return text;
    }

    // What the screen shows, one line each, in screen pixels with the origin bottom-left (the coordinates of a tap):
    // "sprite TEXTURE INDEX X Y W H" (INDEX: the sprite's place in its manager, i.e. its TexFile entry) and "text X Y W H STRING".
    public static List<string> Listing()
    {
        List<string> lines = new List<string>();
        mgrs.RemoveAll(m => m == null);
        texts.RemoveAll(t => t == null);
        foreach (GUIQuadMgr mgr in mgrs)
        {
            if (mgr.material == null || mgr.material.mainTexture == null)
                continue;
            for (int i = 0; i < mgr.quads.Count; i++)
            {
                GUIQuadObj quad = mgr.quads[i];
                if (quad == null || !quad.mVisible || !quad.gameObject.active || quad.Tint.a <= 0)
                    continue;
                float w = quad.mWidth * quad.Scale.x, h = quad.mHeight * quad.Scale.y;
                lines.Add("sprite " + mgr.material.mainTexture.name + " " + i + " " + Box(quad.mLocation.x - w / 2, quad.mLocation.y - h / 2, w, h));
            }
        }
        foreach (GUITextObj t in texts)
        {
            if (!t.Enabled || !t.gameObject.active || string.IsNullOrEmpty(t.Text))
                continue;
            string[] rows = t.Text.Split('\n');
            int chars = rows.Max(r => r.Length);
            float size = GUITextObj.GlyphHeight * t.TextObj.characterSize;
            float w = chars * size / 2, h = rows.Length * size * t.TextObj.lineSpacing;
            int anchor = (int)t.TextObj.anchor; // Upper/Middle/Lower x Left/Center/Right
            float x = t.Location.x - w * (anchor % 3) / 2, y = t.Location.y - h * (anchor / 3) / 2;
            lines.Add("text " + Box(x, y, w, h) + " " + t.Text.Replace("\n", "\\n"));
        }
        return lines;
    }

    // A GM2 box (top-left corner, y down) as a screen rectangle "X Y W H" (bottom-left corner, y up).
    static string Box(float x, float top, float w, float h)
    {
        return Pixels(x) + " " + Pixels(sScreenHeight - top - h) + " " + Pixels(w) + " " + Pixels(h);
    }

    static string Pixels(float f) => f.ToString("0.#", CultureInfo.InvariantCulture);
}
