using System;
using UnityEngine;

/// <summary>
/// 设置所属队伍中指定兵类的取值 (下标) to value plus the formula. Text: actorId:index:value(:formula).
/// </summary>
public class WCGAITriggerSetSpActorValue : _AWCGBasicAITrigger
{
    private long _m_lActorId;
    private int _m_iIndex;
    private int _m_iValue;
    private WCGVariableGroupObj _m_sValueVariable;

    public WCGAITriggerSetSpActorValue()
    {
    }

    public long actorId
    {
        get { return _m_lActorId; }
    }

    public int Index
    {
        get { return _m_iIndex; }
    }

    public int Value
    {
        get { return _m_iValue; }
    }

    public WCGVariableGroupObj ValueVariable
    {
        get { return _m_sValueVariable; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SET_SP_ACTOR_V; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerSetSpActorValue read(string _str)
    {
        WCGAITriggerSetSpActorValue t_info = new WCGAITriggerSetSpActorValue();
        string[] t_strArr = _str.Split(new char[] { ':' }, 4);
        if (t_strArr.Length < 3)
        {
            Debug.LogError("ai 触发配置错误 - SET_SP_ACTOR_V example: enum:actorId:Index:Value(:ValueVariable) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_lActorId = long.Parse(t_strArr[0]);
            t_info._m_iIndex = int.Parse(t_strArr[1]);
            t_info._m_iValue = int.Parse(t_strArr[2]);
            if (t_strArr.Length > 3)
            {
                t_info._m_sValueVariable = WCGVariableGroupObj.readVariableGroup(t_strArr[3], "ai 触发配置错误 - SET_SP_ACTOR_V: ");
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - SET_SP_ACTOR_V example: enum:actorId:Index:Value(:ValueVariable) Error Str: " + _str);
            return null;
        }
    }
}
