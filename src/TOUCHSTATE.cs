/*
 * Enumerates five touch states; none is 0 and the rest count up implicitly to 4.
 */
using System;

using UnityEngine;


[Serializable]
public enum TOUCHSTATE
{
    none = 0, 
    down, 
    sameup, 
    anotherup, 
    move
}
