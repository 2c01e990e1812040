/*
 * Holds the list of summon IDs that a tutorial step uses to claim summon-book rewards.
 * readVariable parses the list from a colon-separated string, and the effect type it reports is
 * C_RECEIVE_SUMMON_REWARD.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 领取召唤书的奖励
/// </summary>
public class WCGTutorialEffectReceiveSummonBookReward : _AWCGTutorialEffectInfo
{
    List<long> _m_lSummonIdList;

    protected WCGTutorialEffectReceiveSummonBookReward()
    {
        
    }

    public List<long> summonIdList
    {
        get { return _m_lSummonIdList; }
    }

    public override EWCGTutorialEffectType effectType
    {
        get 
        {
            return EWCGTutorialEffectType.C_RECEIVE_SUMMON_REWARD;
        }
    }
    public static new WCGTutorialEffectReceiveSummonBookReward readVariable(string _str)
    {
        // Null or empty input is rejected before any object is created.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - C_OPEN_SUMMON_BOOK example: enum:summonId:summonId....， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectReceiveSummonBookReward stInfo = new WCGTutorialEffectReceiveSummonBookReward();
        stInfo._m_lSummonIdList = new List<long>();

        try
        {
            // Each field becomes one long ID in input order, so "101:102" gives [101, 102]. Any
            // field that fails to parse makes the whole call return null rather than a partial
            // list.
            string[] objStrArr = _str.Split(':');
            for (int i = 0; i < objStrArr.Length; i++)
            {
                stInfo._m_lSummonIdList.Add(long.Parse(objStrArr[i]));
            }

            return stInfo;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - C_OPEN_SUMMON_BOOK example: enum:summonId:summonId....， Error Str: " + _str);
        } 
        
        return null;
    }
}
