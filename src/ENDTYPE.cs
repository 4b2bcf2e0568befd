/*
 * Enumerates three values numbered 0 to 2: none, del and invisible.
 */
using System;

using UnityEngine;


[Serializable]
public enum ENDTYPE
{
    none = 0, 
    del, 
    invisible
}
