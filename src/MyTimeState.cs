/*
 * Enumerates four states numbered 0 to 3, with Run as the default value.
 */
using System;

using UnityEngine;


[Serializable]
public enum MyTimeState
{
    Run = 0, 
    End = 1, 
    NoStart = 2, 
    NoLoop = 3
}
