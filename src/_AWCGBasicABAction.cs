/*
 * Base class for auto-battle actions run by decision nodes; subclasses report their type and
 * perform one step in dealAction, returning an EWCGABActionRes. readABAction turns a config string
 * of the form type or type:info into the matching subclass through a switch on EWCGABActionType.
 * The protected helpers give subclasses target positions from battle state. These are a random key
 * building of the team or its friends, the team building with the most qualifying actors nearby,
 * and a buildable cell near the team's city.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public abstract class _AWCGBasicABAction
{
    /// <summary>
    /// Search distance handed to Map.BuildAble when the caller passes a negative value.
    /// </summary>
    private const int _m_defaultSearchDistance = 60;
    /// <summary>
    /// Exclusive upper bound of the random ring radius around the city; with the lower bound of 3,
    /// the radius ranges from 3 to 19.
    /// </summary>
    private const int _m_radiusMax = 20;

    public abstract EWCGABActionType actionType { get; }

    public abstract EWCGABActionRes dealAction(WCGAutoBattle _ab);

    protected _AWCGBasicABAction()
    {
    }

    /// <summary>
    /// Splits at the first colon only: "DEPLOY_HERO:a:b" gives type "DEPLOY_HERO" and info "a:b".
    /// With no colon, or a colon at index 0, the whole string is the type and info is null.
    /// Enum.Parse ignores case here and throws when the name is not an EWCGABActionType member.
    /// </summary>
    public static _AWCGBasicABAction readABAction(string _infoStr)
    {
        int indexOf = _infoStr.IndexOf(':');
        string strActionType = _infoStr;
        string strActionInfo = null;
        if(indexOf > 0)
        {
            strActionType = _infoStr.Substring(0, indexOf);
            strActionInfo = _infoStr.Substring(indexOf + 1);
        }

        EWCGABActionType abType = (EWCGABActionType)Enum.Parse(typeof(EWCGABActionType), strActionType, true);
        return readABAction(abType, strActionInfo);
    }

    /// <summary>
    /// NONE and any type without a case return null, which leaves the owning node without an
    /// action. Each subclass's read receives the info part, which may be null.
    /// </summary>
    public static _AWCGBasicABAction readABAction(EWCGABActionType _actionType, string _infoStr)
    {
        switch(_actionType)
        {
            case EWCGABActionType.NONE:
                return null;
            case EWCGABActionType.CREATE_BUILDING:                          return WCGABActionCreateBuilding.read(_infoStr);
            case EWCGABActionType.CREATE_BUILDING_LVL:                      return WCGABActionCreateBuildingLvl.read(_infoStr);
            case EWCGABActionType.CHANGE_PRODUCE_ACTOR:                     return WCGABActionChangeProduceActor.read(_infoStr);
            case EWCGABActionType.CHANGE_PRODUCE_ACTOR_LVL:                 return WCGABActionChangeProduceActorLvl.read(_infoStr);
            case EWCGABActionType.DEPLOY_SOLDIER:                           return WCGABActionDeploySoldier.read(_infoStr);
            case EWCGABActionType.DEPLOY_SOLDIER_FARTHEST:                  return WCGABActionDeploySoldierFarthest.read(_infoStr);
            case EWCGABActionType.DEPLOY_SOLDIER_ATTACKED:                  return WCGABActionDeploySoldierAttacked.read(_infoStr);
            case EWCGABActionType.DEPLOY_SOLDIER_POSES:                     return WCGABActionDeploySoldierPoses.read(_infoStr);
            case EWCGABActionType.DEPLOY_HERO:                              return WCGABActionDeployHero.read(_infoStr);
            case EWCGABActionType.DEPLOY_HERO_FARTHEST:                     return WCGABActionDeployHeroFarthest.read(_infoStr);
            case EWCGABActionType.DEPLOY_HERO_POSES:                        return WCGABActionDeployHeroPoses.read(_infoStr);
            case EWCGABActionType.EXEC_OPERATION:                           return WCGABActionExecOperation.read(_infoStr);
            case EWCGABActionType.EXEC_OPERATION_RND_CS:                    return WCGABActionExecOperationRndCS.read(_infoStr);
            case EWCGABActionType.EXEC_OPERATION_RND:                       return WCGABActionExecOperationRnd.read(_infoStr);
            case EWCGABActionType.USE_HERO_SKILL:                           return WCGABActionUseHeroSkill.read(_infoStr);
            case EWCGABActionType.RELIVE_HERO:                              return WCGABActionReliveHero.read(_infoStr);
            case EWCGABActionType.USE_HERO_SKILL_AVAILABLE:                 return WCGABActionUseHeroSkillAvailable.read(_infoStr);
            case EWCGABActionType.USE_TEAM_SKILL:                           return WCGABActionUseTeamSkill.read(_infoStr);
            case EWCGABActionType.CREATE_HOUSE:                             return WCGABActionCreateHouse.read(_infoStr);
            case EWCGABActionType.USE_TEAM_SKILL_EVENT_POS:                 return WCGABActionUseTeamSkillEventPos.read(_infoStr);
            case EWCGABActionType.USE_TEAM_SKILL_COUNT_MAX:                 return WCGABActionUseTeamSkillCountMax.read(_infoStr);
            case EWCGABActionType.PICK_UP_TEAM_SKILL:                       return WCGABActionPickUpTeamSkill.read(_infoStr);
            default:
                return null;
        }
    }

    /// <summary>
    /// Picks a random position among key buildings, preferring strongholds, then towers, then main
    /// buildings, with the city as the fallback.
    /// </summary>
    protected DLMapPos GetFarthestMapPos(WCGBattleTeam _team)
    {
        // The three lists are borrowed from the battle manager's pool and handed back in the
        // finally block, even if the scan throws.
        List<DLMapPos> lStrongoldList = _team.BattleMgr.popNewMapPosList();
        List<DLMapPos> lTowerList = _team.BattleMgr.popNewMapPosList();
        List<DLMapPos> lMainBuildingList = _team.BattleMgr.popNewMapPosList();

        DLMapPos farthestMapPos = null;
        int friendCount = 0;
        WCGActorLogic firstActor = null;

        try
        {
            DLMapPos cityMapPos = null;
            DLMapPos toPos = null;

            // With at most one real member, the team's own actors are scanned; otherwise the
            // actors of every team in friendTeamList are scanned.
            if(_team.campInfo.RealTeamMemberNum <= 1)
            {
                for(int i = 0,imax = _team.ActorMgr.Count; i < imax; ++i)
                {
                    if(_team.ActorMgr[i].ActorRef.actor_unit_type == EWCGActorUnitType.STRONGHOLD)
                    {
                        lStrongoldList.Add(_team.ActorMgr[i].CenterPos);
                    }
                    else if(_team.ActorMgr[i].ActorRef.actor_unit_type == EWCGActorUnitType.TOWER_BUILDING)
                    {
                        lTowerList.Add(_team.ActorMgr[i].CenterPos);
                    }
                    else if(_team.ActorMgr[i].ActorRef.actor_unit_type == EWCGActorUnitType.MAIN_BUILDING)
                    {
                        lMainBuildingList.Add(_team.ActorMgr[i].CenterPos);
                    }
                    else if(_team.ActorMgr[i].ActorRef.actor_unit_type == EWCGActorUnitType.CITY)
                    {
                        // Only one city position is kept; if several cities are seen, the last one
                        // scanned wins.
                        cityMapPos = _team.ActorMgr[i].CenterPos;
                    }
                }
            }
            else
            {
                for(int i = 0,imax = _team.friendTeamList.Count; i < imax; ++i )
                {
                    friendCount = _team.friendTeamList[i].ActorMgr.Count;

                    for(int j = 0; j < friendCount; ++j)
                    {
                        firstActor = _team.friendTeamList[i].ActorMgr[j];
                        if(firstActor.ActorRef.actor_unit_type == EWCGActorUnitType.STRONGHOLD)
                        {
                            lStrongoldList.Add(firstActor.CenterPos);
                        }
                        else if(firstActor.ActorRef.actor_unit_type == EWCGActorUnitType.TOWER_BUILDING)
                        {
                            lTowerList.Add(firstActor.CenterPos);
                        }
                        else if(firstActor.ActorRef.actor_unit_type == EWCGActorUnitType.MAIN_BUILDING)
                        {
                            lMainBuildingList.Add(firstActor.CenterPos);
                        }
                        else if(firstActor.ActorRef.actor_unit_type == EWCGActorUnitType.CITY)
                        {
                            cityMapPos = firstActor.CenterPos;
                        }
                    }
                }
            }

            // A category is chosen only when it has more than one entry, so a lone stronghold or
            // tower is skipped. For example, 1 stronghold and 3 towers picks one of the 3 towers,
            // while 1 of each plus 1 main building falls through to the city. Random.Range with
            // int bounds excludes the upper bound, so the index is always within the list. With no
            // city found, the result is null.
            if(lStrongoldList.Count > 1)
            {
                toPos = lStrongoldList[UnityEngine.Random.Range(0, lStrongoldList.Count)];
            }
            else if(lStrongoldList.Count <= 1 && lTowerList.Count > 1)
            {
                toPos = lTowerList[UnityEngine.Random.Range(0, lTowerList.Count)];
            }
            else if(lTowerList.Count <= 1 && lMainBuildingList.Count > 1)
            {
                toPos = lMainBuildingList[UnityEngine.Random.Range(0, lMainBuildingList.Count)];
            }
            else
            {
                toPos = cityMapPos;
            }

            farthestMapPos = toPos;
        }
        finally
        {
            _team.BattleMgr.pushBackMapPosList(lStrongoldList);
            _team.BattleMgr.pushBackMapPosList(lTowerList);
            _team.BattleMgr.pushBackMapPosList(lMainBuildingList);
        }

        return farthestMapPos;
    }

    /// <summary>
    /// Returns the centre of the team's own valid building (see isVaildActor) with the most
    /// qualifying actors within radius 1000, or (0, 0) when no building has any.
    /// </summary>
    protected DLMapPos GetBeAttackedMapPos(WCGBattleTeam _team)
    {
        DLMapPos dlPos = new DLMapPos(0, 0);
        int nInitRadius = 1000;
        int nSideCount = 0;
        int nMaxSideCount = 0;
        int nActorCount = _team.ActorMgr.Count;
        int actorCount = 0;
        int nInitRadiusSqr =  nInitRadius * nInitRadius;
        //  获取可以PK的敌人...
        WCGActorLogic actorLogic, maxSideActor = null;
        for(int i = 0; i < nActorCount; ++i)
        {
            nSideCount = 0;
            actorLogic = _team.ActorMgr[i];
            if(!isVaildActor(actorLogic))
            {
                continue;
            }

            DLMapPos mapPos = actorLogic.CenterPos;
            // The area query list is pooled and pushed back in the finally block before moving to
            // the next building.
            List<WCGActorLogic> aroundActorList = _team.BattleMgr.areaMgr.popActorList(mapPos, nInitRadius);
            try
            {
                actorCount = aroundActorList.Count;
                WCGActorLogic aroundActor = null;
                for(int c = 0; c < actorCount; ++c)
                {
                    aroundActor = aroundActorList[c];
                    if(aroundActor.CannotSelect())
                    {
                        continue;
                    }
                    bool isEnemy = WCGBattleCommon.IsRelationship(actorLogic, aroundActor, WCGResCommon.WCG_C_RELATION_ENEMY);
                    bool isInRange = WCGBattleCommon.IsInSqrRange(mapPos, aroundActor.CenterPos, nInitRadius, nInitRadiusSqr);

                    // An actor counts when it is selectable, is not itself a valid building, is an
                    // enemy of the building, lies within the radius and is a different actor.
                    if(!isVaildActor(aroundActor) && isEnemy && isInRange && aroundActor != actorLogic)
                    {
                        ++nSideCount;
                    }
                }
            }
            finally
            {
                _team.BattleMgr.pushBackActorList(aroundActorList);
            }

            // The strict comparison keeps the first building on ties, and a count of 0 never beats
            // the starting maximum of 0.
            if(nSideCount > nMaxSideCount)
            {
                nMaxSideCount = nSideCount;
                maxSideActor = actorLogic;
            }
        }

        if(maxSideActor != null)
        {
            dlPos = maxSideActor.CenterPos;
        }
        return dlPos;
        
    }

    /// <summary>
    /// True only for living actors of actor type BUILDING whose unit type is main building, house
    /// or city.
    /// </summary>
    private bool isVaildActor(WCGActorLogic _actor)
    {
        bool isVaild = !_actor.IsDeath()
                    && (_actor.ActorRef.actor_unit_type == EWCGActorUnitType.MAIN_BUILDING
                        || _actor.ActorRef.actor_unit_type == EWCGActorUnitType.HOUSE
                        || _actor.ActorRef.actor_unit_type == EWCGActorUnitType.CITY)
                     && _actor.ActorRef.actor_type == EWCGActorType.BUILDING;

        return isVaild;
    }

    /// <summary>
    /// 获取城池周围的可buildDLMapPos
    /// </summary>
    /// <param name="_team">_team.</param>
    /// <param name="_refObj">_ref object.</param>
    /// <param name="_searchDistance">_search distance.</param>
    protected DLMapPos getBuildAbleDLMapPosAroundCity(WCGBattleTeam _team, WCGActorRefObj _refObj, int _searchDistance = -1)
    {
        // The centre defaults to (0, 0) when the team has no city; otherwise the first city actor
        // found is used.
        DLMapPos mapPos = new DLMapPos(0, 0);
        for(int i = 0, imax = _team.ActorMgr.Count; i < imax; ++i)
        {
            if(_team.ActorMgr[i].ActorRef.actor_unit_type == EWCGActorUnitType.CITY)
            {
                mapPos = _team.ActorMgr[i].CenterPos;
                break;
            }
        }

        DLMapPos rndMapPos = new DLMapPos(0, 0);
        // Random point on a ring around the city: the angle is a whole degree from 1 to 359
        // converted to radians. Sine drives the x offset and cosine the z offset, each floored.
        // For example, radius 10 at 180 degrees lands near (x, z − 10).
        int nRadius = UnityEngine.Random.Range(3, _m_radiusMax);
        float fAngle = 3.1415926f / 180 * UnityEngine.Random.Range(1, 360);
        rndMapPos.x = mapPos.x + Mathf.FloorToInt(Mathf.Sin(fAngle) * nRadius);
        rndMapPos.z = mapPos.z + Mathf.FloorToInt(Mathf.Cos(fAngle) * nRadius);

        DLMapPos dlOutPutMapPos = new DLMapPos(0, 0);
        // Only the out position from BuildAble is used. A zero search distance is passed through
        // unchanged, and only negative values switch to the default of 60.
        _team.BattleMgr.Map.BuildAble(rndMapPos, _team.GroupObj.id,
            _refObj, _searchDistance < 0 ? _m_defaultSearchDistance : _searchDistance, out dlOutPutMapPos);

        return dlOutPutMapPos;
    }
}
