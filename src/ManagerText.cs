/*
 * Keeps GUITextObj handles under caller-chosen integer indexes, so any code can set, show, hide or
 * read a text through the static self, which Awake sets. CreateTextObj must run for an index
 * before the other accessors use it, because they index the dictionary directly and throw
 * KeyNotFoundException for an unknown index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The scene's numbered texts, made on the GUI package's text manager.
[Serializable]
public class ManagerText : MonoBehaviour
{
    public enum FontType { NORMAL, BOLD }

    [NonSerialized]
    public static ManagerText self;

    private Dictionary<int, GUITextObj> list_text = new Dictionary<int, GUITextObj>();

    public virtual void Awake() => self = this;

    public virtual GUITextObj CreateTextObj(GameObject guiobj, int layer, int index)
    {
        GUITextObj text = ((GUIManager)guiobj.GetComponent(typeof(GUIManager))).ptrTextMgr.GetGUIText(layer);
        // Creating again with an index already in use replaces the stored handle.
        list_text[index] = text;
        return text;
    }

    public virtual GUITextObj GetTextObj(int index) => list_text[index];

    public virtual void SetText(int index, string text) => SetText(index, text, true);

    public virtual void SetText(int index, string text, bool enabled)
    {
        list_text[index].Text = text;
        list_text[index].Enabled = enabled;
    }

    public virtual void SetEnable(int index, bool enabled) => list_text[index].Enabled = enabled;

    public virtual string GetText(int index) => list_text[index].Text;

    public virtual Vector2 GetPos(int index) => list_text[index].Location;

    /// <summary>
    /// The resource name joins the enum name and the size, e.g. BOLD with size 20 loads
    /// Font/BOLD20.
    /// </summary>
    public virtual Font GetFont(FontType type, int size) => (Font)Resources.Load("Font/" + type + size, typeof(Font));
}
