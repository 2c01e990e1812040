/*
 * Holds a fixed integer for the NUM kind of player variable. Errors from Int32.Parse on empty or
 * non-numeric text propagate as exceptions.
 */
using System;

// "NUM@数字"
public class WCGPlayerVariableNum : _AWCGBasicPlayerVariableObj
{
    private int _m_value;

    protected WCGPlayerVariableNum()
    {
        _m_value = 0;
    }

    public int Value
    {
        get { return _m_value; }
    }

    public override EWCGPlayerVariableType variableType
    {
        get { return EWCGPlayerVariableType.NUM; }
    }

    public static WCGPlayerVariableNum readVariable(string _str)
    {
        return new WCGPlayerVariableNum()
        {
            _m_value = Int32.Parse(_str)
        };
    }
}
