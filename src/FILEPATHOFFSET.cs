/*
 * Defines two offsets: SIM is implicitly 0 and DEV is 4.
 */
using System;

using UnityEngine;


[Serializable]
public enum FILEPATHOFFSET
{
    SIM, 
    DEV = 4
}
