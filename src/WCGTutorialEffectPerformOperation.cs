/*
 * Parses an actor ID, an operation ID and an optional condition group into a perform-operation
 * tutorial effect of type PERFORM_OPERATION. The condition text, when present, is passed to
 * WCGSingleConditionGroupObj.readConditionGroupList; without it SingleCondition stays null.
 */
using UnityEngine;
using System;

/// <summary>
/// 让指定的OperationBarActor执行一次指定操作
/// </summary>
public class WCGTutorialEffectPerformOperation : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// Reference的Actor ID
    /// </summary>
    private long _m_lActorId;

    /// <summary>
    /// OperationID
    /// </summary>
    private long _m_lOperationID;

    /// <summary>
    /// 当前Actor的操作方式（只有满足时才接受）
    /// </summary>
    private WCGSingleConditionGroupObj _m_oSingleCondition;
    

    /// <summary>
    /// Protected, so instances come from readVariable outside this class and its subclasses.
    /// </summary>
    protected WCGTutorialEffectPerformOperation()
    {
    }

    /// <summary>
    /// Reference的Actor ID
    /// </summary>
    public long ActorID
    {
        get
        {
            return _m_lActorId;
        }
    }

    /// <summary>
    /// Operation ID
    /// </summary>
    public long OperationID
    {
        get
        {
            return _m_lOperationID;
        }
    }

    /// <summary>
    /// 操作条件
    /// </summary>
    public WCGSingleConditionGroupObj SingleCondition
    {
        get
        {
            return _m_oSingleCondition;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.PERFORM_OPERATION;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectPerformOperation readVariable(string _str)
    {
        //  example: enum:ActorID:operationid:singleConditionObjStr
        string[] _strList = _str.Split(new char[] { ':' }, 3);
        // A split limit of 3 keeps the rest of the string whole in the third piece: "7:4:c1:c2"
        // becomes "7", "4" and "c1:c2". With only one piece the method logs and returns null.
        if (_strList.Length < 2)
        {
            Debug.LogError("教程窗口PerformOperation配置错误 - TutorialPerformOperation example: enum:ActorID:operationid:singleConditionObjStr" + 
                        " Error Str: " + _str);
            return null;
        }
        WCGTutorialEffectPerformOperation _info = new WCGTutorialEffectPerformOperation();
        // These parses have no surrounding try, so a malformed ID throws out of readVariable and
        // nothing is logged.
        _info._m_lActorId = long.Parse(_strList[0]);
        _info._m_lOperationID = long.Parse(_strList[1]);

        // "7:4" has exactly two pieces, so no condition object is created.
        if (_strList.Length > 2)
        {
            _info._m_oSingleCondition = WCGSingleConditionGroupObj.readConditionGroupList(_strList[2], null);
        }

        return _info;
    }
}
