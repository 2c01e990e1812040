/*
 * Parses an actor ID, an operation ID and an optional condition group into a
 * move-focus-to-share-operation-bar effect of type MOVE_FOCUS_TO_SHARE_OPERATION_BAR. When a third
 * piece is present it goes to WCGSingleConditionGroupObj.readConditionGroupList; otherwise
 * SingleCondition is left null.
 */
using UnityEngine;
using System;

/// <summary>
/// 移动焦点到指定的ShareOperationBarActor身上
/// </summary>
public class WCGTutorialEffectMoveFocusToShareOperationBar : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// Actor ID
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
    /// Protected, so outside code obtains instances through readVariable.
    /// </summary>
    protected WCGTutorialEffectMoveFocusToShareOperationBar()
    {
    }

    /// <summary>
    /// Actor ID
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
            return EWCGTutorialEffectType.MOVE_FOCUS_TO_SHARE_OPERATION_BAR;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectMoveFocusToShareOperationBar readVariable(string _str)
    {
        //  example: enum:ActorID:operationid:singleConditionObjStr
        string[] _strList = _str.Split(new char[] { ':' }, 3);
        // Splitting into at most 3 pieces leaves any further colons inside the condition text:
        // "8:2:x:y" gives actor 8, operation 2 and condition "x:y". With only one piece the method
        // logs and returns null.
        if (_strList.Length < 2)
        {
            Debug.LogError("教程窗口MoveFocusToOperationBar配置错误 - TutorialMoveFocusToOperationBar example: enum:ActorID:operationid:singleConditionObjStr" +
                        " Error Str: " + _str);
            return null;
        }
        WCGTutorialEffectMoveFocusToShareOperationBar _info = new WCGTutorialEffectMoveFocusToShareOperationBar();
        // No try surrounds these calls, so an ID that is not a valid long throws straight out of
        // the method.
        _info._m_lActorId = long.Parse(_strList[0]);
        _info._m_lOperationID = long.Parse(_strList[1]);
        // A string like "8:2" has no condition piece, and SingleCondition remains null.
        if (_strList.Length > 2)
        {
            _info._m_oSingleCondition = WCGSingleConditionGroupObj.readConditionGroupList(_strList[2], null);
        }

        return _info;
    }
}
