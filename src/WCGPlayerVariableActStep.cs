/*
 * Holds one act id for the ACT_STEP kind of player variable, read from decimal text by
 * readVariable.
 */
using System;
using UnityEngine;

// enum@actId
public class WCGPlayerVariableActStep : _AWCGBasicPlayerVariableObj
{
    private long _m_lActId;

    protected WCGPlayerVariableActStep()
    {
    }

    public long actId
    {
        get
        {
            return _m_lActId;
        }
    }

    public override EWCGPlayerVariableType variableType
    {
        get
        {
            return EWCGPlayerVariableType.ACT_STEP;
        }
    }

    public static WCGPlayerVariableActStep readVariable(string _str)
    {
        WCGPlayerVariableActStep rec = new WCGPlayerVariableActStep();
        try
        {
            // Any parse failure, including null, empty, non-numeric or out-of-range text, is
            // logged and returns null instead of throwing.
            rec._m_lActId = long.Parse(_str);
            return rec;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式——物品数量 - item_count example: enum@actId Error Str: " + _str);
            return null;
        }
    }
}
