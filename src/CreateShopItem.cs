/*
 * Spawns a shop item by loading the prefab named after info.id, instantiating it at pos and
 * passing info to its ShopItemAI.
 */
using UnityEngine;
using System;

[Serializable]
public class CreateShopItem : MonoBehaviour
{
	static public GameObject Create (SHOPITEMINFO info, Vector3 pos)
	{
		GameObject prefab=Resources.Load ("Prefab/item/" + info.id, typeof(GameObject))as GameObject;
		GameObject go=Instantiate (prefab, pos, Quaternion.identity)as GameObject;		
		ShopItemAI ai=(ShopItemAI)go.GetComponent (typeof(ShopItemAI));
		ai.Init (info);		
		return go; 
	}		
	
	virtual public void Update ()
	{
	}
}
