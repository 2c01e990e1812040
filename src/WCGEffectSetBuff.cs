/*
 * Reads a buff-setting effect from colon-separated text. The buff id, the time in ms and the layer
 * count are required; after them, an optional time formula and then an optional layer formula may
 * follow, in that order. Only readVariable fills the fields, so a constructed instance reports 0
 * and null.
 */
using System;
using UnityEngine;

/// <summary>
/// 设置BUFF的时间和层数, each plus its formula. Text: buffId:timeMS:layer(:timeFormula:layerFormula).
/// </summary>
public class WCGEffectSetBuff : _AWCGEffectInfo
{
    private long _m_lBuffID;
    private int _m_iBuffTime;
    private int _m_iBuffLayer;
    private WCGVariableGroupObj _m_sTimeVariable;
    private WCGVariableGroupObj _m_sLayerVariable;

    public WCGEffectSetBuff()
    {
    }

    public long BuffID
    {
        get { return _m_lBuffID; }
    }

    public int BuffTime
    {
        get { return _m_iBuffTime; }
    }

    public int BuffLayer
    {
        get { return _m_iBuffLayer; }
    }

    public WCGVariableGroupObj TimeVariable
    {
        get { return _m_sTimeVariable; }
    }

    public WCGVariableGroupObj LayerVariable
    {
        get { return _m_sLayerVariable; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SET_BUF; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGEffectSetBuff readVariable(string _str)
    {
        WCGEffectSetBuff t_info = new WCGEffectSetBuff();
        // With a limit of 5, the text "1001:3000:2:f1:f2:x" keeps "f2:x" whole as the layer
        // formula.
        string[] t_strArr = _str.Split(new char[] { ':' }, 5);
        // "1001:3000" has only two fields, so it is logged and null is returned.
        if (t_strArr.Length < 3)
        {
            Debug.LogError("效果配置错误 - SET_BUF example: enum:BuffID:BuffTime:BuffLayer(:TimeVariable)(:LayerVariable) Error Str: " + _str);
            return null;
        }

        try
        {
            // The id is read as a long, while the time and layer are ints. A time beyond the int
            // range throws, and the catch below turns that into null.
            t_info._m_lBuffID = long.Parse(t_strArr[0]);
            t_info._m_iBuffTime = int.Parse(t_strArr[1]);
            t_info._m_iBuffLayer = int.Parse(t_strArr[2]);
            // The formulas are positional, so a layer formula needs a time formula before it.
            // "1001:3000:2:f1" sets only the time formula.
            if (t_strArr.Length > 3)
            {
                t_info._m_sTimeVariable = WCGVariableGroupObj.readVariableGroup(t_strArr[3], "效果配置错误 - SET_BUF: ");
            }
            if (t_strArr.Length > 4)
            {
                t_info._m_sLayerVariable = WCGVariableGroupObj.readVariableGroup(t_strArr[4], "效果配置错误 - SET_BUF: ");
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - SET_BUF example: enum:BuffID:BuffTime:BuffLayer(:TimeVariable)(:LayerVariable) Error Str: " + _str);
            return null;
        }
    }
}
