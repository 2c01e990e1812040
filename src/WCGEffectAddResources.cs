/*
 * Parses an ADD_RES effect string. The resource type name and an integer amount are required;
 * after them come optional positional fields for the tip target, the tip type, a static flag and
 * an amount formula. Omitted fields keep their defaults: tip target INS, tip type ADD and static
 * true. Because the fields are positional, setting a later one such as the formula needs all the
 * earlier ones present as well.
 */
using System;

/// <summary>
/// 增加资源效果
/// </summary>
public class WCGEffectAddResources : _AWCGEffectInfo
{
    /// <summary>
    /// 资源类型（主动）
    /// </summary>
    private EWCGResouceType _m_eResourceType;
    /// <summary>
    /// 资源数量（主动，如果为负数，将减少伤害）
    /// </summary>
    private Int32 _m_iNumber;

    /// <summary>
    /// 是否使用静态值（主动）
    /// </summary>
    private bool _m_bStatic = true;
    /// <summary>
    /// 资源数量公式（主动，如果没有或不使用将调用StaticNumber）
    /// </summary>
    private WCGVariableGroupObj _m_sNumberVariable;

    /// <summary>
    /// 显示飘字的对象（主动）
    /// </summary>
    private EWCGEffectTargetType _m_eShowTipTarget = EWCGEffectTargetType.INS;

    /// <summary>
    /// 资源变化类型飘字（）
    /// </summary>
    private EWCGResourceTipType _m_eTipType = EWCGResourceTipType.ADD;


    public WCGEffectAddResources() : base() { }

    public EWCGResouceType ResourceType
    {
        get { return _m_eResourceType; }
    }

    public Int32 Number
    {
        get { return _m_iNumber; }
    }

    public bool isStatic
    {
        get { return _m_bStatic; }
    }

    public WCGVariableGroupObj NumberVariable
    {
        get { return _m_sNumberVariable; }
    }

    public EWCGEffectTargetType showTipTarget
    {
        get { return _m_eShowTipTarget; }
    }

    public EWCGResourceTipType tipType
    {
        get { return _m_eTipType; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.ADD_RES; }
    }

    /// <summary>
    /// Fewer than two fields, an unknown enum name, or a bad number all log an error and return
    /// null.
    /// </summary>
    public static WCGEffectAddResources readVariable(string _str)
    {
        WCGEffectAddResources variable = new WCGEffectAddResources();
        string[] arrayStr = _str.Split(':');

        if (arrayStr.Length < 2)
        {
            UnityEngine.Debug.LogError("效果配置错误 - Add_Resource example: enum:resource_type:basicValue(:seniorVariable) Error Str: " + _str);
            return null;
        }

        try
        {
            variable._m_eResourceType = (EWCGResouceType)Enum.Parse(typeof(EWCGResouceType), arrayStr[0], true);
            // Parsed as a 32-bit integer, so a value outside that range throws and rejects the
            // whole effect.
            variable._m_iNumber = Int32.Parse(arrayStr[1]);

            if (arrayStr.Length > 2)
            {
                // Enum fields are matched by name, ignoring case; the third field controls where
                // the tip is shown.
                variable._m_eShowTipTarget = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), arrayStr[2], true);
            }

            if (arrayStr.Length > 3)
            {
                variable._m_eTipType = (EWCGResourceTipType)Enum.Parse(typeof(EWCGResourceTipType), arrayStr[3], true);
            }

            if (arrayStr.Length > 4)
            {
                // Only the exact text "0" turns static off; "1", "false" or any other text leaves
                // it true.
                variable._m_bStatic = arrayStr[4].Equals("0") ? false : true;
            }

            if (arrayStr.Length > 5)
            {
                // The sixth field is read as a formula group even when the static flag is left
                // true.
                variable._m_sNumberVariable = WCGVariableGroupObj.readVariableGroup(arrayStr[5], "Add_Resource 增加资源效果高级公式错误： ");
            }

            return variable;
        }
        catch (Exception)
        {
            UnityEngine.Debug.LogError("效果配置错误 - Add_Resource example: enum:resource_type:basicValue(:seniorVariable) Error Str: " + _str);
            return null;
        }
    }
}
