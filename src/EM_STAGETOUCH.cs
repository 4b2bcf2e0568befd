/*
 * Enumerates stage touch targets numbered 0 to 15 without gaps; max = 16 gives their count for
 * sizing arrays.
 */
using System;

using UnityEngine;


[Serializable]
public enum EM_STAGETOUCH
{
    admob_x = 0, 
    _continue = 1, 
    item = 2, 
    run = 3, 
    pause = 4, 
    lobby = 5, 
    replay = 6, 
    doubleGold = 7, 
    result_lobby = 8, 
    result_replay = 9, 
    autofire = 10, 
    help_move = 11, 
    help_attack = 12, 
    buyGold5000 = 13, 
    doubleGoldII = 14, 
    tap = 15, 
    max = 16
}
