/*
 * Enumerates none, close and del as 0 to 2; max = 3 counts them.
 */
using System;

using UnityEngine;


[Serializable]
public enum EM_TextMoveEnd
{
    none = 0, 
    close = 1, 
    del = 2, 
    max = 3
}
