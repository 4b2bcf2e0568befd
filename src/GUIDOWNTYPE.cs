/*
 * Enumerates three values from 0: two axis moves and size.
 */
using System;

using UnityEngine;


[Serializable]
public enum GUIDOWNTYPE
{
    xMove = 0, 
    yMove = 1, 
    size = 2
}
