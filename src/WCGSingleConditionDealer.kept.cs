// A repeat kept out of the build (src/kept-out.txt): the copy that src/WCGSingleConditionDealer.cs held, as it stood.
// The built copy is in the files named after each class (src/ArmorTypeDealer.cs, ...).
// It stays under KEPT_OUT, a symbol that nothing defines, so that tools compiling all of src/ skip it too.

#if KEPT_OUT
public class ArmorTypeDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.ARMOR_T;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionArmorType condition = _condition as WCGConditionArmorType;

		// The armor type is turned into a single bit before the range check.
		int objType = 1 << (int)_actor.ActorRef.armor;

		return condition.isArmorTypeInRange(objType);
	}
}

/// <summary>
/// Counts teammates, the actor included, that pass the two-actor conditions, and tests the count
/// against countRange. Dead units are not filtered out here.
/// </summary>
public class TeamCondDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.TEAM_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionTeamCond condition = _condition as WCGConditionTeamCond;

		WCGBattleTeam sourceTeam = _actor.BelongTeam;

		long num = 0;

		for (int i = 0, length = sourceTeam.ActorList.Count; i < length; ++i)
		{
			if (WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_actor, sourceTeam.ActorList[i], condition.conditionList, _timeline))
			{
				num += 1;

				// Returns early once a result is decided. The count is a long to match countRange.
				if (condition.countRange.preJudgeAddRes(num))
				{
					return true;
				}
			}
		}

		return condition.countRange.inRange(num);
	}
}

/// <summary>
/// Counts teammates whose definition matches the special-type rule. There is no early exit, so the
/// whole team is always scanned.
/// </summary>
public class SpeTeamCond : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.SPE_TEAM_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionSpeTeamCond condition = _condition as WCGConditionSpeTeamCond;

		WCGBattleTeam sourceTeam = _actor.BelongTeam;

		int count = sourceTeam.ActorList.Count;

		long num = 0;

		for (int i = 0; i < count; ++i)
		{
			WCGActorLogic actorLogic = sourceTeam.ActorList[i];
			if (condition.isSameSpecialTypeInRange(actorLogic.ActorRef))
			{
				++num;
			}
		}

		return condition.countRange.inRange(num);
	}
}

public class OwnerCondDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.OWNER_COND;
		}
	}

	/// <summary>
	/// Applies only to buildings that can be occupied. The two-actor conditions are checked between
	/// the building and the unit occupying it.
	/// </summary>
	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionOwnerCondition condition = _condition as WCGConditionOwnerCondition;

		if (_actor.IsOccupationBuilding())
		{
			WCGActorLogic owner = _actor.GetOccupyBy();
			// An unoccupied building fails.
			if (null == owner)
			{
				return false;
			}

			return WCGSingleton<WCGBothConditionDealerMgr>.instance.IsEnable(_actor, owner, condition.ConditionList, _timeline);
		}

		return false;
	}
}

public class ActorSidDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.ACT_SID;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionActorSid _cond = _condition as WCGConditionActorSid;

		// Checks the actor's runtime SID, not the definition ID used by ACT_ID.
		return _cond.IsInSid(_actor.ActorSid);
	}
}

public class ActionOperationFeasibility : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.ACT_OPT_FEA;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionActionOperation condition = _condition as WCGConditionActionOperation;
		// Passes only when the operation check reports no blocking result, meaning NONE.
		return EWCGActionOptResult.NONE == MainCityOperateResultDeal.CanDoOperation(_actor, condition.operationFeasibility);
	}
}

/// <summary>
/// Range search whose LOCK_RANGE bonus comes from the owner, where an OwnerID of 0 means the actor
/// itself.
/// </summary>
public class RangeOwnerDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RNG_OWNER_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRangeOwner condition = _condition as WCGConditionRangeOwner;

		// 机制中使用了省略OwnerID的做法,含义应该是OwnerID == _actorID的时候呢
		long ownId = (condition.OwnerID == 0) ? _actor.ActorSid : condition.OwnerID;

		// The owner is looked up by SID and used without a null check, so the SID must resolve to
		// a live actor.
		WCGActorLogic actor = _actor.getActorBySid(ownId);

		// Only the range bonus is taken from the owner. The center of the search and the
		// relationship test both use _actor.
		int range = condition.Range +  DLCommon.toInt(actor.GetProperty(EWCGPropertyType.LOCK_RANGE));

		int sqrRange = range * range;

		WCGBattleMgr battleMgr = _actor.BelongTeam.BattleMgr;

		List<WCGActorLogic> queryList = battleMgr.popNewActorList();

		try
		{
			battleMgr.areaMgr.getActorList(_actor.CenterPos, range, queryList);

			int count = queryList.Count;

			DLMapPos centerPos = _actor.CenterPos;

			WCGActorLogic tempActor = null;

			for (int i = 0; i < count; ++i)
			{
				tempActor = queryList[i];
				
				if (tempActor.CannotSelect())
				{
					continue;
				}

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
/// Owner variant: the search is centered on the owner and uses the owner's range bonus. The
/// relationship is still judged from _actor.
/// </summary>
public class RangeConditionSOwnerDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RNG_OWNER_S_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRangeConditionSOwner condition = _condition as WCGConditionRangeConditionSOwner;

		long ownId = (condition.OwnerID == 0) ? _actor.ActorSid : condition.OwnerID;
		WCGActorLogic actor = _actor.getActorBySid(ownId);
		int range = condition.Range + DLCommon.toInt(actor.GetProperty(EWCGPropertyType.LOCK_RANGE));
		// The pooled list is returned through the owner's battle manager. This assumes the owner
		// and the actor share one.
		List<WCGActorLogic> queryList = actor.BelongTeam.BattleMgr.areaMgr.popActorList(actor.CenterPos, range);
		
		int count = queryList.Count;

		int sqrRange = range * range;

		DLMapPos centerPos = actor.CenterPos;
		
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

				if (!tempActor.IsDeath() && WCGBattleCommon.IsRelationship(_actor, tempActor, condition.RelationType) && WCGBattleCommon.IsInSqrRange(centerPos, tempActor.CenterPos, range, sqrRange) && WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(condition.ConditionList, tempActor, _variableInfo, _timeline))
				{
					return true;
				}
			}
		}
		finally
		{
			actor.BelongTeam.BattleMgr.pushBackActorList(queryList);
			queryList = null;
		}

		return false;
	}
}

/// <summary>
/// Owner-centered search with two-actor nested conditions, where the first actor is _actor and not
/// the owner.
/// </summary>
public class RangeDualConditionOwnerDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RNG_OWNER_D_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRangeDualConditionOwner condition = _condition as WCGConditionRangeDualConditionOwner;


		long ownId = (condition.OwnerID == 0) ? _actor.ActorSid : condition.OwnerID;

		WCGActorLogic actor = _actor.getActorBySid(ownId);

		int range = condition.Range + DLCommon.toInt(actor.GetProperty(EWCGPropertyType.LOCK_RANGE));
		List<WCGActorLogic> queryList = actor.BelongTeam.BattleMgr.areaMgr.popActorList(actor.CenterPos, range);
		
		int count = queryList.Count;

		int sqrRange = range * range;

		DLMapPos centerPos = actor.CenterPos;
		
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
			actor.BelongTeam.BattleMgr.pushBackActorList(queryList);
			queryList = null;
		}
	}
}

/// <summary>
/// Owner-centered counting variant with single-actor nested conditions. A range that contains 0
/// passes when nothing matches.
/// </summary>
public class RangeNumberSOwnerDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RNG_OWNER_NUM_S_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRangeNumberSOwner condition = _condition as WCGConditionRangeNumberSOwner;

		long ownId = (condition.OwnerID == 0) ? _actor.ActorSid : condition.OwnerID;

		WCGActorLogic actor = _actor.getActorBySid(ownId);

		int count = 0;

		int range = condition.Range +  DLCommon.toInt(actor.GetProperty(EWCGPropertyType.LOCK_RANGE));
		List<WCGActorLogic> queryList = actor.BelongTeam.BattleMgr.areaMgr.popActorList(actor.CenterPos, range);

		try
		{
			int listCount = queryList.Count;

			int sqrRange = range * range;

			DLMapPos centerPos = actor.CenterPos;
			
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

					if (condition.CountRange.preJudgeAddRes(count))
					{
						return true;
					}
				}
			}
		}
		finally
		{
			actor.BelongTeam.BattleMgr.pushBackActorList(queryList);
			queryList = null;
		}

		return condition.CountRange.inRange(count);
	}
}

/// <summary>
/// Owner-centered counting variant with two-actor nested conditions.
/// </summary>
public class RangeDualNumberOwnerDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.RNG_OWNER_NUM_D_COND;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionRangeDualNumberOwner condition = _condition as WCGConditionRangeDualNumberOwner;

		long ownId = (condition.OwnerID == 0) ? _actor.ActorSid : condition.OwnerID;

		WCGActorLogic actor = _actor.getActorBySid(ownId);

		int count = 0;

		int range = condition.Range + DLCommon.toInt(actor.GetProperty(EWCGPropertyType.LOCK_RANGE));
		List<WCGActorLogic> queryList = actor.BelongTeam.BattleMgr.areaMgr.popActorList(actor.CenterPos, range);
		
		try
		{
			int listCount = queryList.Count;

			int sqrRange = range * range;

			DLMapPos centerPos = actor.CenterPos;
			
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
			actor.BelongTeam.BattleMgr.pushBackActorList(queryList);
			queryList = null;
		}

		return condition.CountRange.inRange(count);
	}
}

public class BuffSpecialTypeDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.BUFF_VIS_TYPE;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionBuffSpecialType condition = _condition as WCGConditionBuffSpecialType;

		// Passes if any buff on the actor carries the given tag.
		return _actor.HasBuffWithSpecialTag(condition.SpecialTag);
	}
}

public class DungeonSpecialTagDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.DUNGEON_TAG_T;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionDungeonSpecialTag_T condition = _condition as WCGConditionDungeonSpecialTag_T;
		// Compares against the battle's dungeon tag, so every actor in the same battle gets the
		// same result.
		return condition.SpecialTag == _actor.BelongTeam.BattleMgr.dungeonSpecialTag;
	}
}

public class ControlStateDealer : SingleCondtionDealer
{
	public override EWCGSingleConditionType conditionType
	{
		get
		{
			return EWCGSingleConditionType.CONTROL_STATE;
		}
	}

	public override bool isEnable(WCGActorLogic _actor, _AWCGBasicSingleCondition _condition, WCGEffectVariableInfo _variableInfo, long _timeline)
	{
		WCGConditionControlState condition = _condition as WCGConditionControlState;

		// CONTROL_STATE is a bit mask. The check passes if any of the condition's control bits is
		// set, and a condition mask of 0 never passes.
		int controlState = DLCommon.toInt(_actor.GetProperty(EWCGPropertyType.CONTROL_STATE));

		if (0 == ( controlState & (int)condition.ControlState) )
		{
			return false;
		}

		return true;
	}
}
#endif
