// Stands in for the sprite GUI package's GUIQuadObj: one sprite of a GUIQuadMgr (its frame in the texture, centre, size, scale, rotation, tint, visibility).
using UnityEngine;

public class GUIQuadObj : MonoBehaviour
{
    public enum ColliderType { None, Sphere, Box }

    public Vector2 mUV;
    public int mWidth;
    public int mHeight;
    public Vector2 mLocation;
    public bool mVisible;
    public ColliderType mCollider;

    public Vector2 Location { get => mLocation; set => mLocation = value; }
    public int Width { get => mWidth; set => mWidth = value; }
    public int Height { get => mHeight; set => mHeight = value; }
    public bool Visible { get => mVisible; set => mVisible = value; }
    public Vector2 Scale { get; set; } = Vector2.one;
    public Vector3 Rotation { get; set; }
    public Color Tint { get; set; } = Color.white;
    public GUIQuadObj QuadSprite => this;

    public virtual void InitQuad(GUIQuadMgr mgr) => mgr.quads.Add(this);
}
