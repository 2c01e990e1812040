using System;
using UnityEngine;

/// <summary>
/// 战场取值(下标). Text: index.
/// </summary>
public class WCGVariableBattleValue : _AWCGBasicVariableObj
{
    private int _m_iIndex;

    public WCGVariableBattleValue()
    {
    }

    public int index
    {
        get { return _m_iIndex; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.BATTLE_VALUE; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableBattleValue readVariable(string _str)
    {
        WCGVariableBattleValue t_info = new WCGVariableBattleValue();
        string[] t_strArr = _str.Split(new char[] { '@' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("高级公式配置错误 - BATTLE_VALUE example: enum@index Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iIndex = int.Parse(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - BATTLE_VALUE example: enum@index Error Str: " + _str);
            return null;
        }
    }
}
