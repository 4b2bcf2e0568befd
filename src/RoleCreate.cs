/*
 * Builds unit and weapon GameObjects from prefabs under Resources. It provides a model loader with
 * a per-name prefab cache, plus factories for players, enemies, weapons and two kinds of summons;
 * each factory instantiates a prefab and returns the result of its AI component's Init. Prefabs
 * are held in static fields and tables, loaded on first request and reused by every later call.
 * RoleDie_Base is a hook class bound to a RoleArea, with empty virtual methods for subclasses.
 */
using UnityEngine;
using System.Collections;
using System;
[Serializable]
public class RoleCreate : MonoBehaviour
{
    #region 사용 변수
    [NonSerialized]
    static public GameObject prefab_player;
    [NonSerialized]
    static public GameObject prefab_enemy;
    [NonSerialized]
    static public GameObject prefab_call;
    [NonSerialized]
    static public GameObject prefab_littlecall;
    [NonSerialized]
    static public Hashtable ht_role_prefab = new Hashtable();
    [NonSerialized]
    static Hashtable ht_weapon_prefab = new Hashtable(); //이미 만들어진 무기
    #endregion

    #region 외부 사용
    //----
    static public void Init()
    {
        // Registers a pool named "Enemy" with ManagerObjPool, passing 60 and the enemy prefab
        // path.
        ManagerObjPool.Add_Pool("Enemy",60, "Prefab/role/npc/enemy");
    }
    static public GameObject Model(string path, string name,Transform father)
    {
        // Prefabs are cached by name only, so the same name under a different path returns the
        // first one loaded; a failed load stores null and is retried on the next call.
        if (ht_role_prefab[name] == null)
            ht_role_prefab[name] = (GameObject)Resources.Load(path + name, typeof(GameObject));
		
        if (ht_role_prefab[name] == null)
        {
            Debug.LogWarning("*Model error : model " + name + " doesn't exist.");
            // Callers get null when the prefab does not exist.
            return null;
        }
		
        GameObject prefab = ht_role_prefab[name] as GameObject;
        GameObject model = (GameObject)Instantiate(prefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
		// Setting the parent keeps world scale and changes localScale under a scaled father;
		// reassigning the prefab's own scale keeps the model at its size relative to the father.
		Vector3 org_scale=model.transform.localScale;
        if (father)
        {
            model.transform.parent =father;
            model.transform.localPosition = new Vector3(0, 0, 0);
            model.transform.localEulerAngles = new Vector3(0, 0, 0);
            model.transform.localScale = org_scale;			
        }
        return model;
    }
    static public PlayerAI Player(int id)
    {       
        if (prefab_player == null)
            prefab_player = (GameObject)Resources.Load("Prefab/role/pc/player", typeof(GameObject));
        GameObject go = (GameObject)Instantiate(prefab_player, new Vector3(0f, 0f, 0f), Quaternion.identity);
        go.name = "Player#" + id;
        PlayerAI player = (PlayerAI)go.GetComponent(typeof(PlayerAI));
        // The player object is named "Player#" plus the id, e.g. "Player#2", and PlayerAI.Init's
        // result is returned.
        return player.Init(id);
    }
    static public EnemyAI Enemy(int id,int lv, Vector3 create_point, float plus_speed_rate)
    {
        ROLEINFO data = ROLEINFO.GetData(id);  
        // Enemies load their model from ROLEINFO's id_model with no parent, and EnemyAI is added
        // at runtime rather than taken from the prefab.
        GameObject go=Model("Prefab/role/npc/" ,data.id_model,null);
        EnemyAI enemy=(EnemyAI)go.AddComponent(typeof(EnemyAI));
        return enemy.Init(id,lv,create_point, plus_speed_rate);
    }
    //
    static public GameObject Weapon(int id)
    {
        // Weapon prefabs are cached by integer id and loaded from "Prefab/weapon/" plus the id,
        // e.g. "Prefab/weapon/7".
        GameObject prefab = ht_weapon_prefab[id] as GameObject;
        if(prefab==null)
        {
            prefab = (GameObject)Resources.Load("Prefab/weapon/" + id, typeof(GameObject));
            ht_weapon_prefab[id]=prefab;
        }
        return (GameObject)Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity);
    }
    static public CallAI Call(int id, Vector3 create_point)
    {
        if (prefab_call == null)
            prefab_call = (GameObject)Resources.Load("Prefab/role/call/call", typeof(GameObject));
        // Summons spawn at create_point, while players and weapons start at the origin.
        GameObject go = (GameObject)Instantiate(prefab_call, create_point, Quaternion.identity);
        go.name = "Call#" + id;
        CallAI call = (CallAI)go.GetComponent(typeof(CallAI));
        return call.Init(id);
    }
    static public LittleCallAI LittleCall(int id,Vector3 create_point)
    {
        if (prefab_littlecall == null)
            prefab_littlecall = (GameObject)Resources.Load("Prefab/role/call/littlecall", typeof(GameObject));
        GameObject go = (GameObject)Instantiate(prefab_littlecall, create_point, Quaternion.identity);
        go.name = "littleCall#" + id;
        LittleCallAI littleCall = (LittleCallAI)go.GetComponent(typeof(LittleCallAI));
        return littleCall.Init(id);
    }
    #endregion

    public virtual void Main()
    {
    }
}
[Serializable]
public class RoleDie_Base : MonoBehaviour
{
    public RoleArea rolearea;
    public RoleDie_Base()
    {
    }
    //--
    public virtual void Init(RoleArea rolearea)
    {
        // Stores the area for subclasses; the other methods are empty hooks.
        this.rolearea = rolearea;
    }
    //--
    public virtual void Update()
    {
    }
    public virtual void onAnimationEnd(int index, string clip_name)
    {
    }
    public virtual void onDieEffect()
    {
    }
}
