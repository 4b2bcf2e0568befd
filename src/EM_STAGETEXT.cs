/*
 * Enumerates stage text identifiers as consecutive integers from 0, so each can index an array
 * directly; max = 30 equals the count of real entries.
 */
using System;

using UnityEngine;


[Serializable]
public enum EM_STAGETEXT
{
    pausecd = 0, 
    play_kill = 1, 
    play_gold = 2, 
    pig_gold = 3, 
    result01_name = 4, 
    result02_name = 5, 
    result03_name = 6, 
    result04_name = 7, 
    /// <summary>
    /// The result entries form four groups of four consecutive values (name, count, score,
    /// scoretext), so entry n of a group is its first value plus n minus one; for example,
    /// result03_score = 12 + 2 = 14.
    /// </summary>
    result01_count = 8, 
    result02_count = 9, 
    result03_count = 10, 
    result04_count = 11, 
    result01_score = 12, 
    result02_score = 13, 
    result03_score = 14, 
    result04_score = 15, 
    result01_scoretext = 16, 
    result02_scoretext = 17, 
    result03_scoretext = 18, 
    result04_scoretext = 19, 
    reward01 = 20, 
    reward02 = 21, 
    reward03 = 22, 
    reward04 = 23, 
    total_name = 24, 
    total_score = 25, 
    high_name = 26, 
    high_score = 27, 
    wpn_lv = 28, 
    get_star = 29, 
    max = 30
}
