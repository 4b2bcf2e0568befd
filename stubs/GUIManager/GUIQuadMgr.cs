// Stands in for the sprite GUI package's GUIQuadMgr: the sprites (quads) drawn with one material on one layer.
using System.Collections.Generic;
using UnityEngine;

public class GUIQuadMgr : MonoBehaviour
{
    public Material material;
    public GUIManager.Layers LayerNumber;
    internal List<GUIQuadObj> quads = new List<GUIQuadObj>();

    // Takes in the sprites made under it so far; later ones join through GUIQuadObj.InitQuad.
    public virtual void InitQuadMgr()
    {
        GUIManager.mgrs.Add(this);
        foreach (Transform child in transform)
            ((GUIQuadObj)child.GetComponent(typeof(GUIQuadObj))).InitQuad(this);
    }

    public virtual void RemoveSprite(GUIQuadObj sprite) => quads.Remove(sprite);
}
