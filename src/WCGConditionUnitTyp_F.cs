/*
 * Turns a colon-separated list of actor unit type names into a bitmask, with one bit per listed
 * type, and reports it under the UNIT_TYP_F condition type.
 */
using UnityEngine;

public class WCGConditionUnitTyp_F : _AWCGBasicSingleCondition
{
    #region 成员
    private int _m_lUnitType;
    #endregion

    #region 构造
    public WCGConditionUnitTyp_F()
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
        get { return EWCGSingleConditionType.UNIT_TYP_F; }
    }

    public static WCGConditionUnitTyp_F readCond(string _str)
    {
        WCGConditionUnitTyp_F t_type = new WCGConditionUnitTyp_F();
        // Split runs before the try, so a null string throws to the caller instead of giving null.
        string[] strArr = _str.Split(new char[]{':'});
        try
        {
            for (int i = 0; i < strArr.Length; i++)
            {
                // Names match regardless of case, and a numeric piece is read as that enum value.
                // An unknown or empty piece throws, so the whole condition becomes null.
                EWCGActorUnitType t_unitType = (EWCGActorUnitType)System.Enum.Parse(typeof(EWCGActorUnitType), strArr[i], true);
                // Each enum value is used as a bit index. Values 0 and 3 give 1 | 8 = 9, and a
                // repeated name only sets the same bit again.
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
