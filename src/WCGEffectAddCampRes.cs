/*
 * Parses an ADD_CAMP_RES effect string into a camp resource type, an amount and an optional extra
 * formula group. readVariable splits on ':' and the read-only properties expose the values;
 * ExVariable stays null when the third field is absent.
 */
using System;

/// <summary>
/// 增加阵营资源效果
/// </summary>
public class WCGEffectAddCampRes : _AWCGEffectInfo
{
    /// <summary>
    /// 资源类型
    /// </summary>
    private EWCGCampResouceType _m_eResType;
    /// <summary>
    /// 资源数量（如果为<0,减少对应资源)
    /// </summary>
    private long _m_lCount;
    /// <summary>
    /// 附加数据
    /// </summary>
    private WCGVariableGroupObj _m_sExVariable;

    public WCGEffectAddCampRes() : base() { }

    public EWCGCampResouceType ResType
    {
        get { return _m_eResType; }
    }

    public long Count
    {
        get { return _m_lCount; }
    }

    public WCGVariableGroupObj ExVariable
    {
        get { return _m_sExVariable; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.ADD_CAMP_RES; }
    }

    /// <summary>
    /// Returns null after logging when there are fewer than two fields or any field fails to parse.
    /// </summary>
    public static WCGEffectAddCampRes readVariable(string _str)
    {
        WCGEffectAddCampRes variable = new WCGEffectAddCampRes();
        string[] arrayStr = _str.Split(':');

        if (arrayStr.Length < 2)
        {
            UnityEngine.Debug.LogError("效果配置错误 - ADD_CAMP_RES example: enum:type:resType:cout(:exVariable) Error Str: " + _str);
            return null;
        }

        try
        {
            // The type is matched by enum name, ignoring case. A name that is not a member throws
            // and the whole effect is rejected with null.
            variable._m_eResType = (EWCGCampResouceType)Enum.Parse(typeof(EWCGCampResouceType), arrayStr[0], true);
            variable._m_lCount = Int64.Parse(arrayStr[1]);

            if (arrayStr.Length > 2)
            {
                variable._m_sExVariable = WCGVariableGroupObj.readVariableGroup(arrayStr[2], "_m_sExVariable 附加值高级公式错误： ");
            }


            return variable;
        }
        catch (Exception)
        {
            UnityEngine.Debug.LogError("效果配置错误 - ADD_CAMP_RES example: enum:type:resType:cout(:exVariable) Error Str: " + _str);
            return null;
        }
    }
}
