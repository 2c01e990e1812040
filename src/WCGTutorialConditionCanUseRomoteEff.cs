/*
 * Reads one remote effect id into a CAN_USE_R_EFF tutorial condition.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionCanUseRomoteEff : _AWCGBasicTutorialCondition
{
    #region 成员
    /// <summary>
    /// Remote effect id parsed from the full input string.
    /// </summary>
    long _m_lRemoteEffectId;
    #endregion

    #region 构造
    public WCGTutorialConditionCanUseRomoteEff()
    {
    }
    #endregion

    #region 公共方法
    public long RemoteEffectID
    {
        get { return _m_lRemoteEffectId; }
    }
    #endregion

    #region 实现接口
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.CAN_USE_R_EFF; }
    }

    public static WCGTutorialConditionCanUseRomoteEff readCond(string _str)
    {
        // Null or empty input is refused before the condition object is created.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("条件配置错误 - CAN_USE_R_EFF example: enum:_m_lRemoteEffectId Error Str: " + _str);
            return null;
        }

        WCGTutorialConditionCanUseRomoteEff t_condition = new WCGTutorialConditionCanUseRomoteEff();
        try
        {
            // The text is parsed as int and then widened to long, so it must be one integer within
            // int range. "7" works, while "7:2" or an overflowing value throws and yields null.
            t_condition._m_lRemoteEffectId = int.Parse(_str);

            return t_condition;
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - CAN_USE_R_EFF example: enum:_m_lRemoteEffectId Error Str: " + _str);
            return null;
        }
    }
    #endregion

}
