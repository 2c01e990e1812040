/*
 * Parses one long level ID into an enter-level tutorial effect of type ENTER_PVE_LEVEL, returning
 * null when the string is missing or cannot be read.
 */
using UnityEngine;
using System;

/// <summary>
/// 进入主线关卡
/// </summary>
public class WCGTutorialEffectEnterLevel : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// 舞台ID
    /// </summary>
    private long _m_lPVELevelId;

    /// <summary>
    /// Protected, so outside code obtains instances through readVariable.
    /// </summary>
    protected WCGTutorialEffectEnterLevel()
    {

    }

    /// <summary>
    /// 副本Id
    /// </summary>
    public long pveLevelId
    {
        get
        {
            return _m_lPVELevelId;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.ENTER_PVE_LEVEL;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectEnterLevel readVariable(string _str)
    {
        //  example: PVELevelID
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectEnterLevel example: enum:PVELevelID" +
                        "， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectEnterLevel _info = new WCGTutorialEffectEnterLevel();
        // "2001" gives pveLevelId 2001. Text such as "2001:1", or a number beyond the long range,
        // throws; the catch logs it and the method falls through to return null.
        try
        {
            _info._m_lPVELevelId = long.Parse(_str);
            return _info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectEnterLevel example: enum:PVELevelID" +
                        "， Error Str: " + _str);
        }

        return null;
    }
}
