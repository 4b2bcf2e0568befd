/*
 * Assigns fourteen distinct values from 0 to 13; members are declared out of numeric order, so
 * code should rely on the values and not on the declaration order.
 */
using System;

using UnityEngine;


[Serializable]
public enum KEYDEFINE
{
    LTOP = 4, 
    LRIGHT = 3, 
    LBOTTOM = 2, 
    LLEFT = 1, 
    MTOP1 = 5, 
    MTOP2 = 8, 
    MBOTTOM1 = 6, 
    MBOTTOM2 = 7, 
    RTOP = 10, 
    RRIGHT = 13, 
    RBOTTOM = 12, 
    RLEFT = 11, 
    TLEFT = 0, 
    TRIGHT = 9
}
