/*
 * Decides whether a condition tree holds between a caster and a target, and filters actor lists by
 * such a tree. The manager fills an array with one dealer per EWCGBothConditionType slot. The
 * public group IsEnable walks a WCGBothConditionGroupObj: a leaf goes to the dealer registered for
 * its conditionType, and a CONDITION node goes to the private list overload. That overload calls
 * the group IsEnable on each child, so the two recurse through the tree. Each dealer resolves the
 * actors or values it needs, then compares them or tests them against a range. ValidActorList runs
 * the group check on each candidate and rewrites the candidate list in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 混合逻辑条件处理器管理类.
/// </summary>
public class WCGBothConditionDealerMgr : WCGSingleton<WCGBothConditionDealerMgr>
{
	/// <summary>
	/// 混合逻辑处理器数组.
	/// </summary>
	private BothConditionDealer[] dealerList;
	
	/// <summary>
	/// 初始化.
	/// </summary>
	public WCGBothConditionDealerMgr()
	{
		// One slot per member of EWCGBothConditionType, indexed by the member's integer value, so
		// RegDealer and IsEnable only stay in bounds while the members are numbered from 0 with no
		// gaps.
		dealerList = new BothConditionDealer[Enum.GetValues(typeof(EWCGBothConditionType)).Length];
		
		// 角色条件处理器.
		RegDealer(new ActorConditionDealer());
		// 数值比较处理器.
		RegDealer(new CondProCompareDealer());
		// 资源比较处理器.
		RegDealer(new CondValueCompareDealer());
		// Buff与角色的层数比较处理器.
		RegDealer(new BufInsStkCompareDealer());
		// Buff与角色的层数比较高级处理器.
		RegDealer(new BufInsStkSeniorCompareDealer());
		// BuffTypeID与角色的层数比较.
		RegDealer(new BufInsTypeStkCompareDealer());
		// 归属关系判断.
		RegDealer(new BelongDealer());
		// 角色关系判断.
		RegDealer(new RelationDealer());
		// 数值范围高级的处理器
		RegDealer(new ValueRangeSeniorDealer());
		// 团队资源比较处理器
		RegDealer(new TeamResCompareDealer());
        // 获取随机数比较
        RegDealer(new SRngCompareDealer());
	}

	/// <summary>
	/// 注册处理器.
	/// </summary>
	/// <param name="_dealer">处理器.</param>
	private void RegDealer(BothConditionDealer _dealer)
	{
		// A null dealer leaves its slot empty, and lookups for that type then take the
		// not-registered path in IsEnable.
		if (_dealer == null)
		{
			return;
		}

		// The slot comes from the dealer's own conditionType, so a later dealer reporting the same
		// type replaces the earlier one.
		dealerList[(int)_dealer.conditionType] = _dealer;
	}

	/// <summary>
	/// 判断是否成立.
	/// </summary>
	/// <param name="_caster">拥有者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_condition">条件.</param>
	/// <param name="_timeline">时间线.</param>
	/// <returns>是否成立.</returns>
	private bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicBothCondition _condition, long _timeline)
	{
		// A missing leaf counts as failed, unlike a missing group in the public overload, which
		// counts as passed.
		if (_condition == null)
		{
			return false;
		}

		BothConditionDealer tempDealer = dealerList[(int)_condition.conditionType];
		if (tempDealer == null)
		{
			// The CONDITION type gets no dealer in the constructor, because group nodes are routed
			// to the list overload before reaching here; any other unregistered type logs and
			// fails.
			Debug.LogError("条件处理器没有注册:" + _condition.conditionType);
			return false;
		}

		// The dealer receives the condition as its base type and casts it to the subclass it
		// expects.
		return tempDealer.IsEnable(_caster, _target, _condition, _timeline);
	}

	/// <summary>
	/// 判断是否成立.
	/// </summary>
	/// <param name="_caster">拥有者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_conditionList">条件列表.</param>
	/// <param name="_type">判断方式.</param>
	/// <param name="_timeline">时间线.</param>
	/// <returns>是否成立.</returns>
	private bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, List<WCGBothConditionGroupObj> _conditionList, EWCGJudgeChar _type, long _timeline)
	{
		// A group with no children passes, before trueEnable is applied by the caller.
		if (_conditionList == null || _conditionList.Count <= 0)
		{
			return true;
		}

		WCGBothConditionGroupObj temp = null;

		for (int i = 0; i < _conditionList.Count; i++)
		{
			temp = _conditionList[i];

			// Null children are skipped, not counted. Under OR, a list of only nulls finishes the
			// loop and returns false; under AND it returns true.
			if (temp == null)
			{
				continue;
			}

			// OR stops at the first child that holds. With children evaluating to false, true,
			// false, the loop returns true at index 1 and never evaluates index 2.
			if (_type == EWCGJudgeChar.OR)
			{
				if (IsEnable(_caster, _target, temp, _timeline))
				{
					return true;
				}
			}
			else if (_type == EWCGJudgeChar.AND)
			{
				// AND stops at the first child that fails, so later children are not evaluated.
				if (!IsEnable(_caster, _target, temp, _timeline))
				{
					return false;
				}
			}
			else if (!IsEnable(_caster, _target, temp, _timeline))
			{
				// Any judge type other than OR and AND is evaluated like AND: the first failing
				// child ends the check with false.
				return false;
			}
		}

		// The loop only finishes without returning when no child passed under OR, or when no child
		// failed under AND or any other type.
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
	/// 判断是否成立.
	/// </summary>
	/// <param name="_caster">拥有者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_condition">条件.</param>
	/// <param name="_timeline">时间线.</param>
	/// <returns>是否成立.</returns>
	public bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, WCGBothConditionGroupObj _condition, long _timeline)
	{
		// 默认结果.
		bool result = true;

		// 传入的逻辑为空, 不存在条件.
		if (_condition == null)
		{
			// A null group passes whatever the caller's intent, and trueEnable is not consulted.
			return true;
		}

		if (!_condition.hasCondition())
		{
			// A group without content counts as a true result, so it passes when trueEnable is
			// true and fails when it is false.
			return result == _condition.trueEnable;
		}

		// 如果是具体条件.
		if (_condition.conditionObj.conditionType != EWCGBothConditionType.CONDITION)
		{
			// trueEnable is the outcome the group expects. If a leaf evaluates to true and
			// trueEnable is false, true == false gives false, so a false trueEnable inverts the
			// check.
			return IsEnable(_caster, _target, _condition.conditionObj.condition, _timeline) == _condition.trueEnable;
		}

		// 如果是条件组.
		return IsEnable(_caster, _target, _condition.childConditionList, _condition.judgeType, _timeline) == _condition.trueEnable;
	}

	/// <summary>
	/// 是否是无条件必定成立.
	/// </summary>
	/// <param name="_caster">施法者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_condition">条件组.</param>
	/// <param name="_default">条件若没处理器是否成立.</param>
	/// <param name="_timeline">时间线.</param>
	/// <returns></returns>
	public bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, WCGBothConditionGroupObj _condition, bool _default, long _timeline)
	{
		// 默认结果.
		bool result = true;

		// 传入的逻辑为空, 不存在条件.
		if (_condition == null)
		{
			// Follows the same steps as the overload without _default, so both return the same
			// result for the same inputs.
			return true;
		}

		if (!_condition.hasCondition())
		{
			return result == _condition.trueEnable;
		}

		// 如果是具体条件.
		if (_condition.conditionObj.conditionType != EWCGBothConditionType.CONDITION)
		{
			return IsEnable(_caster, _target, _condition.conditionObj.condition, _timeline) == _condition.trueEnable;
		}

		// 如果是条件组.
		return IsEnable(_caster, _target, _condition.childConditionList, _condition.judgeType, _timeline) == _condition.trueEnable;
	}

	/// <summary>
	/// 检测列表中的角色是否合法.
	/// </summary>
	/// <param name="_caster">施法者.</param>
	/// <param name="_rangeList">目标范围.</param>
	/// <param name="condition_info">条件组.</param>
	/// <param name="_maxCount">最大限制人数.</param>
	/// <param name="_selectAll">是否选择所有.</param>
	/// <param name="_timeline">时间线.</param>
	public void ValidActorList(WCGActorLogic _caster, List<WCGActorLogic> _rangeList, WCGBothConditionGroupObj condition_info, int _maxCount, bool _selectAll, long _timeline)
	{
		// 当前判断正确的数量.
		int count = 0;
		// Results are gathered in a list taken from the battle manager's pool, and the caller's
		// list is only touched after the scan ends.
		List<WCGActorLogic> _tempList = _caster.BelongTeam.BattleMgr.popNewActorList();
		// The finally block hands the pooled list back even if a condition check throws.
		try
		{
			// Candidates are checked in list order, so when _maxCount cuts the scan short, the
			// earliest passing actors are the ones kept.
			for (int i = 0; i < _rangeList.Count; i++)
			{
				// 获取当前人.
				WCGActorLogic currTarget = _rangeList[i];

				if (currTarget == null)
				{
					continue;
				}

				// 如果不是全选的, 走正确的选择流程.
				if (!_selectAll && currTarget.CannotSelect())
				{
					// With _selectAll set, actors whose CannotSelect returns true are still
					// checked; without it, they are dropped before any condition runs.
					continue;
				}

				// 如果条件成立.
				if (IsEnable(_caster, currTarget, condition_info, _timeline))
				{
					count++;
					// Each actor passed to IsEnable as the target, while _caster stays the same,
					// so target-relative conditions are evaluated per candidate.
					_tempList.Add(currTarget);
				}

				// 如果大于等于 ,最大人数, 跳出循环.
				if (_maxCount > 0 && count >= _maxCount)
				{
					// A _maxCount of zero or below means no limit. With _maxCount 2 and five
					// candidates where the 1st, 3rd and 4th pass, the scan stops after the 3rd,
					// and the list becomes those two.
					break;
				}
			}

			// 清空临时队列.
			_rangeList.Clear();

			// 加入符合对应效果的对象.
			_rangeList.AddRange(_tempList);
		}
		finally
		{
			// The filtered actors were copied into _rangeList inside the try block, before the
			// pooled list is returned here.
			_caster.BelongTeam.BattleMgr.pushBackActorList(_tempList);
		}
	}
}

/// <summary>
/// 条件处理器.
/// </summary>
public abstract class BothConditionDealer
{
	/// <summary>
	/// 支持处理的类型.
	/// </summary>
	public abstract EWCGBothConditionType conditionType
	{
		// Each dealer returns one fixed member, and that member is its slot in the manager's
		// array.
		get;
	}

	/// <summary>
	/// 判断是否成立.
	/// </summary>
	/// <param name="_caster">施法人.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_condition">条件.</param>
	/// <param name="_timeline">时间线.</param>
	/// <returns>是否成立.</returns>
	public abstract bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicBothCondition _condition, long _timeline);
}

/// <summary>
/// 角色条件处理器.
/// </summary>
public class ActorConditionDealer : BothConditionDealer
{
	public override EWCGBothConditionType conditionType
	{
		get
		{
			// Registers this dealer in the A_COND slot.
			return EWCGBothConditionType.A_COND;
		}
	}

	/// <param name="_caster">拥有者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_condition">条件.</param>
	/// <param name="_timeline">时间线.</param>
	/// <returns>是否成立.</returns>
	public override bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicBothCondition _condition, long _timeline)
	{
		WCGConditionActorCondition condition = _condition as WCGConditionActorCondition;
		// Picks which of the two actors the single-actor conditions run against. If that actor
		// does not resolve, the check fails without running them.
		WCGActorLogic targetActor = WCGBattleCommon.GetTarget(_caster, _target, condition.TargetType);
		if (targetActor == null)
		{
			return false;
		}

		// Delegates to the single-condition manager with the resolved actor and null as the third
		// argument.
		return WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(
			condition.ConditionList, targetActor, null, _timeline);
	}
}

/// <summary>
/// 例如: 目标1的当前攻击力大于目标2的当前攻击力.
/// </summary>
public class CondProCompareDealer : BothConditionDealer
{
	public override EWCGBothConditionType conditionType
	{
		get
		{
			return EWCGBothConditionType.P_COMP;
		}
	}

	/// <param name="_caster">拥有者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_condition">条件.</param>
	/// <param name="_timeline">时间线.</param>
	/// <returns>是否成立.</returns>
	public override bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicBothCondition _condition, long _timeline)
	{
		// 转换处理逻辑.
		WCGConditionProCompare condition = _condition as WCGConditionProCompare;

		// 获取目标1和目标2.
		WCGActorLogic target1 = WCGBattleCommon.GetTarget(_caster, _target, condition.CompareType);
		// A target that does not resolve makes the check fail, as in ActorConditionDealer.
		WCGActorLogic target2 = WCGBattleCommon.GetTarget(_caster, _target, condition.CompareTargetType);
		if (target1 == null || target2 == null)
		{
			return false;
		}

		// Both actors are read for the same PropertyType, so the check always compares like with
		// like.
		long target1_value = target1.GetProperty(condition.PropertyType);
		long target2_value = target2.GetProperty(condition.PropertyType);

		// With target1's property at 120 and target2's at 100, BIG and BIG_E hold, while EQUAL,
		// SMA and SMA_E fail.
		if (condition.CompareResult == EWCGCompareResult.BIG)
		{
			// 目标1的属性比较结果大于目标2的属性比较结果.
			return target1_value > target2_value;
		}

		if (condition.CompareResult == EWCGCompareResult.BIG_E)
		{
			// 目标1的属性比较结果大于等于目标2的属性比较结果.
			return target1_value >= target2_value;
		}

		if (condition.CompareResult == EWCGCompareResult.EQUAL)
		{
			// 目标1的属性比较结果等于目标2的属性比较结果.
			return target1_value == target2_value;
		}

		if (condition.CompareResult == EWCGCompareResult.SMA)
		{
			// 目标1的属性比较结果小于目标2的属性比较结果.
			return target1_value < target2_value;
		}

		if (condition.CompareResult == EWCGCompareResult.SMA_E)
		{
			// 目标1的属性比较结果小于等于目标2的属性比较结果.
			return target1_value <= target2_value;
		}

		// A CompareResult outside the five handled values fails the check.
		return false;
	}
}

/// <summary>
/// 团队资源比较.
/// </summary>
public class TeamResCompareDealer : BothConditionDealer
{
	public override EWCGBothConditionType conditionType
	{
		get
		{ 
			// Registers this dealer in the S_COMP slot.
			return EWCGBothConditionType.S_COMP;
		}
	}

	/// <param name="_caster">拥有者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_condition">条件.</param>
	/// <param name="_timeline">时间线.</param>
	/// <returns>是否成立.</returns>
	public override bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicBothCondition _condition, long _timeline)
	{
		// 转换处理逻辑.
		WCGConditionResCompare condition = _condition as WCGConditionResCompare;
		// 目标1, 目标2;
		long val_inputValue = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, condition.CompareDealer, null, _timeline);
		// Both sides are computed from variable objects rather than from resolved actors, so no
		// null-actor check applies here. Null is passed where other callers pass effect variables.
		long val_inputValue2 = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, condition.CompareTargetDealer, null, _timeline);

		if (condition.CompareResult == EWCGCompareResult.BIG)
		{
			// 目标1的数值比较结果大于目标2的属性比较结果.
			return val_inputValue > val_inputValue2;
		}

		if (condition.CompareResult == EWCGCompareResult.BIG_E)
		{
			// 目标1的数值比较结果大于等于目标2的属性比较结果.
			return val_inputValue >= val_inputValue2;
		}

		if (condition.CompareResult == EWCGCompareResult.EQUAL)
		{
			// 目标1的数值比较结果等于目标2的属性比较结果.
			return val_inputValue == val_inputValue2;
		}

		if (condition.CompareResult == EWCGCompareResult.SMA)
		{
			// 目标1的数值比较结果小于目标2的属性比较结果.
			return val_inputValue < val_inputValue2;
		}

		if (condition.CompareResult == EWCGCompareResult.SMA_E)
		{
			// 目标1的数值比较结果小于等于目标2的属性比较结果.
			return val_inputValue <= val_inputValue2;
		}

		// Any other CompareResult fails the check.
		return false;
	}
}

/// <summary>
/// 随机数比较.
/// </summary>
public class SRngCompareDealer : BothConditionDealer
{
    public override EWCGBothConditionType conditionType
    {
        get
        {
            return EWCGBothConditionType.S_RNG;
        }
    }

    public override bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicBothCondition _condition, long _timeline)
    {
        // 转换处理逻辑.
        WCGGroupConditionSRng condition = _condition as WCGGroupConditionSRng;

        // A single value is computed from seniorObj, and the check is whether it falls inside
        // condition.Range.
        long val_inputValue = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, condition.seniorObj, null, _timeline);

        return condition.Range.inRange(val_inputValue);
    }
}

/// <summary>
/// 数值比较处理器.
/// </summary>
public class CondValueCompareDealer : BothConditionDealer
{
    /// <summary>
    /// The tolerance used by every comparison below. The operands are whole numbers, so a gap of 1
    /// already exceeds it.
    /// </summary>
    private const double esp = 0.000001;

    public override EWCGBothConditionType conditionType
	{
		get
		{ 
			return EWCGBothConditionType.V_COMP;
		}
	}

	/// <param name="_caster">拥有者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_condition">条件.</param>
	/// <param name="_timeline">时间线.</param>
	/// <returns>是否成立.</returns>
	public override bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicBothCondition _condition, long _timeline)
	{
		// 转换处理逻辑.
		WCGConditionValueCompare condition = _condition as WCGConditionValueCompare;

		// 获取目标1和目标2.
		WCGActorLogic target1 = WCGBattleCommon.GetTarget(_caster, _target, condition.CompareType);
		WCGActorLogic target2 = WCGBattleCommon.GetTarget(_caster, _target, condition.CompareTargetType);
		if (target1 == null || target2 == null)
		{
			return false;
		}

		long target1_value = target1.GetValue(condition.CompareValueType);
		long target2_value = target2.GetValue (condition.CompareValueType);

		// EQUAL holds only when the difference is within esp. For example, 5 and 5 pass, while 5
		// and 6 differ by 1 and fail.
		if (condition.CompareResult == EWCGCompareResult.EQUAL)
		{
			// 目标1的数值等于目标2的数值.
		    return Mathf.Abs(target1_value - target2_value) <= esp;
		}
		
		if (condition.CompareResult == EWCGCompareResult.BIG)
		{
			// 目标1的数值大于目标2的数值.
            return target1_value > target2_value && (Mathf.Abs(target1_value - target2_value) > esp);
		}

		// BIG_E passes when target1 is larger or when the two are within esp. For example, 7 vs 7
		// passes and 6 vs 7 fails.
		if (condition.CompareResult == EWCGCompareResult.BIG_E)
		{
			// 目标1的数值大于等于目标2的数值.
            return target1_value > target2_value || (Mathf.Abs(target1_value - target2_value) <= esp);
		}

		if (condition.CompareResult == EWCGCompareResult.SMA)
		{
			// 目标1的数值小于目标2的数值.
            return target1_value < target2_value && (Mathf.Abs(target1_value - target2_value) > esp);
		}

		if (condition.CompareResult == EWCGCompareResult.SMA_E)
		{
			// 目标1的数值小于等于目标2的数值.
		    return target1_value < target2_value || (Mathf.Abs(target1_value - target2_value) <= esp);
        }

		// Any other CompareResult fails the check.
		return false;
	}
}

/// <summary>
/// Buff层数比较处理器.
/// </summary>
public class BufInsStkCompareDealer : BothConditionDealer
{
	public override EWCGBothConditionType conditionType
	{
		get
		{ 
			return EWCGBothConditionType.BUF_INS_STK;
		}
	}

	/// <param name="_caster">拥有者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_condition">条件.</param>
	/// <param name="_timeline">时间线.</param>
	/// <returns>是否成立.</returns>
	public override bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicBothCondition _condition, long _timeline)
	{
		WCGConditionBufInsStk condition = _condition as WCGConditionBufInsStk;
		// 获取Buff的调用者.
		WCGActorLogic targetActor = WCGBattleCommon.GetTarget(_caster, _target, condition.bufActorType);

		// 获取Buff的实体的持有者
		WCGActorLogic insActor = WCGBattleCommon.GetTarget(_caster, _target, condition.insType);
		// Only the actor carrying the buff is null-checked before its layer count is read.
		if (targetActor == null)
		{
			return false;
		}
		// Counts the layers of BuffID on targetActor that relate to insActor, then tests that
		// count against RangeStack.
		return condition.RangeStack.inRange(targetActor.GetBuffLayer (condition.BuffID, insActor));
	}
}

/// <summary>
/// Buff层数比较高级处理器.
/// </summary>
public class BufInsStkSeniorCompareDealer : BothConditionDealer
{
	public override EWCGBothConditionType conditionType
	{
		get
		{ 
			return EWCGBothConditionType.BUF_INS_STK_S;
		}
	}

	/// <param name="_caster">拥有者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_condition">条件.</param>
	/// <param name="_timeline">时间线.</param>
	/// <returns>是否成立.</returns>
	public override bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicBothCondition _condition, long _timeline)
	{
		WCGConditionBufInsStkSenior condition = _condition as WCGConditionBufInsStkSenior;
		// 获取Buff的调用者.
		WCGActorLogic targetActor = WCGBattleCommon.GetTarget(_caster, _target, condition.bufActorType);

		// 获取Buff的实体的持有者
		WCGActorLogic insActor = WCGBattleCommon.GetTarget(_caster, _target, condition.insType);
		if (targetActor == null)
		{
			return false;
		}
		// The buff ID and both bounds are computed at check time from variable objects, so one
		// condition can test different buffs or ranges depending on caster and target.
		long val_buffID = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, condition.BuffID, null, _timeline);
		long val_min = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, condition.min, null, _timeline);
		// These evaluations run only after targetActor has resolved, because a missing actor
		// returns false first.
		long val_max = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, condition.max, null, _timeline);
		// 获取Buff的层数.
		int _cLayer = targetActor.GetBuffLayer(val_buffID, insActor);
		// 判断Buff的层数是否. 在最大, 最小值之间.
		return WCGConditionBufInsStkSenior.inRange(_cLayer, val_min, val_max);
	}
}

/// <summary>
/// Buff Type层数比较处理器.
/// </summary>
public class BufInsTypeStkCompareDealer : BothConditionDealer
{
    public override EWCGBothConditionType conditionType
    {
        get
        {
            return EWCGBothConditionType.BUF_INS_T_STK;
        }
    }

    /// <param name="_caster">拥有者.</param>
    /// <param name="_target">目标.</param>
    /// <param name="_condition">条件.</param>
    /// <param name="_timeline">时间线.</param>
    /// <returns>是否成立.</returns>
    public override bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicBothCondition _condition, long _timeline)
    {
        WCGConditionBufInsTypeStk condition = _condition as WCGConditionBufInsTypeStk;
        // 获取Buff的调用者.
        WCGActorLogic targetActor = WCGBattleCommon.GetTarget(_caster, _target, condition.bufActorType);

        // 获取Buff的实体的持有者
        WCGActorLogic insActor = WCGBattleCommon.GetTarget(_caster, _target, condition.insType);
        if (targetActor == null)
        {
            return false;
        }
        // Tests the total stacks across the buff group TypeID, not the layers of a single buff ID.
        return condition.RangeStack.inRange(targetActor.GetBuffGroupStacks(condition.TypeID, insActor));
    }
}

/// <summary>
/// 比较关系.
///  例如: 目标1是目标2的拥有者吗？
/// </summary>
public class BelongDealer : BothConditionDealer
{
	public override EWCGBothConditionType conditionType
	{
		get
		{ 
			return EWCGBothConditionType.BELONG;
		}
	}

	/// <param name="_caster">拥有者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_condition">条件.</param>
	/// <param name="_timeline">时间线.</param>
	/// <returns>是否成立.</returns>
	public override bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicBothCondition _condition, long _timeline)
	{
		// 转换处理逻辑.
		WCGConditionBelong condition = _condition as WCGConditionBelong;

		// 获取目标1和目标2.
		WCGActorLogic target1 = WCGBattleCommon.GetTarget(_caster, _target, condition.CompareType);
		WCGActorLogic target2 = WCGBattleCommon.GetTarget(_caster, _target, condition.CompareTargetType);
		// Only target2 is null-checked. If target1 is null and target2 has no Owner, then Owner ==
		// target1 holds, so an Enable condition passes.
		if (target2 == null)
		{
			return false;
		}

		// Enable chooses the question: true asks whether target1 owns target2, false asks whether
		// it does not.
		if (condition.Enable)
		{
			return target2.Owner == target1;
		}

		return target2.Owner != target1;
	}
}

/// <summary>
/// 角色关系判断处理器.
/// </summary>
public class RelationDealer : BothConditionDealer
{
	public override EWCGBothConditionType conditionType
	{
		get
		{
			return EWCGBothConditionType.RELATION;
		}
	}

	/// <param name="_caster">拥有者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_condition">条件.</param>
	/// <param name="_timeline">时间线.</param>
	public override bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicBothCondition _condition, long _timeline)
	{
		WCGConditionRelation condition = _condition as WCGConditionRelation;
		// The actors are passed as given, without resolving a target type first, so the
		// relationship is always between the caster and the target.
		return WCGBattleCommon.IsRelationship(_caster, _target, condition.RelationShip);
	}
}

/// <summary>
/// 数值范围判断高级处理器.
/// </summary>
public class ValueRangeSeniorDealer : BothConditionDealer
{
	public override EWCGBothConditionType conditionType
	{
		get
		{
			return EWCGBothConditionType.V_RNG_S;
		}
	}

	/// <param name="_caster">拥有者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_condition">条件.</param>
	/// <param name="_timeline">时间线.</param>
	public override bool IsEnable(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicBothCondition _condition, long _timeline)
	{
		WCGConditionValueRangeSenior condition = _condition as WCGConditionValueRangeSenior;
		WCGActorLogic actor = WCGBattleCommon.GetTarget (_caster, _target, condition.compTargetType);
		// A missing actor fails the check instead of throwing.
		if (actor == null) 
		{
			return false;
		}

		// The tested value comes from the resolved actor, while the bounds below are computed from
		// variables.
		long val = actor.GetValue(condition.ValueType);

		long val_min = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, condition.variableMin, null, _timeline);
		long val_max = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, condition.variableMax, null, _timeline);
		// The bounds are recomputed on every check, so they can depend on the current caster,
		// target and timeline.
		return WCGIntRange.inRange(val, val_min, val_max);
	}
}
