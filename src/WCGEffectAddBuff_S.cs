/*
 * Parses an ADD_BUF_S effect string whose buff ID, duration and optional layer count are all
 * formula groups read by WCGVariableGroupObj.readVariableGroup, not fixed numbers. readVariable
 * splits on ':' and the three read-only properties expose the results. With only two fields,
 * LayerVariable stays null.
 */
using System;

public class WCGEffectAddBuff_S : _AWCGEffectInfo
{
    /// <summary>
    /// ID
    /// </summary>
    private WCGVariableGroupObj _m_sBuffIdVariable;
    /// <summary>
    /// 时间
    /// </summary>
    private WCGVariableGroupObj _m_sBuffTimeVariable;
    /// <summary>
    /// 层数
    /// </summary>
    private WCGVariableGroupObj _m_sBuffLayerVariable;
    public WCGEffectAddBuff_S() { }
    public WCGVariableGroupObj IdVariable
    {
        get { return _m_sBuffIdVariable; }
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
    /// Needs at least two fields. Fewer fields, or an exception thrown by any group read, logs an
    /// error and returns null.
    /// </summary>
    public static WCGEffectAddBuff_S readVariable(string _str)
    {
        WCGEffectAddBuff_S variable = new WCGEffectAddBuff_S();
        string[] arrayStr = _str.Split(':');

        if (arrayStr.Length < 2)
        {
            UnityEngine.Debug.LogError("效果配置错误 - ADD_BUF_S example: enum:buffId_s:buffTime_s(:buffLayer_s) Error Str: " + _str);
            return null;
        }

        try
        {
            // Field order is fixed: the ID formula comes first and the time formula second, with
            // no numeric form accepted for either.
            variable._m_sBuffIdVariable = WCGVariableGroupObj.readVariableGroup(arrayStr[0], string.Empty);
            variable._m_sBuffTimeVariable = WCGVariableGroupObj.readVariableGroup(arrayStr[1], string.Empty);
            if (arrayStr.Length > 2)
            {
                variable._m_sBuffLayerVariable = WCGVariableGroupObj.readVariableGroup(arrayStr[2], string.Empty);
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
