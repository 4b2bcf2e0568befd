/*
 * Redeems an activation code once per saved state. CheckCode loads the ConfigActiveCode asset from
 * Resources the first time it is needed and compares the entered string with each configured code.
 * On a match it stores the code in the static saveCode, after which IsAlreadyGetReward reports
 * true and every later check fails. GetRewardInfo returns the asset's reward list.
 */
using UnityEngine;
using System;

[Serializable]
public class ActiveRewardInfo
{
    public int type;

    public int count;
}

[Serializable]
public class ConfigActiveCode : ScriptableObject
{
    public string[] code;

    public ActiveRewardInfo[] reward;

    [NonSerialized]
    private static ConfigActiveCode activeCode;

    [NonSerialized]
    private static string saveCode = string.Empty;

    public static void SetCode(string code)
    {
        ConfigActiveCode.saveCode = (string)code;
        return;
    }

    public static string GetCode()
    {
        return (string)ConfigActiveCode.saveCode;
    }

    public static bool IsAlreadyGetReward()
    {
        return ((int)ConfigActiveCode.saveCode.Length > 0 ? 1 : 0) != 0;
    }

    public static bool CheckCode(string code)
    {
        // Once any code has been saved, later calls return false without loading the asset or
        // comparing.
        if (((ConfigActiveCode.IsAlreadyGetReward()) ? 1 : 0) == 0) {
            if (ConfigActiveCode.activeCode == null) {
                ConfigActiveCode.activeCode = (ConfigActiveCode)((ConfigActiveCode)Resources.Load("ConfigActiveCode", typeof(ConfigActiveCode)));
            }
            int i = 0;
            while (((i < ((string[])((ConfigActiveCode)ConfigActiveCode.activeCode).code).Length)? 1 : 0) != 0) {
                // Comparison uses string.Equals, so it is exact and case-sensitive, and the first
                // matching entry wins.
                if (((string)((ConfigActiveCode)ConfigActiveCode.activeCode).code[i]).Equals((string)code)) {
                    ConfigActiveCode.SetCode((string)code);
                    return (bool)true;
                }
                i++;
            }
        }
        return (bool)false;
    }

    public static ActiveRewardInfo[] GetRewardInfo()
    {
        // activeCode is assigned only inside CheckCode, so this needs a CheckCode call to have run
        // first.
        return (ActiveRewardInfo[])ConfigActiveCode.activeCode.reward;
    }
}
