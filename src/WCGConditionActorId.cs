/// <summary>
/// 是指定的单位id之一. Text: id:id:... (or id$id).
/// </summary>
public class WCGConditionActorId : _AWCGIdListSingleCondition
{
    /// <summary>
    /// True only when _id is one of the ids in the inherited _m_lIdList, so an empty list matches
    /// no actor.
    /// </summary>
    public bool isIdInRange(long _id)
    {
        return _m_lIdList.Contains(_id);
    }

    public override EWCGSingleConditionType conditionType
    {
        get { return EWCGSingleConditionType.ACT_ID; }
    }

    /// <summary>
    /// Hands a fresh instance and the "actorId" tag to the base class's _read, which does all
    /// parsing.
    /// </summary>
    public static WCGConditionActorId readCond(string _str)
    {
        return _read(new WCGConditionActorId(), _str, "actorId");
    }
}
