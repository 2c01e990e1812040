/*
 * Holds the maximum value for the RND kind of player variable, read with Int32.Parse. Bad text
 * throws instead of returning null.
 */
using System;

//"RND@maxValue"
public class WCGPlayerVariableRnd : _AWCGBasicPlayerVariableObj
{
    private int _m_iMaxValue;

    protected WCGPlayerVariableRnd()
    {
        _m_iMaxValue = 0;
    }

    public int maxValue
    {
        get { return _m_iMaxValue; }
    }

    public override EWCGPlayerVariableType variableType
    {
        get { return EWCGPlayerVariableType.RND; }
    }

    public static WCGPlayerVariableRnd readVariable(string _str)
    {
        return new WCGPlayerVariableRnd()
        {
            _m_iMaxValue = Int32.Parse(_str)
        };
    }
}
