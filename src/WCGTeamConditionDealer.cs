/*
 * Evaluates team-level conditions for a battle team at a given timeline, either alone or combined
 * in nested AND/OR groups, and returns true or false. The manager singleton keeps one dealer per
 * EWCGTeamConditionType in an array indexed by the type's integer value and dispatches each
 * condition to it. Group objects recurse: a COND_GROUP entry evaluates its child list with its own
 * judge type. Every group result is compared with the group's trueEnable flag, which can invert
 * it. Dealers do one of four things: check a team property or variable against a range, compare
 * two computed team variables, match a battle task state, or count actors that pass a single-actor
 * condition group. The counting dealers stop as soon as the range's preJudgeAddRes accepts the
 * running count.
 */
using System;
using UnityEngine;

public class WCGTeamConditionDealerMgr : WCGSingleton<WCGTeamConditionDealerMgr>
{
    /// <summary>
    /// One slot per EWCGTeamConditionType value, indexed by the value cast to int; types with no
    /// registered dealer stay null.
    /// </summary>
    private _AWCGBasicTeamConditionDealer[] dealerList;

    public WCGTeamConditionDealerMgr()
    {
        // Every registered type's integer value must be below the enum member count, or RegDealer
        // throws when it stores the dealer.
        dealerList = new _AWCGBasicTeamConditionDealer[Enum.GetValues(typeof(EWCGTeamConditionType)).Length];

        RegDealer(new WCGTeamConditionTeamProRangeDealer());
        RegDealer(new WCGTeamConditionTeamValueRangeDealer());
        RegDealer(new WCGTeamConditionTeamSCCountDealer());
        RegDealer(new WCGTeamConditionTeamSeniorCompareDealer());
        RegDealer(new WCGTeamConditionTeamTaskStateJudgeDealer());

        RegDealer(new WCGTeamConditionAllActSCCountDealer());
        RegDealer(new WCGTeamConditionShareTeamSCCountDealer());
    }

    /// <summary>
    /// A null dealer is ignored; a later dealer with the same conditionType overwrites the earlier
    /// one.
    /// </summary>
    private void RegDealer(_AWCGBasicTeamConditionDealer _condition)
    {
        if (_condition == null)
            return;

        dealerList[(int)_condition.conditionType] = _condition;
    }

    /// <summary>
    /// A null team or null condition yields false. A type with no registered dealer is logged as an
    /// error and also yields false.
    /// </summary>
    public bool IsEnable(_AWCGBasicTeamCondition _condition, WCGBattleTeam _team, long _timeline)
    {
        if (_team == null || _condition == null)
            return false;

        _AWCGBasicTeamConditionDealer dealer = dealerList[(int)_condition.conditionType];
        if (dealer == null)
        {
            Debug.LogError("条件处理器没有注册:" + _condition.conditionType);
            return false;
        }

        return dealer.isEnable(_team, _condition, _timeline);
    }

    /// <summary>
    /// OR returns true at the first enabled group and false if none is enabled. AND returns false
    /// at the first disabled group and true otherwise. A null or empty list is true for every judge
    /// type. Null entries are skipped, so an OR list containing only nulls gives false. E.g. OR
    /// over [false, true] stops at the second entry and returns true.
    /// </summary>
    public bool IsEnable(System.Collections.Generic.List<WCGTeamConditionGroupObj> _condGroupList, WCGBattleTeam _team, EWCGJudgeChar _type, long _timeline)
    {
        if (_condGroupList == null || _condGroupList.Count <= 0)
            return true;

        WCGTeamConditionGroupObj condGroupObj = null;
        for (int i = 0; i < _condGroupList.Count; ++i)
        {
            condGroupObj = _condGroupList[i];
            if (condGroupObj == null)
                continue;

            if (_type == EWCGJudgeChar.OR)
            {
                if (IsEnable(condGroupObj, _team, _timeline))
                    return true;
            }
            else if (_type == EWCGJudgeChar.AND)
            {
                if (!IsEnable(condGroupObj, _team, _timeline))
                    return false;
            }
            else
            {
                // Any judge type other than OR or AND is treated the same as AND.
                if (!IsEnable(condGroupObj, _team, _timeline))
                    return false;
            }
        }

        // Reached only when no entry decided early: OR found no enabled group, and AND or any
        // other type found no disabled one.
        if (_type == EWCGJudgeChar.OR)
            return false;
        else if (_type == EWCGJudgeChar.AND)
            return true;

        return true;
    }

    /// <summary>
    /// A null group counts as true, and a group without a condition returns trueEnable itself. A
    /// plain condition goes to the single-condition overload. A COND_GROUP condition recurses into
    /// childConditionList with the group's judgeType. Either result is then compared with
    /// trueEnable, so trueEnable = false inverts it.
    /// </summary>
    public bool IsEnable(WCGTeamConditionGroupObj _condition, WCGBattleTeam _team, long _timeline = 0)
    {
        bool res = true;
        if (_condition == null)
            return res;

        // res is still true at this point, so the expression equals trueEnable.
        if (!_condition.hasCondition())
            return (res == _condition.trueEnable);

        //条件判断
        if (_condition.conditionObj.conditionType != EWCGTeamConditionType.COND_GROUP)
            return (IsEnable(_condition.conditionObj.condition, _team, _timeline) == _condition.trueEnable);

        //组判断
        return (IsEnable(_condition.childConditionList, _team, _condition.judgeType, _timeline) == _condition.trueEnable);
    }
}

//-----------------------------------
//条件处理器接口
//-----------------------------------
public abstract class _AWCGBasicTeamConditionDealer
{
    public abstract EWCGTeamConditionType conditionType { get; }

    /// <summary>
    /// Implementations cast _condition to their own condition class with as. Each dealer therefore
    /// relies on the condition's conditionType matching that class, or the member access that
    /// follows fails.
    /// </summary>
    public abstract bool isEnable(WCGBattleTeam _team, _AWCGBasicTeamCondition _condition, long _timeline);
}

//-----------------------------------
//阵营检查 processLev 阵营属性范围
//-----------------------------------
public class WCGTeamConditionTeamProRangeDealer : _AWCGBasicTeamConditionDealer
{
    public override EWCGTeamConditionType conditionType
    {
        get { return EWCGTeamConditionType.TEAM_P_R; }
    }

    public override bool isEnable(WCGBattleTeam _team, _AWCGBasicTeamCondition _condition, long _timeline)
    {
        WCGTeamConditionTeamProRange cond = _condition as WCGTeamConditionTeamProRange;

        // The team property is converted to float before the range test.
        return cond.Range.inRange((float)_team.GetProperty(cond.PropertyType));
    }
}

//-----------------------------------
//阵营检查 processLev 阵营变量范围
//-----------------------------------
public class WCGTeamConditionTeamValueRangeDealer : _AWCGBasicTeamConditionDealer
{
    public override EWCGTeamConditionType conditionType
    {
        get { return EWCGTeamConditionType.TEAM_V_R; }
    }

    public override bool isEnable(WCGBattleTeam _team, _AWCGBasicTeamCondition _condition, long _timeline)
    {
        WCGTeamConditionTeamValueRange cond = _condition as WCGTeamConditionTeamValueRange;

        // Same as the property check, but reads a team variable by ValueType and converts it to
        // float.
        return cond.Range.inRange((float)_team.GetValue(cond.ValueType));
    }
}

//-----------------------------------
//阵营检查 processLev 阵营单位状态数量
//-----------------------------------
public class WCGTeamConditionTeamSCCountDealer : _AWCGBasicTeamConditionDealer
{
    public override EWCGTeamConditionType conditionType
    {
        get { return EWCGTeamConditionType.TEAM_S_R; }
    }

    public override bool isEnable(WCGBattleTeam _team, _AWCGBasicTeamCondition _condition, long _timeline)
    {
        WCGTeamConditionTeamSCRange cond = _condition as WCGTeamConditionTeamSCRange;
        return count(_team, cond.ConditionGroupObj, cond.Range, _timeline);
    }

    /// <summary>
    /// Counts this team's actors that pass the single-actor condition group. The method returns
    /// true as soon as preJudgeAddRes accepts the running count; otherwise it tests the final count
    /// with inRange. A team with no actors leaves the count at 0, so inRange(0) decides.
    /// </summary>
    private bool count(WCGBattleTeam _team, WCGSingleConditionGroupObj _condition, WCGIntRange _range, long _timeline)
    {
        int count = 0;
        for (int i = 0; i < _team.ActorMgr.Count; ++i)
        {
            if (WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_condition, _team.ActorMgr[i], (WCGEffectVariableInfo)null, _timeline))
            {
                ++count;
                // Stopping here skips the remaining actors once the range has accepted the count.
                if (_range.preJudgeAddRes(count))
                    return true;
            }
        }

        return _range.inRange(count);
    }
}

//-----------------------------------
//阵营检查 processLev 2个处理的结果比较
//-----------------------------------
public class WCGTeamConditionTeamSeniorCompareDealer : _AWCGBasicTeamConditionDealer
{
    public override EWCGTeamConditionType conditionType
    {
        get { return EWCGTeamConditionType.TEAM_S_COMP; }
    }

    public override bool isEnable(WCGBattleTeam _team, _AWCGBasicTeamCondition _condtion, long _timeline)
    {
        WCGTeamConditionSeniorCompare cond = _condtion as WCGTeamConditionSeniorCompare;
        // Both sides are computed by the team variable singleton with the same team and timeline,
        // then compared as longs.
        long res1 = WCGSingleton<WCGTeamVariableDeal>.instance.CalculateVariableResult(_team, cond.CompareDealer, _timeline);
        long res2 = WCGSingleton<WCGTeamVariableDeal>.instance.CalculateVariableResult(_team, cond.CompareTargetDealer, _timeline);

        if (cond.CompareResult == EWCGCompareResult.BIG)
            return (res1 > res2);
        if (cond.CompareResult == EWCGCompareResult.BIG_E)
            return (res1 >= res2);
        if (cond.CompareResult == EWCGCompareResult.EQUAL)
            return (res1 == res2);
        if (cond.CompareResult == EWCGCompareResult.SMA)
            return (res1 < res2);
        if (cond.CompareResult == EWCGCompareResult.SMA_E)
            return (res1 <= res2);

        // A CompareResult value not handled above yields false.
        return false;
    }
}

//非空  成功,失败
public class WCGTeamConditionTeamTaskStateJudgeDealer : _AWCGBasicTeamConditionDealer
{
    public override EWCGTeamConditionType conditionType
    {
        get { return EWCGTeamConditionType.TEAM_BATTLE_TASK; }
    }

    public override bool isEnable(WCGBattleTeam _team, _AWCGBasicTeamCondition _condition, long _timeline)
    {
        WCGTeamConditionTeamBattleTaskStateJudge cond = _condition as WCGTeamConditionTeamBattleTaskStateJudge;
        // True only when the task's state at _timeline equals the configured TaskState.
        return _team.BattleTaskMgr.getTaskStateWithID(cond.BattleTaskID, _timeline) == cond.TaskState;
    }
}

//----------------------------------------
//单位阵营检查 processLev 所有actor符合条件的次数判断
//----------------------------------------
public class WCGTeamConditionAllActSCCountDealer : _AWCGBasicTeamConditionDealer
{
    public override EWCGTeamConditionType conditionType
    {
        get { return EWCGTeamConditionType.ALL_ACT_S_R; }
    }

    public override bool isEnable(WCGBattleTeam _team, _AWCGBasicTeamCondition _condition, long _timeline)
    {
        WCGTeamConditionAllActorSCRange cond = _condition as WCGTeamConditionAllActorSCRange;
        return count(_team.BattleMgr, _team, cond.ConditionGroupObj, cond.relationValue, cond.Range, _timeline);
    }

    /// <summary>
    /// Counts actors across the whole battle, not only this team, that stand in the configured
    /// relation to _team and pass the condition group. Range handling is the same as in the
    /// team-only counter.
    /// </summary>
    private bool count(WCGBattleMgr _battleMgr, WCGBattleTeam _team, WCGSingleConditionGroupObj _condition, int _relationValue, WCGIntRange _range, long _timeline)
    {
        int count = 0;
        // The list is pooled: the finally block returns it to the battle manager even when the
        // loop returns true early.
        var actorList = _battleMgr.popNewActorList();
        try
        {
            _battleMgr.GetActorList(actorList);

            WCGActorLogic actor = null;
            for (int i = 0; i < actorList.Count; ++i)
            {
                actor = actorList[i];
                if (actor == null)
                    continue;

                // Actors whose team does not match the relation value are left out before the
                // condition is evaluated.
                if (!WCGBattleCommon.IsRelationship(actor.RelationTeam, _team, _relationValue))
                    continue;

                if (WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_condition, actor, (WCGEffectVariableInfo)null, _timeline))
                {
                    ++count;
                    if (_range.preJudgeAddRes(count))
                        return true;
                }
            }
        }
        finally
        {
            _battleMgr.pushBackActorList(actorList);
        }

        return _range.inRange(count);
    }
}

//-----------------------------------
//阵营检查 processLev 其共享阵营符合条件的次数判断
//-----------------------------------
public class WCGTeamConditionShareTeamSCCountDealer : _AWCGBasicTeamConditionDealer
{
    public override EWCGTeamConditionType conditionType
    {
        get { return EWCGTeamConditionType.SHARE_T_S_R; }
    }

    public override bool isEnable(WCGBattleTeam _team, _AWCGBasicTeamCondition _condition, long _timeline)
    {
        // The running count carries across shared teams, because each _count call starts from the
        // previous total. The range therefore applies to the sum: e.g. two shared teams with 2 and
        // 3 matching actors are tested as 5.
        WCGTeamConditionShareTeamSCRange cond = _condition as WCGTeamConditionShareTeamSCRange;

        int count = 0;
        for (int i = 0; i < _team.shareaResTeamList.Count; ++i)
        {
            count = _count(_team.shareaResTeamList[i], _team, cond.ConditionGroupObj, cond.relationValue, cond.Range, count, _timeline);
            // Checked after each team because _count stops with a count that preJudgeAddRes
            // already accepted, and that becomes an immediate true here.
            if (cond.Range.preJudgeAddRes(count))
                return true;
        }

        return cond.Range.inRange(count);
    }

    /// <summary>
    /// Adds this search team's matching actors to _basicCount. _range is used only for the early
    /// stop, which returns the count as soon as preJudgeAddRes accepts it.
    /// </summary>
    private int _count(WCGBattleTeam _searchTeam, WCGBattleTeam _team, WCGSingleConditionGroupObj _condition, int _relationValue, WCGIntRange _range, int _basicCount, long _timeline)
    {
        int count = _basicCount;

        WCGActorLogic actor = null;
        for (int i = 0; i < _searchTeam.ActorMgr.Count; ++i)
        {
            actor = _searchTeam.ActorMgr[i];
            if (actor == null)
                continue;

            if (!WCGBattleCommon.IsRelationship(actor.RelationTeam, _team, _relationValue))
                continue;

            if (WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_condition, actor, (WCGEffectVariableInfo)null, _timeline))
            {
                ++count;
                if (_range.preJudgeAddRes(count))
                    return count;
            }
        }

        return count;
    }
}
