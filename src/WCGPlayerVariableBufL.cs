using System;
using UnityEngine;

/// <summary>
/// 玩家buf层数. Text: bufId.
/// </summary>
public class WCGPlayerVariableBufL : _AWCGBasicPlayerVariableObj
{
    private long _m_lBufId;

    protected WCGPlayerVariableBufL()
    {
    }

    public long bufId
    {
        get { return _m_lBufId; }
    }

    public override EWCGPlayerVariableType variableType
    {
        get { return EWCGPlayerVariableType.BUF_L; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGPlayerVariableBufL readVariable(string _str)
    {
        WCGPlayerVariableBufL t_info = new WCGPlayerVariableBufL();
        string[] t_strArr = _str.Split(new char[] { '@' }, 1);
        if (t_strArr.Length < 1)
        {
            Debug.LogError("高级公式配置错误 - BUF_L example: enum@bufId Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_lBufId = long.Parse(t_strArr[0]);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - BUF_L example: enum@bufId Error Str: " + _str);
            return null;
        }
    }
}
