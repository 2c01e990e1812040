/*
 * Computes numbers for auto-battle logic from a tree of variable groups. A group with children
 * folds them in order, each child applying its own operator to a running result. A leaf group
 * resolves its variable through a dealer registered per EWCGABVariableType. Leaf dealers supply
 * constants, random numbers, the auto battle's indexed values, counts of actors near a computed
 * map position, and a team skill cost. The condition and trigger dealers in this document call the
 * public group overloads, and the position dealer calls back into this singleton for its
 * coordinates.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 类功能：大招威力处理器管理，返回结果
/// </summary>
public class WCGABVariableDeal : WCGSingleton<WCGABVariableDeal>
{
    /// <summary>
    /// Indexed by (int)EWCGABVariableType, with one slot per enum value. A null slot means the type
    /// is unregistered.
    /// </summary>
    private ABVariableDealer[] dealerList;

    public WCGABVariableDeal()
    {
        int count = Enum.GetValues(typeof(EWCGABVariableType)).Length;
        dealerList = new ABVariableDealer[count];
        RegDealer(new ABNumVariableDealer());
        RegDealer(new ABValueVariableDealer());
        RegDealer(new ABRndVariableDealer());
        RegDealer(new ABCSCountVariableDealer());
        RegDealer(new ABVariableTeamSkillCostDealer());
    }

    /// <summary>
    /// Public, unlike the other managers' RegDealer, so callers can add or replace a dealer after
    /// construction. The last registration for a type wins.
    /// </summary>
    public void RegDealer(ABVariableDealer _dealer)
    {
        if (null == _dealer)
        {
            return;
        }
        dealerList[(int)_dealer.VariableType] = _dealer;
    }

    /// <summary>
    /// Resolves one leaf variable. Null input and unregistered types both give 0, the latter with
    /// an error log.
    /// </summary>
    private float CalculateVariableResult(WCGAutoBattle _ab, _AWCGBasicABVariableObj _obj)
    {
        if (null == _obj)
        {
            return 0.0f;
        }

        ABVariableDealer dealer = dealerList[(int)_obj.variableType];

        if (null == dealer)
        {
            Debug.LogError("处理器没有注册:" + _obj.variableType);
            return 0.0f;
        }

        return dealer.VariableValue(_ab, _obj);
    }

    /// <summary>
    /// Folds the children from a starting value of 0. NONE and ADD both add. Because the fold
    /// starts at 0, a leading MUL gives 0 and a leading MAX or MIN compares against 0. Example:
    /// [ADD 6, MUL 3, SUB 4] gives 6, then 18, then 14.
    /// </summary>
    public float CalculateVariableResult(WCGAutoBattle _ab, List<WCGABVariableGroupObj> _groupList)
    {
        if (null == _groupList || _groupList.Count <= 0)
        {
            return 0.0f;
        }

        float result = 0.0f;
        WCGABVariableGroupObj obj = null;
        for (int i = 0; i < _groupList.Count; ++i)
        {
            obj = _groupList[i];
            if (null == obj)
            {
                continue;
            }

            switch (obj.calType)
            {
                case EWCGABVariableCalType.NONE:
                    {
                        result += CalculateVariableResult(_ab, obj);
                        break;
                    }
                case EWCGABVariableCalType.ADD:
                    {
                        result += CalculateVariableResult(_ab, obj);
                        break;
                    }
                case EWCGABVariableCalType.SUB:
                    {
                        result -= CalculateVariableResult(_ab, obj);
                        break;
                    }
                case EWCGABVariableCalType.MUL:
                    {
                        result *= CalculateVariableResult(_ab, obj);
                        break;
                    }
                // Dividing by 0 resets the running result to 0 instead of producing infinity: [ADD
                // 10, DIV 0, ADD 5] gives 5.
                case EWCGABVariableCalType.DIV:
                    {
                        float v = CalculateVariableResult(_ab, obj);
                        if (v != 0)
                        {
                            result /= v;
                        }
                        else
                        {
                            result = 0;
                        }
                        break;
                    }
                case EWCGABVariableCalType.MAX:
                    {
                        float v = CalculateVariableResult(_ab, obj);
                        if (result < v)
                        {
                            result = v;
                        }
                        break;
                    }
                case EWCGABVariableCalType.MIN:
                    {
                        float v = CalculateVariableResult(_ab, obj);
                        if (result > v)
                        {
                            result = v;
                        }
                        break;
                    }
            }
        }
        return result;
    }

    /// <summary>
    /// A null group or a group without a variable gives 0. Child groups take precedence, so a
    /// group's own variableObj is read only when it has no children.
    /// </summary>
    public float CalculateVariableResult(WCGAutoBattle _ab, WCGABVariableGroupObj _groupObj)
    {
        if (null == _groupObj || !_groupObj.hasVariable())
        {
            return 0.0f;
        }

        if (_groupObj.childGroupList.Count > 0)
        {
            return CalculateVariableResult(_ab, _groupObj.childGroupList);
        }

        return CalculateVariableResult(_ab, _groupObj.variableObj.variableInfo);
    }
}

public abstract class ABVariableDealer
{
    public abstract EWCGABVariableType VariableType
    {
        get;
    }

    public abstract float VariableValue(WCGAutoBattle _ab, _AWCGBasicABVariableObj _obj);
}

public class ABNumVariableDealer : ABVariableDealer
{
    public override EWCGABVariableType VariableType
    {
        get
        {
            return EWCGABVariableType.NUM;
        }
    }

    public override float VariableValue(WCGAutoBattle _ab, _AWCGBasicABVariableObj _obj)
    {
        return (_obj as WCGABVariableNum).Value;
    }
}

public class ABRndVariableDealer : ABVariableDealer
{
    public override EWCGABVariableType VariableType
    {
        get
        {
            return EWCGABVariableType.RND;
        }
    }

    public override float VariableValue(WCGAutoBattle _ab, _AWCGBasicABVariableObj _obj)
    {
        // A random number between 0 and maxValue, from Unity's Random.Range.
        return UnityEngine.Random.Range(0, (_obj as WCGABVariableRnd).maxValue);
    }
}

public class ABValueVariableDealer : ABVariableDealer
{
    public override EWCGABVariableType VariableType
    {
        get
        {
            return EWCGABVariableType.AB_VALUE;
        }
    }

    public override float VariableValue(WCGAutoBattle _ab, _AWCGBasicABVariableObj _obj)
    {
        WCGABVariableABValue obj = _obj as WCGABVariableABValue;
        return _ab[obj.index];
    }
}

public class ABCSCountVariableDealer : ABVariableDealer
{
    public override EWCGABVariableType VariableType
    {
        get
        {
            return EWCGABVariableType.POS_CS_C;
        }
    }

    /// <summary>
    /// Rounds the two computed coordinates to the nearest integers with Mathf.RoundToInt. It then
    /// counts actors from the area list that are alive, stand in the configured relation to this
    /// team, pass IsInSqrRange with Distance and its square, and satisfy obj.Condition.
    /// </summary>
    public override float VariableValue(WCGAutoBattle _ab, _AWCGBasicABVariableObj _obj)
    {
        WCGABVariablePosCSCount obj = _obj as WCGABVariablePosCSCount;
        int x = Mathf.RoundToInt(WCGSingleton<WCGABVariableDeal>.instance.CalculateVariableResult(_ab, obj.PosX));
        int z = Mathf.RoundToInt(WCGSingleton<WCGABVariableDeal>.instance.CalculateVariableResult(_ab, obj.PosZ));
        DLMapPos pos = new DLMapPos(x, z);

        int count = 0;
		List<WCGActorLogic> targetList = _ab.Team.BattleMgr.areaMgr.popActorList(pos, obj.Distance);
		try
		{
			for (int i = 0; i < targetList.Count; ++i)
			{
				WCGActorLogic target = targetList[i];
				if(target.IsDeath() || !WCGBattleCommon.IsRelationship(_ab.Team, target.BelongTeam, obj.RelationType) || 
				   !WCGBattleCommon.IsInSqrRange(pos, target.CenterPos, obj.Distance, obj.Distance * obj.Distance))
				{
					continue;
				}
				if(WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(obj.Condition, target, (WCGEffectVariableInfo)null, 0L))
				{
					count++;
				}
			}
			return (float)count;
		}
		finally
		{
			_ab.Team.BattleMgr.pushBackActorList(targetList);
		}
    }
}

public class ABVariableTeamSkillCostDealer : ABVariableDealer
{
    public override EWCGABVariableType VariableType
    {
        get
        {
            return EWCGABVariableType.TS_COST;
        }
    }

    /// <summary>
    /// Returns 0 when the skill can be used for free. It returns float.MaxValue while isCdEnable is
    /// false, so the cost compares as larger than any finite amount. If costType matches
    /// ResouceType, compared by integer value, it returns reset_cost; otherwise it returns 0. A
    /// missing skill throws.
    /// </summary>
    public override float VariableValue(WCGAutoBattle _ab, _AWCGBasicABVariableObj _obj)
    {
        var obj = _obj as WCGABVariableTeamSkillCost;
        TeamSkillObj teamSkillObj = _ab.Team.SkillMgr.GetSkill(obj.TeamSkillID);

        if (null == teamSkillObj)
        {
            throw new Exception(string.Format("can not get team skill object of team skill id {0}", obj.TeamSkillID));
        }

        if (teamSkillObj.CanFreeUse())
        {
            return 0.0f;
        }

        if (!teamSkillObj.isCdEnable())
        {
            return float.MaxValue;
        }

        if ((int)teamSkillObj.costType == (int)obj.ResouceType)
        {
            return teamSkillObj.reset_cost;
        }
        else
        {
            return 0.0f;
        }
    }
}
