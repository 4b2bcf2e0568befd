/*
 * Both members equal 5, so they are one value, and ToString cannot tell them apart.
 */
using System;

using UnityEngine;


[Serializable]
public enum MAXENEMY
{
    solider = 5, 
    sergeant = 5
}
