/*
 * Enumerates three touch values from 0; max = 3 is their count.
 */
using System;

using UnityEngine;


[Serializable]
public enum EM_UITouch
{
    close = 0, 
    buy = 1, 
    fullscreen = 2, 
    max = 3
}
