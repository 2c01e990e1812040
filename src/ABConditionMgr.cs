/*
 * Decides whether auto-battle conditions hold by handing each condition to a dealer registered for
 * its condition type. The constructor sizes an array to the number of EWCGABConditionType values
 * and fills it through RegDealer, so finding a dealer is an index by the enum's integer value.
 * Condition groups form a tree: a group either wraps one leaf condition or, when its leaf type is
 * NONE, combines its child groups with AND or OR. Every group result is compared with trueEnable,
 * so a group can be inverted. Leaf dealers either compare two computed variables or pass team
 * conditions on to the team condition manager.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 类功能：大招条件处理器管理，可以判断各种条件是否满足
/// </summary>
public class WCGABConditionDealerMgr : WCGSingleton<WCGABConditionDealerMgr>
{
    /// <summary>
    /// Indexed by (int)EWCGABConditionType. A slot stays null until a dealer for that type is
    /// registered, and an enum value at or beyond the number of values would be out of range.
    /// </summary>
    private _AWCGBasicABConditionDealer[] dealerList;

    public WCGABConditionDealerMgr()
    {
        dealerList = new _AWCGBasicABConditionDealer[System.Enum.GetValues(typeof(EWCGABConditionType)).Length];
        RegDealer(new ABSeniorCompareDealer());
        RegDealer(new ABTeamCSDealer());
        RegDealer(new ABSpeTeamCSDealer());
    }

    /// <summary>
    /// A second dealer reporting the same conditionType overwrites the first.
    /// </summary>
    private void RegDealer(_AWCGBasicABConditionDealer _condition)
    {
        if (null == _condition)
        {
            return;
        }
        dealerList[(int)_condition.conditionType] = _condition;
    }

    /// <summary>
    /// Evaluates one leaf condition. It returns false for a null battle or condition and for a type
    /// with no registered dealer, logging an error in the latter case.
    /// </summary>
    public bool IsEnable(_AWCGBasicABCondition _condition, WCGAutoBattle _ab)
    {
        if (null == _ab || null == _condition)
        {
            return false;
        }

        _AWCGBasicABConditionDealer dealer = dealerList[(int)_condition.conditionType];
        if (null == dealer)
        {
            Debug.LogError("条件处理器没有注册:" + _condition.conditionType);
            return false;
        }

        return dealer.isEnable(_ab, _condition);
    }

    /// <summary>
    /// A null or empty list counts as satisfied. OR returns true at the first satisfied group and
    /// false if none is satisfied, so a list of only null entries gives false. AND, and any other
    /// judge type, return false at the first failed group and true otherwise. For example, OR over
    /// [false, true] returns true on the second entry, and AND over [true, false] returns false on
    /// the second.
    /// </summary>
    public bool IsEnable(List<WCGABConditionGroupObj> _condGroupList, WCGAutoBattle _ab, EWCGJudgeChar _type)
    {
        if (null == _condGroupList || _condGroupList.Count <= 0)
        {
            return true;
        }

        WCGABConditionGroupObj groupObj = null;
        for (int i = 0; i < _condGroupList.Count; ++i)
        {
            groupObj = _condGroupList[i];
            if (null == groupObj)
            {
                continue;
            }

            if (_type == EWCGJudgeChar.OR)
            {
                if (IsEnable(groupObj, _ab))
                {
                    return true;
                }
            }
            else if (_type == EWCGJudgeChar.AND)
            {
                if (!IsEnable(groupObj, _ab))
                {
                    return false;
                }
            }
            else
            {
                if (!IsEnable(groupObj, _ab))
                {
                    return false;
                }
            }
        }

        if (_type == EWCGJudgeChar.OR)
        {
            return false;
        }
        else if (_type == EWCGJudgeChar.AND)
        {
            return true;
        }
        return true;
    }

    /// <summary>
    /// A null group counts as satisfied without consulting trueEnable. A group with no condition
    /// returns trueEnable itself. Otherwise the child or leaf result is compared with trueEnable: a
    /// satisfied leaf under trueEnable false yields false.
    /// </summary>
    public bool IsEnable(WCGABConditionGroupObj _condition, WCGAutoBattle _ab)
    {
        bool result = true;

        if (null == _condition)
        {
            return true;
        }

        if (!_condition.hasCondition())
        {
            return result == _condition.trueEnable;
        }

        // A NONE leaf type marks a composite node, whose children are combined with this group's
        // judgeType.
        if (_condition.conditionObj.conditionType == EWCGABConditionType.NONE)
        {
            return IsEnable(_condition.childConditionList, _ab, _condition.judgeType) == _condition.trueEnable;
        }
        else
        {
            return IsEnable(_condition.conditionObj.condition, _ab) == _condition.trueEnable;
        }
    }
}

/// <summary>
/// Base for leaf dealers. conditionType picks the array slot each dealer is stored in.
/// </summary>
public abstract class _AWCGBasicABConditionDealer
{
    public abstract EWCGABConditionType conditionType
    {
        get;
    }

    public abstract bool isEnable(WCGAutoBattle _ab, _AWCGBasicABCondition _condition);
}

public class ABSeniorCompareDealer : _AWCGBasicABConditionDealer
{
    public override EWCGABConditionType conditionType
    {
        get
        {
            return EWCGABConditionType.AB_S_COMP;
        }
    }

    /// <summary>
    /// Computes both sides and applies the configured comparison. EQUAL uses Mathf.Approximately's
    /// tolerance instead of exact equality, and an unmatched comparison value yields false.
    /// </summary>
    public override bool isEnable(WCGAutoBattle _ab, _AWCGBasicABCondition _condtion)
    {
        WCGABConditionSeniorCompare condition = _condtion as WCGABConditionSeniorCompare;
        float var1 = WCGSingleton<WCGABVariableDeal>.instance.CalculateVariableResult(_ab, condition.CompareDealer);
        float var2 = WCGSingleton<WCGABVariableDeal>.instance.CalculateVariableResult(_ab, condition.CompareTargetDealer);
        if (condition.CompareResult == EWCGCompareResult.BIG)
        {
            return var1 > var2;
        }
        else if (condition.CompareResult == EWCGCompareResult.BIG_E)
        {
            return var1 >= var2;
        }
        else if (condition.CompareResult == EWCGCompareResult.EQUAL)
        {
            return Mathf.Approximately(var1, var2);
        }
        else if (condition.CompareResult == EWCGCompareResult.SMA)
        {
            return var1 < var2;
        }
        else if (condition.CompareResult == EWCGCompareResult.SMA_E)
        {
            return var1 <= var2;
        }
        return false;
    }
}

public class ABTeamCSDealer : _AWCGBasicABConditionDealer
{
    public override EWCGABConditionType conditionType
    {
        get
        {
            return EWCGABConditionType.TEAM_C_S;
        }
    }

    public override bool isEnable(WCGAutoBattle _ab, _AWCGBasicABCondition _condtion)
    {
        WCGABConditionTeamCS condition = _condtion as WCGABConditionTeamCS;
        // Evaluates the team condition group against the team that owns this auto battle.
        return WCGSingleton<WCGTeamConditionDealerMgr>.instance.IsEnable(condition.ConditionGroupObj, _ab.Team, 0);
    }
}

public class ABSpeTeamCSDealer : _AWCGBasicABConditionDealer
{
    public override EWCGABConditionType conditionType
    {
        get
        {
            return EWCGABConditionType.SPE_TEAM_C_S;
        }
    }

    public override bool isEnable(WCGAutoBattle _ab, _AWCGBasicABCondition _condtion)
    {
        WCGABConditionSpeTeamCS condition = _condtion as WCGABConditionSpeTeamCS;
        // Resolves the team named by TeamId through the battle manager and evaluates the team
        // condition group against that team, not against the auto battle's own team.
        WCGBattleTeam speTeam = _ab.Team.BattleMgr.GetTeam(condition.TeamId);
        return WCGSingleton<WCGTeamConditionDealerMgr>.instance.IsEnable(condition.ConditionGroupObj, speTeam, 0);
    }
}
