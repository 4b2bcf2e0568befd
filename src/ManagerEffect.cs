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
        GameObject go = (GameObject) nameTable[name];
        if (go == null)
        {
            go = (GameObject) Resources.Load("Prefab/effect/fx" + name, typeof(GameObject));
            nameTable[name] = go;
        }
        if (go == null)
        {
            Debug.Log(name);
        }
        GameObject bullet = (GameObject) Instantiate(go, new Vector3(0,0,0), Quaternion.identity);

        return (EffectAI) bullet.GetComponent("EffectAI");
    }

    public void CreateParticle(int count1, int count2, Vector3 pos_start, string particle_name)
    {
        if (particle_name.Length <= 1)
            return;
        GameObject temp = null;
        GameObject bullet = null;
        if (table_parabolaparticle1[particle_name] == null)
        {
            temp = (GameObject) Resources.Load("Prefab/effect/fx" + particle_name, typeof(GameObject));
            if (temp == null)
            {
                Debug.Log(particle_name);
            }
            bullet = (GameObject) Instantiate(temp, new Vector3(0,0,0), Quaternion.identity);
            table_parabolaparticle1[particle_name] = (ParabolaParticleControl) bullet.GetComponent(typeof(ParabolaParticleControl));
        }

        ParabolaParticleControl ppc = table_parabolaparticle1[particle_name] as ParabolaParticleControl;
        for (int i = 0; i < count1; i++)
            ppc.InitParticle(pos_start);
        ppc.PlaySound();

        string pname2 = particle_name + "_2";
        if (table_parabolaparticle2[pname2] == null)
        {
            temp = (GameObject) Resources.Load("Prefab/effect/fx" + pname2, typeof(GameObject));
            bullet = (GameObject) Instantiate(temp, new Vector3(0,0,0), Quaternion.identity);
            table_parabolaparticle2[pname2] = (ParabolaParticleControl) bullet.GetComponent(typeof(ParabolaParticleControl));
        }

        ppc = table_parabolaparticle2[pname2] as ParabolaParticleControl;
        for (int i = 0; i < count2; i++)
            ppc.InitParticle(pos_start);
    }
}
