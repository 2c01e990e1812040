/// <summary>
/// 是指定的单位序号(sid)之一. Text: sid:sid:... (or sid$sid).
/// </summary>
public class WCGConditionActorSid : _AWCGIdListSingleCondition
{
    /// <summary>
    /// True only when _sid is one of the values in the inherited _m_lIdList, so an empty list
    /// matches no actor.
    /// </summary>
    public bool isSidInRange(long _sid)
    {
        return _m_lIdList.Contains(_sid);
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.ACT_SID; }
    }

    /// <summary>
    /// Hands a fresh instance and the "sid" tag to the base class's _read, which does all of the
    /// parsing.
    /// </summary>
    public static WCGConditionActorSid readCond(string _str)
    {
        return _read(new WCGConditionActorSid(), _str, "sid");
    }
}
