/*
 * Bonus exp, silver, actor and item amounts per game event, keyed by the event enum cast to int.
 */
using System;

[Serializable]
public class WCGAddedRewardRefObj : GarvaFen._IALBasicRefObj
{
    public long _refId { get { return (int)reward_enum; } }
    public EWCGGameEvent reward_enum;
    public int added_exp;
    public int added_silver;
    public int added_actor;
    public int added_item;
}
