/*
 * Two serializable enums name emitter creation moments and emitter kinds; EMITTERTYPE starts at 1.
 */
using System;

using UnityEngine;

[System.Serializable]
public enum EMITTERCREATETIME
{
	none,
	hit,
	falldown,
	create,
	die,
}
[System.Serializable]
public enum EMITTERTYPE
{
    normal = 1, 
    lightning,           
    connect,             
    spread,              
    rotate,              
    spray,               
}
