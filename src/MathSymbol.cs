/*
 * Enumerates three comparison kinds from 1; max is implicitly 4.
 */
using System;

using UnityEngine;


[Serializable]
public enum MathSymbol
{
    Equal = 1, 
    BigEqual = 2, 
    LessEqual = 3, 
    max
}
