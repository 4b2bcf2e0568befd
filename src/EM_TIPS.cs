/*
 * Enumerates tip identifiers numbered 1 to 40 with no gaps and no member for 0. As a result,
 * default(EM_TIPS) matches no named value, and an array indexed by these values needs 41 slots or
 * an offset of one.
 */
using System;

using UnityEngine;


[Serializable]
public enum EM_TIPS
{
    rate = 1, 
    need_gold = 2, 
    kill = 3, 
    gold = 4, 
    time = 5, 
    hp = 6, 
    score_total = 7, 
    score_high = 8, 
    score_normal = 9, 
    equip = 10, 
    rank_ma = 11, 
    rank_at = 12, 
    rank = 13, 
    auto = 14, 
    manual = 15, 
    rate_android = 16, 
    rate_ok = 17, 
    rate_later = 18, 
    rate_no = 19, 
    lv = 20, 
    android_hint = 21, 
    android_esc = 22, 
    fullver = 23, 
    award_gold = 24, 
    open_stage_kill = 25, 
    open_stage_gold = 26, 
    open_stage_all = 27, 
    can_unlock_stage = 28, 
    cant_unlock_stage = 29, 
    no_role = 30, 
    need_kill = 31, 
    reset_point = 32, 
    yes = 33, 
    no = 34, 
    canGetStar = 35, 
    starMax = 36, 
    gift = 37, 
    getStar = 38, 
    overScore = 39, 
    noUp = 40
}
