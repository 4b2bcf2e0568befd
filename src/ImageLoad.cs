/*
 * Builds and tracks GUI sprite groups. Each group gets a GUIQuadMgr instantiated from GUIMgrObj
 * under GUIObj, recorded by layer, and wrapped in a named GUIMgrInfo. The group is then filled
 * with GM2GUITouchAI sprites made from SpriteObj. Base materials and textures load from Resources,
 * while tex and plist data come from device-specific folders. Awake stores the instance in the
 * static self, so other code can reach it that way only after Awake has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ImageLoad : MonoBehaviour
{
    public GameObject GUIObj;

    public GameObject GUIMgrObj;

    public GameObject SpriteObj;

    public Material GUIMaterial;

    public string path_mat;

    [NonSerialized]
    public static ImageLoad self;

    private List<Material> list_mat;

    private List<Texture2D> list_texture;

    private List<GUIQuadMgr> list_guimgr;

    public List<GUIMgrInfo> list_guimgrinfo;

    public ImageLoad()
    {
      path_mat = "UIMaterial/GUIMat";
      list_mat = new List<Material>();
      list_texture = new List<Texture2D>();
      list_guimgr = new List<GUIQuadMgr>();
      list_guimgrinfo = new List<GUIMgrInfo>();
    }

    public virtual void Awake() => self = this;

    /// <summary>
    /// Returns the first tracked material with no main texture; if there is none, it returns a new
    /// copy of the base material.
    /// </summary>
    public virtual Material Get_EmptyMat()
    {
      int i = 0;
      while (i < list_mat.Count)
      {
        if (list_mat[i].mainTexture == null)
          return list_mat[i];
        i++;
      }
      return Create_Material();
    }

    /// <summary>
    /// Loads the base material from path_mat only on first use. It then returns a fresh instance on
    /// every call, so each caller gets its own material.
    /// </summary>
    public virtual Material Create_Material()
    {
      if (GUIMaterial == null)
        GUIMaterial = (Material)Resources.Load(path_mat, typeof(Material));
      return (Material)Instantiate(GUIMaterial);
    }

    public virtual Texture2D Get_Texture(string name)
    {
      int i = 0;
      while (i < list_texture.Count)
      {
        // Null entries are removed in place without advancing i, so the entry that shifts into
        // slot i is still checked.
        if (list_texture[i] == null)
          list_texture.RemoveAt(i);
        else if (list_texture[i].name == name)
          return list_texture[i];
        else
          i++;
      }
      return null;
    }

    public virtual Texture2D Get_Texture(string path, string name)
    {
      // path and name are joined with no separator, so path must end with one. When nothing loads,
      // the method logs a warning and returns null.
      Texture2D result = (Texture2D)Resources.Load(path + name, typeof(Texture2D));
      if (result == null)
        Debug.Log("*Warning : texture is null - " + path + name);
      return result;
    }

    public virtual void Read_tex(string name, UnityScript.Lang.Array info_tex) => ReadFile.ReadTexFile(MyDevice.DevicePath + "TexFile/" + name, info_tex);

    public virtual void Read_plist(string name, UnityScript.Lang.Array info_plist)
    {
      // Looks first in the Common plist folder. Only when that returns -1 does it look in the
      // folder for Global.LocalPath.
      if (PlistReader.GetTextureCoordinatesGM2(info_plist, MyDevice.DevicePath + "UIPList/Common/", name) == -1)
        PlistReader.GetTextureCoordinatesGM2(info_plist, MyDevice.DevicePath + "UIPList/" + Global.LocalPath, name);
    }

    public virtual GUIQuadMgr Get_GUIMgr(GUIManager.Layers layer)
    {
      int i = 0;
      while (i < list_guimgr.Count)
      {
        // The first manager registered on the layer is returned; null if there is none.
        if (list_guimgr[i].LayerNumber == layer)
          return list_guimgr[i];
        i++;
      }
      return null;
    }

    public virtual GUIQuadMgr Add_GUIMgr(GUIManager.Layers layer, Material mat)
    {
      GameObject mgrObject = (GameObject)Instantiate(GUIMgrObj, new Vector3(0, 0, 0), Quaternion.identity);
      mgrObject.transform.parent = GUIObj.transform;
      GUIQuadMgr quadMgr = (GUIQuadMgr)mgrObject.GetComponent(typeof(GUIQuadMgr));
      quadMgr.material = mat;
      quadMgr.LayerNumber = layer;
      list_guimgr.Add(quadMgr);
      // The name is built from mat.mainTexture, so the material must have a texture before this
      // call.
      mgrObject.name = "GUIMgr#" + mat.mainTexture.name;
      return quadMgr;
    }

    public virtual void UnLoadRes() => Resources.UnloadUnusedAssets();

    public virtual GUIMgrInfo Create_SpriteList(string name, UnityScript.Lang.Array list_info_tex, UnityScript.Lang.Array list_info_plist, GUIManager.Layers layer, Material mat)
    {
      GUIMgrInfo mgrInfo = Create_Mgrinfo(name, layer, mat);
      List<GM2GUITouchAI> list = new List<GM2GUITouchAI>();
      int parentIndex = 0;
      // Creates one sprite per tex entry, in order. A parentIndex of -1 leaves the sprite
      // unparented; any other value attaches it under an earlier sprite, so parentIndex must be
      // lower than i.
      for (int i = 0; i < list_info_tex.length; i++)
      {
        list.Add((GM2GUITouchAI)Utility.CreateSrpite(mgrInfo.guimgr.gameObject, SpriteObj, list_info_plist, list_info_tex, i, (list_info_tex[i] as TEXFILESTRUCT).bShowBegain, 2).AddComponent(typeof(GM2GUITouchAI)));
        list[i].Init();
        parentIndex = (list_info_tex[i] as TEXFILESTRUCT).parentIndex;
        if (parentIndex != -1)
          list[parentIndex].AddChild(list[i].gameObject);
      }
      // Init, which calls InitQuadMgr, runs only after every sprite has been created.
      mgrInfo.Init(list);
      return mgrInfo;
    }

    public virtual GUIMgrInfo Create_SpriteList(string name, GUIManager.Layers layer, Rect rect, bool visible, Material mat)
    {
      GUIMgrInfo mgrInfo = Create_Mgrinfo(name, layer, mat);
      List<GM2GUITouchAI> list = new List<GM2GUITouchAI>();
      list.Add((GM2GUITouchAI)Utility.CreateSrpite(mgrInfo.guimgr.gameObject, SpriteObj, rect, visible, 2).AddComponent(typeof(GM2GUITouchAI)));
      list[list.Count - 1].Init();
      mgrInfo.Init(list);
      return mgrInfo;
    }

    /// <summary>
    /// Adds one sprite to an existing manager without adding it to any GUIMgrInfo list.
    /// </summary>
    public virtual GM2GUITouchAI Create_SpriteDyn(GUIQuadMgr guimgr, TEXFILESTRUCT info_tex, UnityScript.Lang.Array list_info_plist)
    {
      GM2GUITouchAI touchAI = (GM2GUITouchAI)Utility.CreateSpriteDynamic(guimgr.gameObject, SpriteObj, list_info_plist, info_tex, 2).AddComponent(typeof(GM2GUITouchAI));
      touchAI.Init();
      return touchAI;
    }

    public virtual GUIMgrInfo Create_Mgrinfo(string name, GUIManager.Layers layer, Material mat)
    {
      GUIMgrInfo mgrInfo = new GUIMgrInfo();
      mgrInfo.name = name;
      mgrInfo.guimgr = Add_GUIMgr(layer, mat);
      // Names are not checked for duplicates, and Get_Mgrinfo returns the first group added under
      // a name.
      list_guimgrinfo.Add(mgrInfo);
      return mgrInfo;
    }

    public virtual GUIMgrInfo Get_Mgrinfo(string name)
    {
      int i = 0;
      while (i < list_guimgrinfo.Count)
      {
        if (list_guimgrinfo[i].name == name)
          return list_guimgrinfo[i];
        i++;
      }
      return null;
    }

    /// <summary>
    /// Close_Mgrinfo and Show_Mgrinfo do nothing for an unknown name.
    /// </summary>
    public virtual void Close_Mgrinfo(string name)
    {
      GUIMgrInfo mgrInfo = Get_Mgrinfo(name);
      if (mgrInfo != null)
        mgrInfo.Hide();
    }

    public virtual void Show_Mgrinfo(string name)
    {
      GUIMgrInfo mgrInfo = Get_Mgrinfo(name);
      if (mgrInfo != null)
        mgrInfo.Show();
    }

    public virtual void Main()
    {
    }
  }
