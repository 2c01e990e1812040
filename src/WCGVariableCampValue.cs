/*
 * Parses the info text of a camp-property operand (the variable type already removed) into either
 * a camp id or a target type, plus a camp property. A short or unparsable text logs the error and
 * gives null instead of throwing.
 */
using System;
using UnityEngine;

/// <summary>
/// 阵营属性. Text: target@property or campId@property; a numeric camp id leaves TargetType NONE, and
/// the value is then read from that camp instead of the target's own camp.
/// </summary>
public class WCGVariableCampValue : _AWCGBasicVariableObj
{
    /// <summary>
    /// Stays NONE when the first field is a number, because only the non-numeric branch assigns it;
    /// NONE is how a numeric camp id is told apart.
    /// </summary>
    private EWCGEffectTargetType _m_eTargetType = EWCGEffectTargetType.NONE;
    private EWCGCampPropertyType _m_eValueType;
    private int _m_iCampID;

    public WCGVariableCampValue()
    {
    }

    public EWCGEffectTargetType TargetType
    {
        get { return _m_eTargetType; }
    }

    public EWCGCampPropertyType ValueType
    {
        get { return _m_eValueType; }
    }

    public int CampID
    {
        get { return _m_iCampID; }
    }

    public override EWCGVariableType variableType
    {
        get { return EWCGVariableType.CAMP_PRO; }
    }

    public static WCGVariableCampValue readVariable(string _str)
    {
        WCGVariableCampValue t_info = new WCGVariableCampValue();
        // Splits on every '@', unlike the sibling parsers; fields past the second are ignored, so
        // "2@X@Y" reads as camp 2 and property X.
        string[] t_strArr = _str.Split('@');
        if (t_strArr.Length < 2)
        {
            Debug.LogError("高级公式配置错误 - CAMP_PRO example: enum@target@property Error Str: " + _str);
            return null;
        }

        try
        {
            int campId = 0;
            // A number in the first field is taken as a camp id before any target name is tried,
            // so "2@X" gives CampID 2 with TargetType NONE. On the target branch, CampID stays 0.
            if (int.TryParse(t_strArr[0], out campId))
            {
                t_info._m_iCampID = campId;
            }
            else
            {
                t_info._m_eTargetType = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), t_strArr[0], true);
            }
            t_info._m_eValueType = (EWCGCampPropertyType)Enum.Parse(typeof(EWCGCampPropertyType), t_strArr[1], true);
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式配置错误 - CAMP_PRO example: enum@target@property Error Str: " + _str);
            return null;
        }
    }
}
