/*
 * Reads a value_type:min:max string into a V_RNG condition that holds a value type and a float
 * range built from the min and max text.
 */
using UnityEngine;

public class WCGConditionValueRange : _AWCGBasicSingleCondition
{
    #region 成员
    private EWCGValueType _m_eValueType;
    private WCGFloatRange _m_rValueRange;
    #endregion

    #region 构造
    public WCGConditionValueRange()
    {
    }
    #endregion

    #region 公共方法
    public EWCGValueType ValueType
    {
        get { return _m_eValueType; }
    }

    public WCGFloatRange ValueRange
    {
        get
        {
            return _m_rValueRange;
        }
    }
    #endregion

    #region 实现接口
    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.V_RNG; }
    }

    public static WCGConditionValueRange read(string _infoStr)
    {
        WCGConditionValueRange t_condition = new WCGConditionValueRange();
        // Split runs outside the try, so a null string throws to the caller instead of returning
        // null.
        string[] t_splitArr = _infoStr.Split(new char[] { ':' });
        // Fewer than three pieces cannot name the type and both bounds. Any pieces after the third
        // are ignored.
        if (t_splitArr.Length < 3)
        {
            Debug.LogError("ai value_range:value_type:min:max - 状态值的范围 配置错误，_infoStr:" + _infoStr);
            return null;
        }
        // A type name that matches no EWCGValueType entry (case is ignored), or any exception
        // while building the range, yields null rather than a half-filled condition.
        try
        {
            //  条件类型
            t_condition._m_eValueType = (EWCGValueType)System.Enum.Parse(typeof(EWCGValueType), t_splitArr[0], true);
            // 范围值
            t_condition._m_rValueRange = new WCGFloatRange(t_splitArr[1], t_splitArr[2]);
        }
        catch (System.Exception)
        {
            Debug.LogError("ai value_range:value_type:min:max - 状态值的范围 配置错误，_infoStr:" + _infoStr);
            return null;
        }
        return t_condition;
    }
    #endregion
}
