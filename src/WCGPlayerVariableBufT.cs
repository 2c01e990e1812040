/*
 * Holds one buf id for the BUF_T kind of player variable, read from decimal text by readVariable.
 */
using System;
using UnityEngine;


// enum:bufId
public class WCGPlayerVariableBufT : _AWCGBasicPlayerVariableObj
{
    private long _m_lBufId;

    protected WCGPlayerVariableBufT()
    {
    }

    public long bufId
    {
        get
        {
            return _m_lBufId;
        }
    }

    public override EWCGPlayerVariableType variableType
    {
        get
        {
            return EWCGPlayerVariableType.BUF_T;
        }
    }

    public static WCGPlayerVariableBufT readVariable(string _str)
    {
        WCGPlayerVariableBufT rec = new WCGPlayerVariableBufT();
        try
        {
            // Any parse failure, including null, empty, non-numeric or out-of-range text, is
            // logged and returns null instead of throwing.
            rec._m_lBufId = long.Parse(_str);
            return rec;
        }
        catch (Exception)
        {
            Debug.LogError("高级公式——卡牌状态——配置错误 - " +
                "BUF_T   example: enum:bufId Error Str: " + _str);
            return null;
        }
    }

}
