/*
 * Decides whether one battle condition holds for an actor, with one evaluator class per condition
 * type. Each subclass reports the condition type it handles and, in isEnable, casts the generic
 * condition to its concrete class and tests the actor's own data: AI values, properties, buff
 * layers, skill cooldowns, or bit-mask tags. The area evaluators scan actors near the caller,
 * filtering by liveness, relationship, exact squared distance and sometimes move type or nested
 * conditions, then stop at the first match or count matches against a range. Nested single
 * conditions recurse back into WCGSingleConditionDealerMgr, which holds one instance per type and
 * dispatches to it. Every area evaluator borrows a pooled actor list from the battle manager and
 * hands it back in a finally block, so the pool is refilled on every return path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base for all condition evaluators; WCGSingleConditionDealerMgr stores each instance in a slot
/// indexed by conditionType, so each subclass must report a distinct type.
/// </summary>
public abstract class SingleCondtionDealer
{
	public abstract EWCGSingleConditionType conditionType { get; }

	/// <summary>
	/// Implementations cast _condition with `as` to the class matching conditionType; only some of
	/// them use _variableInfo and _timeline, forwarding them to nested or variable-based checks.
	/// </summary>
	public abstract bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline);

}

public class AIValueRangeDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.AI_V_RNG;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionAIValueRange condition = _condtion as WCGConditionAIValueRange;

		// Reads the AI value stored under condition.Index in the actor's aiValueMgr and passes
		// only if it falls inside condition.Range.
		return condition.Range.inRange(_actor.aiValueMgr.getAIValue(condition.Index));
	}
}

public class RangeDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RANGE;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRange condition = _condtion as WCGConditionRange;

		// The search radius grows by the actor's LOCK_RANGE property, e.g. Range 5 with LOCK_RANGE
		// 2 searches radius 7.
		int range = condition.Range + DLCommon.toInt(_actor.GetProperty(EWCGPropertyType.LOCK_RANGE));

		WCGBattleMgr battleMgr = _actor.BelongTeam.BattleMgr;

		// Borrows an empty pooled list; the finally block returns it whether the scan ends with
		// true, false or an exception.
		List<WCGActorLogic> queryList = battleMgr.popNewActorList();

		try
		{
			// The area query only gathers candidates near the centre; the exact circular distance
			// test happens per actor below.
			battleMgr.areaMgr.getActorList(_actor.CenterPos, range, queryList);

			int count = queryList.Count;

			// Squared radius lets IsInSqrRange compare squared distances, e.g. radius 7 gives 49.
			int sqrRange = range * range;

			DLMapPos centerPos = _actor.CenterPos;

			WCGActorLogic tempActor = null;

			for (int i = 0; i < count; ++i)
			{
				tempActor = queryList[i];
				
				// Unselectable actors never count toward the condition, even when alive and in
				// range.
				if (tempActor.CannotSelect())
				{
					continue;
				}

				// Each move type maps to one bit, e.g. move_type 2 gives mask 4, so the candidate
				// passes only when bit 2 is set in condition.MoveType.
				int moveLimit = 1 << (int)tempActor.ActorRef.move_type;

				if (0 == (condition.MoveType & moveLimit))
				{
					continue;
				}

				// The first living actor with the required relationship inside the exact radius
				// makes the condition true; later candidates are not examined.
				if (!tempActor.IsDeath() && WCGBattleCommon.IsRelationship(_actor, tempActor, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, tempActor.CenterPos, range, sqrRange))
				{
					return true;
				}
			}

			// Reached when no candidate qualifies, including when the area query returned nothing.
			return false;
		}
		finally
		{
			// Runs after either return above, so the pooled list is always given back exactly
			// once.
			battleMgr.pushBackActorList(queryList);
		}
	}

}

/// <summary>
/// Like RangeDealer but without the move-type filter, and each candidate must also satisfy
/// condition.ConditionList evaluated with that candidate as the subject.
/// </summary>
public class RangeConditionSDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RNG_S_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRangeConditionS condition = _condition as WCGConditionRangeConditionS;

		int range = condition.Range + DLCommon.toInt(_actor.GetProperty(EWCGPropertyType.LOCK_RANGE));
		// Gets an already filled list from the area manager; it is still returned to the battle
		// manager's pool in the finally block.
		List<WCGActorLogic> queryList = _actor.BelongTeam.BattleMgr.areaMgr.popActorList(_actor.CenterPos, range);
		int count = queryList.Count;
		int sqrRange = range * range;
		DLMapPos centerPos = _actor.CenterPos;
		WCGActorLogic tempActor = null;

		try
		{
			for (int i = 0; i < count; ++i)
			{
				tempActor = queryList[i];
				
				if (tempActor.CannotSelect())
				{
					continue;
				}

				// The nested conditions run last, so only candidates that already passed the
				// cheaper liveness, relationship and distance tests pay for them; _variableInfo
				// and _timeline are forwarded unchanged.
				if (!tempActor.IsDeath() && WCGBattleCommon.IsRelationship(_actor, tempActor, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, tempActor.CenterPos, range, sqrRange) && WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(condition.ConditionList, tempActor, _variableInfo, _timeline)) 
				{
					return true;
				}
			}
		}
		finally
		{
			_actor.BelongTeam.BattleMgr.pushBackActorList(queryList);
			// Drops the local reference after the list goes back to the pool.
			queryList = null;
		}

		return false;
	}
}

/// <summary>
/// Same scan as RangeConditionSDealer, but the nested conditions go through
/// WCGBothConditionDealerMgr with both the caller and the candidate, and _variableInfo is not
/// forwarded.
/// </summary>
public class RangeConditionDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RNG_D_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRangeCondition condition = _condtion as WCGConditionRangeCondition;

		int range = condition.Range + DLCommon.toInt(_actor.GetProperty(EWCGPropertyType.LOCK_RANGE));
		List<WCGActorLogic> queryList = _actor.BelongTeam.BattleMgr.areaMgr.popActorList(_actor.CenterPos, range);

		int count = queryList.Count;

		int sqrRange = range * range;

		DLMapPos centerPos = _actor.CenterPos;

		WCGActorLogic tempActor = null;

		try
		{
			for (int i = 0; i < count; ++i)
			{
				tempActor = queryList[i];
				
				if (tempActor.CannotSelect())
				{
					continue;
				}

				if (!tempActor.IsDeath() && WCGBattleCommon.IsRelationship(_actor, tempActor, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, tempActor.CenterPos, range, sqrRange) && WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_actor, tempActor, condition.ConditionList, _timeline))
				{
					return true;
				}
			}

			return false;
		}
		finally
		{
			_actor.BelongTeam.BattleMgr.pushBackActorList(queryList);
			queryList = null;
		}
	}
}

/// <summary>
/// Counts candidates that pass the same filters as RangeConditionSDealer and tests the count
/// against condition.CountRange instead of stopping at the first match.
/// </summary>
public class RangeNumberSDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RNG_NUM_S_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRangeNumberS condition = _condition as WCGConditionRangeNumberS;

		int count = 0;

		int range = condition.Range + DLCommon.toInt(_actor.GetProperty(EWCGPropertyType.LOCK_RANGE));
		List<WCGActorLogic> queryList = _actor.BelongTeam.BattleMgr.areaMgr.popActorList(_actor.CenterPos, range);

		try
		{
			int listCount = queryList.Count;
			int sqrRange = range * range;
			DLMapPos centerPos = _actor.CenterPos;
			WCGActorLogic tempActor = null;

			for (int i = 0; i < listCount; ++i)
			{
				tempActor = queryList[i];
				
				if (tempActor.CannotSelect())
				{
					continue;
				}

				if (!tempActor.IsDeath() && WCGBattleCommon.IsRelationship(_actor, tempActor, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, tempActor.CenterPos, range, sqrRange) && WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(condition.ConditionList, tempActor, _variableInfo, _timeline))
				{
					++count;

					// After each new match CountRange.preJudgeAddRes may settle the result early;
					// when it returns true the scan stops and the condition holds.
					if (condition.CountRange.preJudgeAddRes(count))
					{
						return true;
					}
				}
			}
		}
		finally
		{
			_actor.BelongTeam.BattleMgr.pushBackActorList(queryList);
			queryList = null;
		}

		// Without an early exit the final count decides, so with no qualifying neighbour 0 is
		// tested and a range that includes 0 passes.
		return condition.CountRange.inRange(count);
	}
}

/// <summary>
/// Counting variant whose nested conditions are checked through WCGBothConditionDealerMgr with the
/// caller and each candidate; _variableInfo is not forwarded.
/// </summary>
public class RangeNumberDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RNG_NUM_D_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRangeNumber condition = _condtion as WCGConditionRangeNumber;

		int count = 0;

		int range = condition.Range + DLCommon.toInt(_actor.GetProperty(EWCGPropertyType.LOCK_RANGE));
		List<WCGActorLogic> queryList = _actor.BelongTeam.BattleMgr.areaMgr.popActorList(_actor.CenterPos, range);
		
		try
		{
			int listCount = queryList.Count;
			int sqrRange = range * range;
			DLMapPos centerPos = _actor.CenterPos;
			WCGActorLogic tempActor = null;

			for (int i = 0; i < listCount; ++i)
			{
				tempActor = queryList[i];
				
				if (tempActor.CannotSelect())
				{
					continue;
				}

				if (!tempActor.IsDeath() && WCGBattleCommon.IsRelationship(_actor, tempActor, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, tempActor.CenterPos, range, sqrRange) && WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_actor, tempActor, condition.CondtionList, _timeline))
				{
					++count;

					if (condition.CountRange.preJudgeAddRes(count))
					{
						return true;
					}
				}
			}
		}
		finally
		{
			_actor.BelongTeam.BattleMgr.pushBackActorList(queryList);
			queryList = null;
		}

		return condition.CountRange.inRange(count);
	}
}

/// <summary>
/// Same as RangeDealer except candidates are not filtered by CannotSelect, so unselectable actors
/// can satisfy it.
/// </summary>
public class RangeAllDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RALL;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRangeAll condition = _condtion as WCGConditionRangeAll;

		int range = condition.Range + DLCommon.toInt(_actor.GetProperty(EWCGPropertyType.LOCK_RANGE));

		WCGBattleMgr battleMgr = _actor.BelongTeam.BattleMgr;

		List<WCGActorLogic> queryList = battleMgr.popNewActorList();

		try
		{
			battleMgr.areaMgr.getActorList(_actor.CenterPos, range, queryList);
			int count = queryList.Count;
			int sqrRange = range * range;
			DLMapPos centerPos = _actor.CenterPos;
			WCGActorLogic tempActor = null;

			for (int i = 0; i < count; ++i)
			{
				tempActor = queryList[i];

				// One bit per move type, as in RangeDealer: the candidate is skipped unless its
				// bit is set in condition.MoveType.
				int moveLimit = 1 << (int)tempActor.ActorRef.move_type;

				if (0 == (condition.MoveType & moveLimit))
				{
					continue;
				}

				if (!tempActor.IsDeath() && WCGBattleCommon.IsRelationship(_actor, tempActor, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, tempActor.CenterPos, range, sqrRange))
				{
					return true;
				}
			}

			return false;
		}
		finally
		{
			battleMgr.pushBackActorList(queryList);
		}
	}
}

/// <summary>
/// Like RangeConditionSDealer but with no CannotSelect filter.
/// </summary>
public class RangeAllConditionSDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RALL_S_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRangeAllConditionS condition = _condition as WCGConditionRangeAllConditionS;

		int range = condition.Range + DLCommon.toInt(_actor.GetProperty(EWCGPropertyType.LOCK_RANGE));
		List<WCGActorLogic> queryList = _actor.BelongTeam.BattleMgr.areaMgr.popActorList(_actor.CenterPos, range);
		int count = queryList.Count;
		int sqrRange = range * range;
		DLMapPos centerPos = _actor.CenterPos;
		WCGActorLogic tempActor = null;

		try
		{
			for (int i = 0; i < count; ++i)
			{
				tempActor = queryList[i];

				if (!tempActor.IsDeath() && WCGBattleCommon.IsRelationship(_actor, tempActor, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, tempActor.CenterPos, range, sqrRange) && WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(condition.ConditionList, tempActor, _variableInfo, _timeline))
				{
					return true;
				}
			}
		}
		finally
		{
			_actor.BelongTeam.BattleMgr.pushBackActorList(queryList);
			queryList = null;
		}

		return false;
	}
}

/// <summary>
/// Like RangeConditionDealer but with no CannotSelect filter; nested checks take both the caller
/// and the candidate.
/// </summary>
public class RangeAllConditionDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RALL_D_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRangeAllCondition condition = _condtion as WCGConditionRangeAllCondition;

		int range = condition.Range + DLCommon.toInt(_actor.GetProperty(EWCGPropertyType.LOCK_RANGE));
		List<WCGActorLogic> queryList = _actor.BelongTeam.BattleMgr.areaMgr.popActorList(_actor.CenterPos, range);

		int count = queryList.Count;

		int sqrRange = range * range;

		DLMapPos centerPos = _actor.CenterPos;

		WCGActorLogic tempActor = null;

		try
		{
			for (int i = 0; i < count; ++i)
			{
				tempActor = queryList[i];

				if (!tempActor.IsDeath() && WCGBattleCommon.IsRelationship(_actor, tempActor, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, tempActor.CenterPos, range, sqrRange) && WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_actor, tempActor, condition.ConditionList, _timeline))
				{
					return true;
				}
			}

			return false;
		}
		finally
		{
			_actor.BelongTeam.BattleMgr.pushBackActorList(queryList);
			queryList = null;
		}
	}
}

/// <summary>
/// Counting variant of RangeAllConditionSDealer: no CannotSelect filter, with the same early exit
/// through preJudgeAddRes and final inRange check on the count.
/// </summary>
public class RangeAllNumberSDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RALL_NUM_S_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRangeAllNumberS condition = _condition as WCGConditionRangeAllNumberS;

		int count = 0;
		int range = condition.Range + DLCommon.toInt(_actor.GetProperty(EWCGPropertyType.LOCK_RANGE));
		List<WCGActorLogic> queryList = _actor.BelongTeam.BattleMgr.areaMgr.popActorList(_actor.CenterPos, range);

		try
		{
			int listCount = queryList.Count;
			int sqrRange = range * range;
			DLMapPos centerPos = _actor.CenterPos;
			WCGActorLogic tempActor = null;

			for (int i = 0; i < listCount; ++i)
			{
				tempActor = queryList[i];

				if (!tempActor.IsDeath() && WCGBattleCommon.IsRelationship(_actor, tempActor, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, tempActor.CenterPos, range, sqrRange) && WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(condition.ConditionList, tempActor, _variableInfo, _timeline))
				{
					++count;

					if (condition.CountRange.preJudgeAddRes(count))
					{
						return true;
					}
				}
			}
		}
		finally
		{
			_actor.BelongTeam.BattleMgr.pushBackActorList(queryList);
			queryList = null;
		}

		return condition.CountRange.inRange(count);
	}
}

/// <summary>
/// Counting variant with no CannotSelect filter whose nested checks go through
/// WCGBothConditionDealerMgr with the caller and each candidate.
/// </summary>
public class RangeAllNumberDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RALL_NUM_D_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRangeAllNumber condition = _condtion as WCGConditionRangeAllNumber;

		int count = 0;
		int range = condition.Range + DLCommon.toInt(_actor.GetProperty(EWCGPropertyType.LOCK_RANGE));
		List<WCGActorLogic> queryList = _actor.BelongTeam.BattleMgr.areaMgr.popActorList(_actor.CenterPos, range);

		try
		{
			int listCount = queryList.Count;
			int sqrRange = range * range;

			DLMapPos centerPos = _actor.CenterPos;

			WCGActorLogic tempActor = null;

			for (int i = 0; i < listCount; ++i)
			{
				tempActor = queryList[i];

				if (!tempActor.IsDeath() && WCGBattleCommon.IsRelationship(_actor, tempActor, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, tempActor.CenterPos, range, sqrRange) && WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_actor, tempActor, condition.CondtionList, _timeline))
				{
					++count;

					if (condition.CountRange.preJudgeAddRes(count))
					{
						return true;
					}
				}
			}
		}
		finally
		{
			_actor.BelongTeam.BattleMgr.pushBackActorList(queryList);
			queryList = null;
		}

		return condition.CountRange.inRange(count);
	}
}

/// <summary>
/// Passes when the skill with condition.SkillID at condition.SkillLevel is found among the actor's
/// castable skills and its checkCD reports true.
/// </summary>
public class SkillCDDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.SK_OK;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionSkillCD condition = _condtion as WCGConditionSkillCD;

		ActorSkillObj skillObj = _actor.SkillMgr.GetCastSkillInfo(condition.SkillID, condition.SkillLevel);

		// A missing skill logs an error with the actor id, skill id and level, and the condition
		// fails instead of throwing.
		if (null == skillObj)
		{
			Debug.LogError(_actor.ActorRef.id + "技能信息为空:" + condition.SkillID + ":" + condition.SkillLevel);
			return false;
		}

		return skillObj.checkCD();
	}
}

public class SkillIndexCDDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.SK_IDX_OK;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionSkillIndexCD condition = _condtion as WCGConditionSkillIndexCD;

		// SkillIdx counts from 1: with three skills, 3 is accepted and 4 is rejected with an error
		// log and a false result.
		if (condition.SkillIdx > _actor.ActorLevel.skillIdList.Count)
		{
			Debug.LogError("对象Id: " + _actor.ActorRef.id + " 等级: " + _actor.level + " 技能 索引超过最大范围:" + condition.SkillIdx);
			return false;
		}

		// SkillIdx 1 reads skillIdList[0], the first skill of the actor's current level entry.
		long skillId = _actor.ActorLevel.skillIdList[condition.SkillIdx - 1];

		// Looks the skill up by id with level 0 passed, rather than a level taken from the
		// condition.
		ActorSkillObj skillObj = _actor.SkillMgr.GetCastSkillInfo(skillId, 0);

		if (null == skillObj)
		{
			Debug.LogError("对象Id: " + _actor.ActorRef.id + " 等级: " + _actor.level + " 技能信息为空 索引:" + condition.SkillIdx + "技能id:" + skillId);
			return false;
		}

		return skillObj.checkCD();
	}
}

public class ValueRangeDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.V_RNG;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionValueRange condition = _condtion as WCGConditionValueRange;

		// The actor value is cast to float because ValueRange tests float values.
		return condition.ValueRange.inRange((float)_actor.GetValue(condition.ValueType));
	}

}

public class SingleValueRangeSeniorDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.V_RNG_S;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condtion, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionSingleValueRangeSenior condition = _condtion as WCGConditionSingleValueRangeSenior;

		long value = _actor.GetValue(condition.ValueType);

		// Both bounds are computed at evaluation time by WCGVariableDeal, with the actor as both
		// parties and the caller's variable info and timeline, so they can change between calls.
		long min = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, condition.variableMin, _variableInfo, _timeline);

		long max = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_actor, _actor, condition.variableMax, _variableInfo, _timeline);

		// The raw long value is compared to the computed bounds without any float conversion.
		return WCGIntRange.inRange(value, min, max);
	}
}

public class ProRangeDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.P_RNG;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionProRange condition = _condition as WCGConditionProRange;

		// Tests one property of the actor, chosen by condition.PropertyType, against
		// PropertyRange.
		long proVal = _actor.GetProperty(condition.PropertyType);

		return condition.PropertyRange.inRange(proVal);
	}
}

public class ActorTypeDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.ACT_TYPE;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionActorType condition = _condition as WCGConditionActorType;

		// Each actor type maps to one bit, e.g. actor_type 3 gives 8; the condition passes when
		// that bit is set in condition.ActorType.
		int objType = 1 << (int)_actor.ActorRef.actor_type;

		if (0 == (objType & condition.ActorType))
		{
			return false;
		}

		return true;
	}
}

public class ActorIdDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.ACT_ID;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		// The manager already rejects null actors; this check covers callers that use the dealer
		// directly.
		if (null == _actor)
		{
			return false;
		}

		WCGConditionActorId condition = _condition as WCGConditionActorId;

		// Membership is decided by condition.isIdInRange on the actor's template id.
		return condition.isIdInRange(_actor.ActorRef.id);
	}
}

public class SpecialTag_T_Dealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.SPE_TAG_T;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionSpecialTag_T condition = _condition as WCGConditionSpecialTag_T;

		// special_type is already a bit mask, not shifted; any single shared bit with SpecialTag
		// makes the condition true.
		if (0 == (_actor.ActorRef.special_type & condition.SpecialTag))
		{
			return false;
		}

		return true;
	}
}

public class SpecialTag_F_Dealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.SPE_TAG_F;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionSpecialTag_F condition = _condition as WCGConditionSpecialTag_F;

		// Exact negation of SpecialTag_T_Dealer: true only when the actor shares no bit with
		// SpecialTag.
		return 0 == (_actor.ActorRef.special_type & condition.SpecialTag);
	}
}

public class UnitTyp_T_Dealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.UNIT_TYP_T;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionUnitTyp_T condition = _condition as WCGConditionUnitTyp_T;

		// Shift binds tighter than &, so this tests bit actor_unit_type of unitType, e.g. unit
		// type 1 checks mask 2.
		if (0 == ((1 << (int)_actor.ActorRef.actor_unit_type & condition.unitType)))
		{
			return false;
		}

		return true;
	}
}

public class UnitTyp_F_Dealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.UNIT_TYP_F;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionUnitTyp_F condition = _condition as WCGConditionUnitTyp_F;

		// Exact negation of UnitTyp_T_Dealer: true only when the unit type's bit is clear in
		// unitType.
		return 0 == ((1 << (int)_actor.ActorRef.actor_unit_type & condition.unitType));
	}
}

public class RaceIDDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RACE_ID;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRaceID condition = _condition as WCGConditionRaceID;
		// Single race id compared for exact equality; no mask or range.
		return condition.RaceID == _actor.ActorRef.raceId;
	}
}

public class CityLevelDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.CITY_LV;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionCityLevel condition = _condition as WCGConditionCityLevel;
		// Uses the main city level of the actor's team, not anything about the actor itself.
		return condition.RangeLevel.inRange(_actor.BelongTeam.mainCityLvl);
	}
}

public class MoveTypeDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.MOVE_TYPE;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionMoveType condition = _condition as WCGConditionMoveType;
		// Same one-bit-per-move-type test as the area dealers, applied to the actor itself.
		int objType = 1 << (int)_actor.ActorRef.move_type;

		if (0 == (condition.MoveType & objType))
		{
			return false;
		}

		return true;
	}
}

public class BuffStackDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.BUF_STK;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionBuffStack condition = _condition as WCGConditionBuffStack;
		// Counts the layers of condition.BuffID on the actor and tests that count against
		// RangeStack.
		int layer = _actor.GetBuffLayer(condition.BuffID);

		return condition.RangeStack.inRange(layer);
	}
}
