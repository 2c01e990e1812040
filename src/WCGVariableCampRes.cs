using System;
using UnityEngine;

/// <summary>
/// 指定阵营资源. Text: campId@resource_type.
/// </summary>
public class WCGVariableCampRes : _AWCGBasicVariableObj
{
    private int _m_iCampId;
    private EWCGCampResouceType _m_eValueType;

    public WCGVariableCampRes()
    {
    }

    public int campId
    {
        get { return _m_iCampId; }
    }

    public EWCGCampResouceType valueType
    {
        get { return _m_eValueType; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.CAMP_RES; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further '@'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGVariableCampRes readVariable(string _str)
    {
        WCGVariableCampRes t_info = new WCGVariableCampRes();
        string[] t_strArr = _str.Split(new char[] { '@' }, 2);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - CAMP_RES example: enum@campId@valueType Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_iCampId = int.Parse(t_strArr[0]);
            t_info._m_eValueType = (EWCGCampResouceType)Enum.Parse(typeof(EWCGCampResouceType), t_strArr[1], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - CAMP_RES example: enum@campId@valueType Error Str: " + _str);
            return null;
        }
    }
}
