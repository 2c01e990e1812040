/*
 * Holds one timed tip shown over a unit: the tip kind, a base time and an optional formula, all
 * filled only through read from colon-separated text. On any bad field, read logs the whole text
 * and returns null rather than a half-filled trigger.
 */
using System;
using UnityEngine;

/// <summary>
/// 单位头顶计时提示, 时长为基础时间加公式. Text: tip_type:time(:formula).
/// </summary>
public class WCGAITriggerShowTip : _AWCGBasicAITrigger
{
    private EWCGActorTipType _m_eTipType;
    private long _m_lBasicTime;
    private WCGVariableGroupObj _m_sVariableGroupObj;

    public WCGAITriggerShowTip()
    {
    }

    public EWCGActorTipType tipType
    {
        get { return _m_eTipType; }
    }

    public long basicTime
    {
        get { return _m_lBasicTime; }
    }

    public WCGVariableGroupObj variableGroupObj
    {
        get { return _m_sVariableGroupObj; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SHOW_TIP; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGAITriggerShowTip read(string _str)
    {
        WCGAITriggerShowTip t_info = new WCGAITriggerShowTip();
        // Count 3 keeps any further colons in the formula field: "K:500:a:b" gives kind "K", time
        // 500 and formula text "a:b".
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("ai 触发配置错误 - SHOW_TIP example: enum:tipType:basicTime(:variableGroupObj) Error Str: " + _str);
            return null;
        }

        try
        {
            // Enum names match without regard to case; an unknown name throws and lands in the
            // catch below.
            t_info._m_eTipType = (EWCGActorTipType)Enum.Parse(typeof(EWCGActorTipType), t_strArr[0], true);
            t_info._m_lBasicTime = long.Parse(t_strArr[1]);
            // The formula is optional; without it the field stays null.
            if (t_strArr.Length > 2)
            {
                t_info._m_sVariableGroupObj = WCGVariableGroupObj.readVariableGroup(t_strArr[2], "ai 触发配置错误 - SHOW_TIP: ");
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("ai 触发配置错误 - SHOW_TIP example: enum:tipType:basicTime(:variableGroupObj) Error Str: " + _str);
            return null;
        }
    }
}
