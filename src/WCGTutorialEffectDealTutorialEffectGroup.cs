/*
 * Parses a tutorial effect that names an effect group ID and an optional count, reported as type
 * C_DEAL_T_E_G. Unlike several sibling parsers, readVariable always returns an object: failures
 * are logged and leave the fields at whatever was parsed so far.
 */
using UnityEngine;
using System;

/// <summary>
/// 检测并执行相应的教程效果组
/// </summary>
public class WCGTutorialEffectDealTutorialEffectGroup : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// 教程组
    /// </summary>
    private long _m_lGroupId;

    /// <summary>
    /// 处理次数
    /// </summary>
    private int _m_iMaxCount;

    /// <summary>
    /// Protected, so instances come from readVariable outside this class and its subclasses.
    /// </summary>
    protected WCGTutorialEffectDealTutorialEffectGroup()
    {
        
    }

    /// <summary>
    /// 教程效果组ID
    /// </summary>
    public long groupId
    {
        get
        {
            return _m_lGroupId;
        }
    }

    /// <summary>
    /// 次数
    /// </summary>
    public int maxCount
    {
        get
        {
            return _m_iMaxCount;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.C_DEAL_T_E_G;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectDealTutorialEffectGroup readVariable(string _str)
    {
        // The instance exists before the try, so it is returned even when parsing fails; a null
        // string throws inside the try and ends in the catch with groupId and maxCount both 0.
        WCGTutorialEffectDealTutorialEffectGroup _info = new WCGTutorialEffectDealTutorialEffectGroup();
        try
        {
            //  example: groupId:xx
            string[] _param = _str.Split(':');
            _info._m_lGroupId = long.Parse(_param[0]);
            // "42:3" sets groupId 42 and maxCount 3, and "42" alone sets maxCount 0. If the group
            // ID parses but the count does not, groupId keeps 42 and maxCount stays 0.
            if(_param.Length > 1)
            {
                _info._m_iMaxCount = int.Parse(_param[1]);
            }
            else
            {
                _info._m_iMaxCount = 0;
            }
            
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectDealTutorialEffectGroup example: enum:groupId:maxCount" + 
                    " Error Str: " + _str);
            
        }

        return _info;
    }
}
