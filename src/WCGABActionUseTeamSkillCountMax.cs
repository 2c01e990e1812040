/*
 * Casts the configured team skill at the center of the team's valid army actor that has the most
 * valid related actors within distance A, if that actor is farther from the team's city than the
 * city distance. getCountMaxPos does the search with actor lists taken from the area manager and
 * handed back to the battle manager. It returns (0,0) when no position qualifies, and dealAction
 * treats that as failure before checking cooldown and cost.
 */
using System;
using System.Collections.Generic;

public class WCGABActionUseTeamSkillCountMax : _AWCGBasicABAction {
	Int64 _m_teamSkillId;
    Int32 _distanceA;
    Int32 _distanceCity;

	public WCGABActionUseTeamSkillCountMax() {
    }

	public override EWCGABActionType actionType { 
		get {
			return EWCGABActionType.USE_TEAM_SKILL_COUNT_MAX;
		}
	}

	public override EWCGABActionRes dealAction(WCGAutoBattle _ab) {
        DLMapPos skillCenter = getCountMaxPos(_ab);
        // Only a position with both coordinates below 1 counts as not found, which matches the
        // (0,0) default of getCountMaxPos.
        if (skillCenter.x < 1 && skillCenter.z < 1)
        {
            return EWCGABActionRes.FAIL;
        }
        TeamSkillObj skillObj = _ab.Team.SkillMgr.GetSkill(_m_teamSkillId);
        if (skillObj == null)
        {
            return EWCGABActionRes.FAIL;
        }
        if (!skillObj.isCdEnable()) {
			UnityEngine.Debug.LogWarning("autobattle try to use team skill, but it is cd time.");
			return EWCGABActionRes.FAIL;
		}
		if (!skillObj.CanFreeUse()) {
			if (!skillObj.SkillMgr.Team.ResourceMgr.OperationEnough(skillObj.costType, skillObj.reset_cost)) {
				UnityEngine.Debug.LogWarning("autobattle try to use team skill, but there is not enough resources.");
				return EWCGABActionRes.FAIL;
			}
		}
        WCGSingleton<WCGBattleInteract>.instance.UseTeamSkill(_ab.Team, skillObj, skillCenter);
        return EWCGABActionRes.DONE_SUC;
	}
	public static WCGABActionUseTeamSkillCountMax read(string _infoStr) {
		WCGABActionUseTeamSkillCountMax resInfo = new WCGABActionUseTeamSkillCountMax();
        try {
			string[] paraStr = _infoStr.Split(':');
            resInfo._m_teamSkillId = Int64.Parse(paraStr[0]);
            resInfo._distanceA = Int32.Parse(paraStr[1]);
            resInfo._distanceCity = Int32.Parse(paraStr[2]);
        } catch (Exception) {
            UnityEngine.Debug.LogError("条件配置错误 - WCGABActionUseTeamSkillCountMax" + _infoStr);
            throw;
        }
        return resInfo;
	}

    DLMapPos getCountMaxPos(WCGAutoBattle _ab)
    {
        DLMapPos result = new DLMapPos(0,0);
        int count = 0;
        int maxCount = 0;
        int maxActorc = _ab.Team.ActorMgr.Count;
        int listCount = 0;
        // The squared radius is computed once and passed to IsInSqrRange with the radius; a
        // distance A of 5 gives 25.
        int distanceASqr = _distanceA * _distanceA;
        WCGActorLogic actor;
        WCGActorLogic maxCountActor = null;
        for (int i = 0; i < maxActorc; i++)
        {
            count = 0;
            actor = _ab.Team.ActorMgr[i];
            if (!getVaildActor(actor))
            {
                continue;
            }
            DLMapPos pos = actor.CenterPos;
            List<WCGActorLogic> actorList = _ab.Team.BattleMgr.areaMgr.popActorList(pos, _distanceA);
            try
            {
                listCount = actorList.Count;
                WCGActorLogic actorTmp = null;
                for (int j = 0; j < listCount; j++)
                {
                    actorTmp = actorList[j];
                    if (actorTmp.CannotSelect()) {
                        continue;
                    }
                    // A neighbour counts only when it can be selected, is itself valid, passes
                    // IsRelationship with 30, and lies within distance A of the center.
                    bool relative = WCGBattleCommon.IsRelationship(actor, actorTmp, 30);
                    bool sqrR = WCGBattleCommon.IsInSqrRange(pos, actorTmp.CenterPos, _distanceA, distanceASqr);
                    if (getVaildActor(actorTmp) && relative && sqrR)
                    {
                        count++;
                    }
                }
            }
            finally
            {
                _ab.Team.BattleMgr.pushBackActorList(actorList);
            }
            // Strictly greater keeps the earliest actor on a tie, and an actor with no counted
            // neighbours never wins because maxCount starts at 0.
            if (count > maxCount)
            {
                maxCount = count;
                maxCountActor = actor;
            }
        }
        // Only the best actor is tested against the city; if it is too close, no other candidate
        // is tried and (0,0) is returned.
        if (maxCountActor != null && isAwayFromCity(maxCountActor, _ab))
        {
            result = maxCountActor.CenterPos;
        }
        return result;
    }

    // 目标有效性
    bool getVaildActor(WCGActorLogic _actor)
    {
        // Valid means alive, in the BATTLE op state, an ARMY unit, and of NORMAL or HERO actor
        // type.
        bool result = !_actor.IsDeath() && _actor.AI.opState == EWCGActorOpState.BATTLE && _actor.ActorRef.actor_unit_type == EWCGActorUnitType.ARMY && (_actor.ActorRef.actor_type == EWCGActorType.NORMAL || _actor.ActorRef.actor_type == EWCGActorType.HERO);
        return result;
    }

    // 城堡距离
    bool isAwayFromCity(WCGActorLogic _actor, WCGAutoBattle _ab)
    {
        // Uses the first CITY unit in ActorMgr order and returns true only when the actor lies
        // outside _distanceCity of it.
        bool result;
        WCGActorLogic cityActor = null;
        int caMaxC = _ab.Team.ActorMgr.Count;
        EWCGActorUnitType aut;
        for (int i = 0; i < caMaxC; i++)
        {
            aut = _ab.Team.ActorMgr[i].ActorRef.actor_unit_type;
            if (aut == EWCGActorUnitType.CITY)
            {
                cityActor = _ab.Team.ActorMgr[i];
                break;
            }
        }
        result = WCGBattleCommon.IsInSqrRange(_actor.CenterPos, cityActor.CenterPos, _distanceCity, _distanceCity * _distanceCity);
        if (!result)
        {
            return true;
        }
        return false;
    }
}
