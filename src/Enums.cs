/*
 * Declares serializable enums for bullet disappearance and movement, emitter layout, collider
 * shape, analytics actions and categories, control scheme, and menu, lobby, stage and result
 * states, along with sprite slots, stage limits, rewards and item categories. Members without
 * explicit values count up from 0 in declaration order. Inserting or reordering a member shifts
 * every later value, which matters wherever Unity has already serialized these enums as numbers.
 */
using System;

using UnityEngine;

[System.Serializable]
public enum EM_BULLETDISAPPEAR
{
    /// <summary>
    /// outscreen is 0, so it is the value of any unassigned field of this type.
    /// </summary>
    outscreen,
    target,
    ground,
    animationend,
    continuetime,
    playercontrol,
}

#region [ #UTILITY# ]
[System.Serializable]
public enum BULLETMOVETYPE
{
    /// <summary>
    /// line is set to 0 and the rest follow in order, so curve is 1 and curve2 is 10.
    /// </summary>
    line =0 ,
    curve ,
    follow,
    fall,
    animend,
    connect,
    nova,
    traceEnemy,
    nova2,
    tracePlayer,
    curve2,
}
#endregion
[System.Serializable]
public enum EMITTERARRAYTYPE
{
    sidebyside,//横に並ぶ
    sector,//扇状
}
[System.Serializable]
public enum ColliderType
{
    /// <summary>
    /// None is 2, not 0, so a defaulted ColliderType is Square.
    /// </summary>
    Square,
    Circle,
    None,
}
[System.Serializable]
public enum EM_ANALYTICSACTION
{
    summon,
    item,
    character,
    hurt_round,
    coin_number_ex,
    coin_number_rookie,
    pig_coin_number_ex,
    pig_coin_number_rookie,
    expert,
    rookie,
    first_iap,
    daily_gametime,
    daily_number,
    daily_time_of_number,
    weapon,
    /// <summary>
    /// gameover_auto has the same value as expert, which is 8. The two cannot be told apart by
    /// value, and a switch cannot list both as separate cases.
    /// </summary>
    gameover_auto = expert,
}
[System.Serializable]
public enum EM_ANALYTICSCATEGORY
{
    use_time,
    round,
    coin_number,
    first_buy,
    average_time,
    number_of_people,
    unlock,
    kill,
}
[System.Serializable]
public enum EM_ActiveCodeTouch
{
    close,
    active,
    /// <summary>
    /// A trailing max takes the count of the members before it, here 2; likewise EM_LobbyState.max
    /// is 7 and EM_MenuSprite00.max is 35.
    /// </summary>
    max,
}
[System.Serializable]
public enum EM_CONTROLTYPE
{
    device,
    joystick,
}
[System.Serializable]
public enum EM_EMITTERCREATETYPE
{
    /// <summary>
    /// none is 4, so a defaulted field of this type reads as bullet.
    /// </summary>
    bullet,
    role,
    item,
    littleenemy,
    none,
}
[System.Serializable]
public enum EM_EffectEndType
{
    none,
    close,
    del,
    max,
}
[System.Serializable]
public enum EM_HELPSPRITE
{
    move,
    attack,
    autofire_close,
    autofire_open,
    run,
    item,
}
[System.Serializable]
public enum EM_ITEMCATEGORY
{
    seed,
    summon,
    item,
    tree,
    max,
}
[System.Serializable]
public enum EM_LobbyState
{
    role,
    weapon,
    item,
    map,
    iap,
    score,
    upgrade,
    max,
}
[System.Serializable]
public enum EM_MATERIALMENU
{
    menu00,
    max,
}
[System.Serializable]
public enum EM_MAX
{
    /// <summary>
    /// Every member sets its own value, so these are fixed numbers rather than positions; item is
    /// 999 and carry_wpn is 2.
    /// </summary>
    item = 999,
    carry_wpn = 2,
    wpn_lv = 7,
    rank = 20,
    map = 3,
    award = 4,
}
[System.Serializable]
public enum EM_MISSIONTYPE
{
    /// <summary>
    /// The @ prefix lets the keyword base serve as a member name; the member is still named base.
    /// </summary>
    @base,
    hide,
    normal,
    good,
    max,
}
[System.Serializable]
public enum EM_MenuSprite00
{
    button_iap,
    button_credits,
    button_option,
    button_play,
    button_active,
    button_return,
    button_follow_o,
    bar_music,
    bar_sound,
    button_music,
    button_sound,
    button_follow_c,
    button_facebook,
    copyright,
    button_twitter,
    logo,
    credit01,
    credit02,
    credit03,
    credit04,
    credit05,
    credit06,
    credit07,
    credit08,
    credit09,
    credit10,
    credit11,
    credit12,
    credit13,
    credit14,
    credit15,
    credit16,
    credit17,
    button_esc,
    button_help,
    max,
}
[System.Serializable]
public enum EM_MenuState
{
    begin,
    option,
    credits,
    help,
    max,
}
[System.Serializable]
public enum EM_MenuTouch
{
    credits,
    option,
    play,
    socialnetwork,
    back,
    music,
    sound,
    facebook,
    twitter,
    esc,
    help,
    iap,
    active,
    max,
}
[System.Serializable]
public enum EM_OBJDELTYPE
{
    none,
    delete,
    disabled,
}
[System.Serializable]
public enum EM_PLAYERGIFT
{
    none,
    pop,
    /// <summary>
    /// The escape prefix is written here as well; the member's name is add.
    /// </summary>
    @add,
    max,
}
[System.Serializable]
public enum EM_RESULTSPRITE
{
    result,
    reward,
    tap,
}
[System.Serializable]
public enum EM_REWARDTYPE
{
    role,
    item,
    max,
}
[System.Serializable]
public enum EM_ROLE_STATE
{
    wait,
    move,
    run,
    atk,
}
[System.Serializable]
public enum EM_SCOREADD
{
    none,
    kill,
    gold,
    time,
    hp,
}
[System.Serializable]
public enum EM_STAGEICONTYPE
{
    enemy,
    item,
    weapon,
    stone,
    gold,
}
[System.Serializable]
public enum EM_STAGELIMIT
{
    none,
    no_item,
    no_run,
    no_auto,
    assign_weapon,
    assign_item,
    no_weapon,
}
[System.Serializable]
public enum EM_STAGEOTHERPOS
{
    reward01,
    reward02,
    reward03,
    reward04,
    max,
}
[System.Serializable]
public enum EM_STAGERESULT
{
    normal,
    specific,
    dest,
    time,
}
[System.Serializable]
public enum EM_STAGESPRITE
{
    base_mp,
    base_bullet,
    base_hp1,
    base_hp2,
    base_hp3,
    base_hp4,
    base_hp5,
    base_itemcount,
    item,
    run,
    pause,
    kill,
    gold,
    stone_empty1,
    stone_empty2,
    stone_empty3,
    stone_1,
    stone_2,
    stone_3,
    hp1,
    hp2,
    hp3,
    hp4,
    hp5,
    mp,
    bullet,
    icon_gold,
    icon_enemy,
    icon_stone,
    icon_weapon,
    icon_item,
    pause_lobby,
    pause_replay,
    pause_continue,
    title_pig,
    result_lobby,
    result_replay,
    result_kill,
    result_gold,
    cd_item,
    cd_run,
    joystick_base_move,
    joystick_base_atk,
    star_begin,
    /// <summary>
    /// Counting from base_mp as 0, star_begin is 43. star_end is set to 50, which leaves 44 to 49
    /// unnamed, and base_smntime carries on at 51, up to doubleGoldII at 59.
    /// </summary>
    star_end = 50,
    base_smntime,
    smntime,
    pig_hp,
    icon_pig,
    admob_x,
    get_star,
    doubleGold,
    buyGold5000,
    doubleGoldII,
}
[System.Serializable]
public enum EM_STAGESTATE
{
    /// <summary>
    /// init is 0, the value a freshly defaulted stage state holds.
    /// </summary>
    init,
    begin,
    level,
    play,
    pause,
    pausecd,
    result,
    replay,
    newgame,
    help,
    max,
}
