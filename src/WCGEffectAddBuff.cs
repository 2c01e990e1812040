/*
 * Parses an ADD_BUF effect string into a buff ID, a duration, a layer count and two optional
 * formula groups. readVariable splits on ':' and fills the private fields, which the read-only
 * properties expose. For example, "1203:10" gives ID 1203, time 10, layer 1 and no formulas, while
 * "1203:10:3" sets layer 3.
 */
using System;

/// <summary>
/// 加Buff
/// </summary>
public class WCGEffectAddBuff : _AWCGEffectInfo
{
    private long _m_lBuffId;
    private int _m_iBuffTime;
    private int _m_iBuffLayer;

    // 时间
    private WCGVariableGroupObj _m_sBuffTimeVariable;
    // 层数
    private WCGVariableGroupObj _m_sBuffLayerVariable;

    public WCGEffectAddBuff() { }

    public long BuffID
    {
        get { return _m_lBuffId; }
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
        get { return _m_sBuffTimeVariable; }
    }

    public WCGVariableGroupObj LayerVariable
    {
        get { return _m_sBuffLayerVariable; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.ADD_BUF; }
    }

    /// <summary>
    /// Fewer than two fields logs and returns null. Any number that fails to parse, or a formula
    /// group read that throws, is caught, logged and also returns null, so a partly filled object
    /// is never returned.
    /// </summary>
    public static WCGEffectAddBuff readVariable(string _str)
    {
        WCGEffectAddBuff variable = new WCGEffectAddBuff();
        string[] arrayStr = _str.Split(':');

        if (arrayStr.Length < 2)
        {
            UnityEngine.Debug.LogError("效果配置错误 - ADD_BUF example: enum:buffId:buffTime(:buffLayer:timeVariable:layerVariable) Error Str: " + _str);
            return null;
        }

        try
        {
            variable._m_lBuffId = Int64.Parse(arrayStr[0]);
            variable._m_iBuffTime = Int32.Parse(arrayStr[1]);

            if (arrayStr.Length > 2)
            {
                variable._m_iBuffLayer = Int32.Parse(arrayStr[2]);
            }
            else
            {
                // An omitted layer count defaults to 1, not 0.
                variable._m_iBuffLayer = 1;
            }

            // 读时间公式
            if (arrayStr.Length > 3)
            {
                // The fourth field is a time formula; when it is absent, TimeVariable stays null
                // and only BuffTime is set.
                variable._m_sBuffTimeVariable = WCGVariableGroupObj.readVariableGroup(arrayStr[3], "Add Buff 效果时间高级公式错误： ");
            }

            // 读层数公式
            if (arrayStr.Length > 4)
            {
                variable._m_sBuffLayerVariable = WCGVariableGroupObj.readVariableGroup(arrayStr[4], "Add Buff 效果层数高级公式错误： ");
            }

            return variable;
        }
        catch (Exception)
        {
            UnityEngine.Debug.LogError("效果配置错误 - ADD_BUF example: enum:buffId:buffTime(:buffLayer:timeVariable:layerVariable) Error Str: " + _str);
            return null;
        }
    }
}
