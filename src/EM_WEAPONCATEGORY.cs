/*
 * Defines two categories, 0 and 1, with CG and GS as aliases sharing their values.
 */
using System;

using UnityEngine;


[Serializable]
public enum EM_WEAPONCATEGORY
{
    staff = 0, 
    bow = 1, 
    CG = bow, 
    GS = staff, 
    max = 2
}
