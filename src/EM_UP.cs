/*
 * Enumerates nine values numbered 1 to 9, leaving 0 without a name.
 */
using System;

using UnityEngine;


[Serializable]
public enum EM_UP
{
    maxMp = 1, 
    recoverMp = 2, 
    aimRange = 3, 
    speed = 4, 
    lucky = 5, 
    bullets = 6, 
    avoid = 7, 
    invincibleTime = 8, 
    getRange = 9
}
