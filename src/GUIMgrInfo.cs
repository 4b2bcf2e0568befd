/*
 * Pairs a named list of sprites with the GUIQuadMgr that draws them. Texture and visibility are
 * changed through that manager's material and game object, so guimgr must be assigned before any
 * call.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GUIMgrInfo
{
    public string name;

    public List<GM2GUITouchAI> list_sprite;

    public GUIQuadMgr guimgr;

    public GUIMgrInfo() => list_sprite = new List<GM2GUITouchAI>();

    public virtual void Init(List<GM2GUITouchAI> list)
    {
      // Passing null keeps the existing list, which is the constructor's empty list or one added
      // to through AddPic.
      if (list != null)
        list_sprite = list;
      guimgr.InitQuadMgr();
    }

    public virtual void AddPic(GM2GUITouchAI sprite) => list_sprite.Add(sprite);

    public virtual void ReleaseTexture() => guimgr.material.mainTexture = null;

    public virtual void SetTexture(Texture2D texture) => guimgr.material.mainTexture = texture;

    public virtual void Hide() => guimgr.gameObject.SetActiveRecursively(false);

    public virtual void Show() => guimgr.gameObject.SetActiveRecursively(true);
  }
