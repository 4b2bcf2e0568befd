/*
 * Creates visual effects from prefabs under Prefab/effect, each named "fx" plus the effect name.
 * Create makes a new instance on every call from a cached prefab. CreateParticle keeps one live
 * instance for each particle name and its "_2" companion, and feeds them more particles. The
 * static Self is set in Awake for global access.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class ManagerEffect : MonoBehaviour
{
    [NonSerialized]
    public static ManagerEffect Self;
    Hashtable nameTable = new Hashtable();
    Hashtable table_parabolaparticle1 = new Hashtable();
    Hashtable table_parabolaparticle2 = new Hashtable();

    public void Awake()
    {
        Self = this;
    }

    public void Start()
    {
        // No Operation
    }

    public EffectAI Create(string name)
    {
        GameObject prefab = (GameObject) nameTable[name];
        // A null cache entry, whether never loaded or stored after a failed load, makes
        // Resources.Load run again.
        if (prefab == null)
        {
            prefab = (GameObject) Resources.Load("Prefab/effect/fx" + name, typeof(GameObject));
            nameTable[name] = prefab;
        }
        if (prefab == null)
        {
            Debug.Log(name);
        }
        GameObject effectObj = (GameObject) Instantiate(prefab, new Vector3(0,0,0), Quaternion.identity);

        return (EffectAI) effectObj.GetComponent("EffectAI");
    }

    public void CreateParticle(int count1, int count2, Vector3 pos_start, string particle_name)
    {
        // Names of zero or one character are ignored and spawn nothing.
        if (particle_name.Length <= 1)
            return;
        GameObject prefab = null;
        GameObject effectObj = null;
        // This table caches the instantiated ParabolaParticleControl, not the prefab, so later
        // calls reuse the same object.
        if (table_parabolaparticle1[particle_name] == null)
        {
            prefab = (GameObject) Resources.Load("Prefab/effect/fx" + particle_name, typeof(GameObject));
            if (prefab == null)
            {
                Debug.Log(particle_name);
            }
            effectObj = (GameObject) Instantiate(prefab, new Vector3(0,0,0), Quaternion.identity);
            table_parabolaparticle1[particle_name] = (ParabolaParticleControl) effectObj.GetComponent(typeof(ParabolaParticleControl));
        }

        ParabolaParticleControl ppc = table_parabolaparticle1[particle_name] as ParabolaParticleControl;
        for (int i = 0; i < count1; i++)
            ppc.InitParticle(pos_start);
        ppc.PlaySound();

        // For example, "hit" with counts 3 and 2 starts three particles on fxhit and two on
        // fxhit_2, all from pos_start. Only the first of the two plays a sound.
        string pname2 = particle_name + "_2";
        if (table_parabolaparticle2[pname2] == null)
        {
            prefab = (GameObject) Resources.Load("Prefab/effect/fx" + pname2, typeof(GameObject));
            effectObj = (GameObject) Instantiate(prefab, new Vector3(0,0,0), Quaternion.identity);
            table_parabolaparticle2[pname2] = (ParabolaParticleControl) effectObj.GetComponent(typeof(ParabolaParticleControl));
        }

        ppc = table_parabolaparticle2[pname2] as ParabolaParticleControl;
        for (int i = 0; i < count2; i++)
            ppc.InitParticle(pos_start);
    }
}
