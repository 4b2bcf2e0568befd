using System.Collections.Generic;
using UnityEngine;

// Pools of a prefab's copies by name: a copy is free while inactive (its user deactivates it when done).
[System.Serializable]
public class PoolInfo
{
	public string path;
	public int count;
	public GameObject prefab;
	public List<GameObject> list_obj = new List<GameObject>();

	/// <summary>
	/// The first call loads the prefab and makes count copies. An inactive live copy is reused.
	/// Destroyed entries stay in the list but are skipped. When none is free, the pool grows by
	/// one.
	/// </summary>
	public virtual GameObject Get()
	{
		if (prefab == null)
		{
			prefab = (GameObject)Resources.Load(path, typeof(GameObject));
			for (int i = 0; i < count; i++) list_obj.Add(Create());
		}
		for (int i = 0; i < list_obj.Count; i++)
			if (list_obj[i] != null && !list_obj[i].active) return list_obj[i];
		GameObject go = Create();
		list_obj.Add(go);
		return go;
	}
	private GameObject Create()
	{
		GameObject go = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		// Copies start inactive, so a new copy counts as free until its user activates it.
		go.SetActiveRecursively(false);
		return go;
	}
}

/// <summary>
/// Static registry of named pools; it outlives scene loads until Release.
/// </summary>
[System.Serializable]
public class ManagerObjPool
{
	[System.NonSerialized]
	public static Dictionary<string, PoolInfo> ht_pool = new Dictionary<string, PoolInfo>();

	// the prefab at path is loaded and count copies made when the pool is first drawn from
	public static void Add_Pool(string name, int count, string path)
	{
		// The first registration wins; a later path or count for the same name is ignored.
		if (ht_pool.ContainsKey(name)) return;
		PoolInfo info = new PoolInfo();
		info.path = path;
		info.count = count;
		ht_pool[name] = info;
	}
	public static PoolInfo Get_Pool(string name)
	{
		PoolInfo info;
		ht_pool.TryGetValue(name, out info);
		return info;
	}
	/// <summary>
	/// Destroys every pooled copy and forgets all pools, so the next Add_Pool starts fresh.
	/// </summary>
	public static void Release()
	{
		foreach (PoolInfo info in ht_pool.Values)
			for (int i = 0; i < info.list_obj.Count; i++)
				if (info.list_obj[i] != null) Object.Destroy(info.list_obj[i]);
		ht_pool.Clear();
	}
}
