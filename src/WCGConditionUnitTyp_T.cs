/*
 * Builds a bitmask of actor unit types from a colon-separated name list, one bit per listed type,
 * and reports it under the UNIT_TYP_T condition type.
 */
using UnityEngine;

public class WCGConditionUnitTyp_T : _AWCGBasicSingleCondition
{
    #region 成员
    private int _m_lUnitType;
    #endregion

    #region 构造
    public WCGConditionUnitTyp_T()
    {
    }
    #endregion

    #region 公共方法
    public int unitType
    {
        get { return _m_lUnitType; }
    }
    #endregion

    #region 实现接口
    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.UNIT_TYP_T; }
    }

    public static WCGConditionUnitTyp_T readCond(string _str)
    {
        WCGConditionUnitTyp_T t_type = new WCGConditionUnitTyp_T();
        // Splitting happens outside the try, so null input throws to the caller rather than
        // returning null.
        string[] strArr = _str.Split(new char[] { ':' });
        try
        {
            for (int i = 0; i < strArr.Length; i++)
            {
                // Matching ignores case. Any unknown or empty piece throws and discards the partly
                // built mask by returning null.
                EWCGActorUnitType t_unitType = (EWCGActorUnitType)System.Enum.Parse(typeof(EWCGActorUnitType), strArr[i], true);
                // The enum value is the shift count. Types valued 1 and 2 give 2 | 4 = 6, and
                // listing one twice leaves the mask unchanged.
                t_type._m_lUnitType |= (1 << (int)t_unitType);
            }
            return t_type;
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - unit_typ_f example: unit_typ_f:tag1:tag2.... " + _str);
            return null;
        }
    }
    #endregion
}
