using Boo.Lang.Runtime;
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

    public virtual Material Get_EmptyMat()
    {
      int num = 0;
      while (num < list_mat.Count)
      {
        if (list_mat[num].mainTexture == null)
          return list_mat[num];
        num++;
      }
      return Create_Material();
    }

    public virtual Material Create_Material()
    {
      if (GUIMaterial == null)
        GUIMaterial = (Material)Resources.Load(path_mat, typeof(Material));
      return (Material)Instantiate(GUIMaterial);
    }

    public virtual Texture2D Get_Texture(string name)
    {
      int num = 0;
      while (num < list_texture.Count)
      {
        if (list_texture[num] == null)
          list_texture.RemoveAt(num);
        else if (((UnityEngine.Object)list_texture[num]).name == name)
          return list_texture[num];
        else
          num++;
      }
      return null;
    }

    public virtual Texture2D Get_Texture(string path, string name)
    {
      Texture2D result = null;
      result = (Texture2D)Resources.Load(path + name, typeof(Texture2D));
      if (result == null)
        Debug.Log("*Warning : texture is null - " + path + name);
      return result;
    }

    public virtual void Read_tex(string name, UnityScript.Lang.Array info_tex) => ReadFile.ReadTexFile(MyDevice.DevicePath + "TexFile/" + name, info_tex);

    public virtual void Read_plist(string name, UnityScript.Lang.Array info_plist)
    {
      if (PlistReader.GetTextureCoordinatesGM2(info_plist, MyDevice.DevicePath + "UIPList/Common/", name) == -1)
        PlistReader.GetTextureCoordinatesGM2(info_plist, MyDevice.DevicePath + "UIPList/" + Global.LocalPath, name);
    }

    public virtual GUIQuadMgr Get_GUIMgr(GUIManager.Layers layer)
    {
      int num = 0;
      while (num < list_guimgr.Count)
      {
        if (list_guimgr[num].LayerNumber == layer)
          return list_guimgr[num];
        num++;
      }
      return null;
    }

    public virtual GUIQuadMgr Add_GUIMgr(GUIManager.Layers layer, Material mat)
    {
      GameObject gameObject = (GameObject)Instantiate(GUIMgrObj, new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
      ((Transform)gameObject.transform).parent = this.GUIObj.transform;
      GUIQuadMgr gUIQuadMgr = (GUIQuadMgr)gameObject.GetComponent(typeof(GUIQuadMgr));
      gUIQuadMgr.material = mat;
      gUIQuadMgr.LayerNumber = layer;
      list_guimgr.Add(gUIQuadMgr);
      ((UnityEngine.Object)gameObject).name = RuntimeServices.op_Addition("GUIMgr#", ((UnityEngine.Object)mat.mainTexture).name);
      return gUIQuadMgr;
    }

    public virtual void UnLoadRes() => Resources.UnloadUnusedAssets();

    public virtual GUIMgrInfo Create_SpriteList(string name, UnityScript.Lang.Array list_info_tex, UnityScript.Lang.Array list_info_plist, GUIManager.Layers layer, Material mat)
    {
      GUIMgrInfo gUIMgrInfo = Create_Mgrinfo(name, layer, mat);
      List<GM2GUITouchAI> list = new List<GM2GUITouchAI>();
      int index = 0;
      for (int i = 0; i < list_info_tex.length; i++)
      {
        list.Add((GM2GUITouchAI)Utility.CreateSrpite(((UnityEngine.Component)gUIMgrInfo.guimgr).gameObject, this.SpriteObj, list_info_plist, list_info_tex, i, (list_info_tex[i] as TEXFILESTRUCT).bShowBegain, 2).AddComponent(typeof(GM2GUITouchAI)));
        list[i].Init();
        index = (list_info_tex[i] as TEXFILESTRUCT).parentIndex;
        if (index != -1)
          list[index].AddChild(((UnityEngine.Component)list[i]).gameObject);
      }
      gUIMgrInfo.Init(list);
      return gUIMgrInfo;
    }

    public virtual GUIMgrInfo Create_SpriteList(string name, GUIManager.Layers layer, Rect rect, bool visible, Material mat)
    {
      GUIMgrInfo gUIMgrInfo = Create_Mgrinfo(name, layer, mat);
      List<GM2GUITouchAI> list = new List<GM2GUITouchAI>();
      list.Add((GM2GUITouchAI)Utility.CreateSrpite(((UnityEngine.Component)gUIMgrInfo.guimgr).gameObject, this.SpriteObj, rect, visible, 2).AddComponent(typeof(GM2GUITouchAI)));
      list[list.Count - 1].Init();
      gUIMgrInfo.Init(list);
      return gUIMgrInfo;
    }

    public virtual GM2GUITouchAI Create_SpriteDyn(GUIQuadMgr guimgr, TEXFILESTRUCT info_tex, UnityScript.Lang.Array list_info_plist)
    {
      GM2GUITouchAI gM2GUITouchAI = (GM2GUITouchAI)Utility.CreateSpriteDynamic(((UnityEngine.Component)guimgr).gameObject, this.SpriteObj, list_info_plist, info_tex, 2).AddComponent(typeof(GM2GUITouchAI));
      gM2GUITouchAI.Init();
      return gM2GUITouchAI;
    }

    public virtual GUIMgrInfo Create_Mgrinfo(string name, GUIManager.Layers layer, Material mat)
    {
      GUIMgrInfo gUIMgrInfo = new GUIMgrInfo();
      gUIMgrInfo.name = name;
      gUIMgrInfo.guimgr = Add_GUIMgr(layer, mat);
      list_guimgrinfo.Add(gUIMgrInfo);
      return gUIMgrInfo;
    }

    public virtual GUIMgrInfo Get_Mgrinfo(string name)
    {
      int num = 0;
      while (num < list_guimgrinfo.Count)
      {
        if (list_guimgrinfo[num].name == name)
          return list_guimgrinfo[num];
        num++;
      }
      return null;
    }

    public virtual void Close_Mgrinfo(string name)
    {
      GUIMgrInfo gUIMgrInfo = Get_Mgrinfo(name);
      if (gUIMgrInfo != null)
        gUIMgrInfo.Hide();
    }

    public virtual void Show_Mgrinfo(string name)
    {
      GUIMgrInfo gUIMgrInfo = Get_Mgrinfo(name);
      if (gUIMgrInfo != null)
        gUIMgrInfo.Show();
    }

    public virtual void Main()
    {
    }
  }
