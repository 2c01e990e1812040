/*
 * Registers one evaluator per single-condition type and evaluates conditions, lists of them and
 * nested groups. Single conditions are dispatched by type to a registered dealer. Group lists are
 * combined with AND or OR, and each group can negate its result through trueEnable. Groups and
 * lists call each other recursively, and area dealers reenter this manager for nested checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGSingleConditionDealerMgr : WCGSingleton<WCGSingleConditionDealerMgr>
{
	/// <summary>
	/// One slot per EWCGSingleConditionType value, indexed by the enum cast to int; an empty slot
	/// means the type has no dealer.
	/// </summary>
	SingleCondtionDealer[] dealerList;

	public WCGSingleConditionDealerMgr()
	{
		// Sized by the number of enum values, so every condition type value must be below that
		// count to have a slot.
		this.dealerList = new SingleCondtionDealer[System.Enum.GetValues(typeof(EWCGSingleConditionType)).Length]; 

		// Registering a dealer whose conditionType is already taken replaces the earlier one, so
		// the last registration wins.
		this.RegDealer(new AIValueRangeDealer());
		this.RegDealer(new RangeDealer());
		this.RegDealer(new RangeConditionSDealer());
		this.RegDealer(new RangeConditionDealer());
		this.RegDealer(new RangeNumberSDealer());
		this.RegDealer(new RangeNumberDealer());
		this.RegDealer(new SkillCDDealer());
		this.RegDealer(new SkillIndexCDDealer());
		this.RegDealer(new ValueRangeDealer());
		this.RegDealer(new SingleValueRangeSeniorDealer());
		this.RegDealer(new ProRangeDealer());
		this.RegDealer(new ActorTypeDealer());
		this.RegDealer(new SpecialTag_T_Dealer());
		this.RegDealer(new SpecialTag_F_Dealer());
		this.RegDealer(new RaceIDDealer());
		this.RegDealer(new CityLevelDealer());
		this.RegDealer(new MoveTypeDealer());
		this.RegDealer(new BuffStackDealer());
		this.RegDealer(new BuffStackSeniorDealer());
		this.RegDealer(new BuffTypeStackDealer());
		this.RegDealer(new BuffMaxDealer());
		this.RegDealer(new BuffTypeMaxDealer());
		this.RegDealer(new TeamProRangeDealer());
		this.RegDealer(new TeamValueRangeDealer());
		this.RegDealer(new SingleConditionSpecialDealer());
		this.RegDealer(new PreBuildingConditionDealer());
		this.RegDealer(new SelfCountDealer());
		this.RegDealer(new RangeEnemyTeamDealer());
		this.RegDealer(new UnitTyp_T_Dealer());
		this.RegDealer(new UnitTyp_F_Dealer());
		this.RegDealer(new ActorIdDealer());
		this.RegDealer(new RangeAllDealer());
		this.RegDealer(new RangeAllConditionSDealer());
		this.RegDealer(new RangeAllConditionDealer());
		this.RegDealer(new RangeAllNumberSDealer());
		this.RegDealer(new RangeAllNumberDealer());
		this.RegDealer(new AreaRelationDealer());
		this.RegDealer(new ArmorTypeDealer());
		this.RegDealer(new SeniorCompareDealer());
		this.RegDealer(new SeniorRangeDealer());
		this.RegDealer(new TeamCondDealer());
		this.RegDealer(new SpeTeamCond());
		this.RegDealer(new OwnerCondDealer());
		this.RegDealer(new ActorSidDealer());
		this.RegDealer(new ActionOperationFeasibility());
		this.RegDealer(new RangeOwnerDealer());
		this.RegDealer(new RangeConditionSOwnerDealer());
		this.RegDealer(new RangeDualConditionOwnerDealer());
		this.RegDealer(new RangeNumberSOwnerDealer());
		this.RegDealer(new RangeDualNumberOwnerDealer());
		this.RegDealer(new BuffSpecialTypeDealer());
		this.RegDealer(new DungeonSpecialTagDealer());
		this.RegDealer(new ControlStateDealer());
	}

	private void RegDealer(SingleCondtionDealer _dealer)
	{
		if (null == _dealer)
		{
			return;
		}

		this.dealerList[(int)_dealer.conditionType] = _dealer;
	}

	/// <summary>
	/// Returns false for a null actor or condition, and also, after logging an error, when no
	/// dealer is registered for the condition's type.
	/// </summary>
	public bool IsEnable(_AWCGBasicSingleCondition _condition, WCGActorLogic _actor, WCGEffectVariableInfo _variableInfo = null, long _timeline = 0)
	{
		if (null == _actor || null == _condition)
		{
			return false;
		}

		SingleCondtionDealer dealer = this.dealerList[(int)_condition.conditionType];

		if (null == dealer)
		{
			Debug.LogError("条件处理器没有注册:" + _condition.conditionType);
			return false;
		}

		return dealer.isEnable(_actor, _condition, _variableInfo, _timeline);
	}

	/// <summary>
	/// Null or empty lists pass. Null entries are skipped. Under OR the first true group wins;
	/// under AND, and under any other judge type, the first false group fails.
	/// </summary>
	public bool IsEnable(List<WCGSingleConditionGroupObj> _condGroupList, WCGActorLogic _actor, EWCGJudgeChar _type = EWCGJudgeChar.AND, WCGEffectVariableInfo _variableInfo = null, long _timeline = 0)
	{
		if (null == _condGroupList || _condGroupList.Count <= 0)
		{
			return true;
		}

		WCGSingleConditionGroupObj condObj = null;

		for (int i = 0, countI = _condGroupList.Count; i < countI; ++i)
		{
			condObj = _condGroupList[i];

			if (null == condObj)
			{
				continue;
			}

			if (EWCGJudgeChar.OR == _type)
			{
				if (this.IsEnable(condObj, _actor, _variableInfo, _timeline))
				{
					return true;
				}
			}
			else if (EWCGJudgeChar.AND == _type)
			{
				if (!this.IsEnable(condObj, _actor, _variableInfo, _timeline))
				{
					return false;
				}
			}
			else
			{
				if (!this.IsEnable(condObj, _actor, _variableInfo, _timeline))
				{
					return false;
				}
			}
		}

		// OR with no true group, including a list made only of null entries, yields false; AND and
		// other types yield true.
		if (EWCGJudgeChar.OR == _type)
		{
			return false;
		}
		else if (EWCGJudgeChar.AND == _type)
		{
			return true;
		}

		return true;
	}

	/// <summary>
	/// Evaluates one group: a null group passes, a group without conditions yields its trueEnable
	/// value, and otherwise the computed result is compared to trueEnable, so trueEnable false
	/// inverts it.
	/// </summary>
	public bool IsEnable(WCGSingleConditionGroupObj _condition, WCGActorLogic _actor, WCGEffectVariableInfo _variableInfo = null, long _timeline = 0)
	{
		bool ret = true;

		if (null == _condition)
		{
			return true;
		}

		if (!_condition.hasCondition())
		{
			return ret == _condition.trueEnable;
		}

		// A group whose conditionObj has a real type is a leaf; GROUP_NONE marks a branch whose
		// children are combined by judgeType.
		if (EWCGSingleConditionType.GROUP_NONE != _condition.conditionObj.conditionType)
		{
			return this.IsEnable(_condition.conditionObj.condition, _actor, _variableInfo, _timeline) == _condition.trueEnable;
		}

		// Recurses into the list overload, so nesting depth follows the depth of the group data.
		return this.IsEnable(_condition.childConditionList, _actor, _condition.judgeType, _variableInfo, _timeline) == _condition.trueEnable;
	}
}
