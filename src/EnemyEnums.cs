/*
 * Serializable enums for enemy death styles, AI check terms and triggers, debut movement and enemy
 * states.
 */
using UnityEngine;
using System;

[System.Serializable]
public enum EM_DIETYPE
{
    /// <summary>
    /// effect is set to 99 and notype to 0, so burst through bulleteffect count on from notype as 1
    /// to 6.
    /// </summary>
    effect = 99,
    notype = 0,
    burst,
    black,
    ice,
    explosion,
    squash,
    bulleteffect,
}
[System.Serializable]
public enum EM_ENEMYAI_CHECKTERM
{
    none,
    rate_hp,
    rate_hpreduce1,
    rate_hpreduce2,
    state,
}
[System.Serializable]
public enum EM_ENEMYAI_CHECKTIME
{
    self_hurt = 1,
    ally_hurt,
    die,
    sec,
    fall,
    create,
    range,
}
[System.Serializable]
public enum EM_ENEMYDUBETMOVETYPE
{
    curve,
}
[System.Serializable]
public enum EM_ENEMYSTATE
{
    none,
    debut,
    debutmove,
    idle,
    trace,
    collider,
    attack,
    die,
}
