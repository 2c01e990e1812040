/*
 * Reads an UNLOCK_FUNC tutorial condition whose text is a single EWCGLockFuncType name, matched
 * ignoring case, and exposes it as funcType.
 */
using System;
using UnityEngine;

/// <summary>
/// Condition on a function being unlocked. Text: func_type (a EWCGLockFuncType name).
/// </summary>
public class WCGTutorialConditionUnlockFunc : _AWCGBasicTutorialCondition
{
    private EWCGLockFuncType _m_eFuncType;

    public EWCGLockFuncType funcType
    {
        get
        {
            return this._m_eFuncType;
        }
    }

    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.UNLOCK_FUNC;
        }
    }

    public static WCGTutorialConditionUnlockFunc readCond(string _str)
    {
        WCGTutorialConditionUnlockFunc condition = new WCGTutorialConditionUnlockFunc();
        try
        {
            // Enum.Parse also accepts numeric text, and that passes without being checked against
            // the defined names. Empty, null or unknown text throws, and the catch below turns
            // that into null.
            condition._m_eFuncType = (EWCGLockFuncType)Enum.Parse(typeof(EWCGLockFuncType), _str, true);
            return condition;
        }
        catch (Exception)
        {
            Debug.LogError("条件配置错误 - UNLOCK_FUNC example: enum:func_type Error Str: " + _str);
            return null;
        }
    }
}
