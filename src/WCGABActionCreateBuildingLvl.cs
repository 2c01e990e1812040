/*
 * Auto-battle action that builds one randomly chosen, not yet built structure for the team,
 * filtered by a configured actor type. Heroes go through the hero manager path; every other type
 * goes through the card manager path. Each path borrows a pooled list from its cache, fills it
 * with candidates and builds from it. A finally block returns the list to the cache even if
 * building throws. Placement comes from getBuildAbleDLMapPosAroundCity, not from a fixed point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 按规则建造可建造的建筑
/// ue name: CREATE_BUILDING_LVL
/// example: action="CREATE_BUILDING_LVL|BUILDING|2"
/// </summary>
public class WCGABActionCreateBuildingLvl : _AWCGBasicABAction
{
    EWCGActorType _m_actorType;
    /// <summary>
    /// Used only on the card path; heroes are not filtered by recommend value.
    /// </summary>
    int _m_recommendCondition;
    public override EWCGABActionType actionType { get { return EWCGABActionType.CREATE_BUILDING_LVL; } }

    public override EWCGABActionRes dealAction(WCGAutoBattle _ab)
    {
        if (_m_actorType == EWCGActorType.HERO) 
        {
            List<WCGActorHeroMgr.WCGActorHeroInfo> _m_tmpHeroInfoList = WCGSingleton<WCGHeroInfoListCache>.instance.popItem();
            try
            {
                findNotBuildedHero(_ab, _m_tmpHeroInfoList);
                return buildHeroBuilding(_ab, _m_tmpHeroInfoList);
            }
            finally
            {
                WCGSingleton<WCGHeroInfoListCache>.instance.pushBackCacheItem(_m_tmpHeroInfoList);
            }
        }
        else
        {
            List<WCGActorCardMgr.CardProduce> _m_tmpCardProduceList = WCGSingleton<WCGCardProduceCache>.instance.popItem();
            try
            {
                findNotBuildedCard(_ab, _m_tmpCardProduceList);
                return buildCardBuilding(_ab, _m_tmpCardProduceList);
            }
            finally
            {
                WCGSingleton<WCGCardProduceCache>.instance.pushBackCacheItem(_m_tmpCardProduceList);
            }
        }
    }

    void findNotBuildedHero(WCGAutoBattle _ab, List<WCGActorHeroMgr.WCGActorHeroInfo> _m_tmpHeroInfoList)
    {
        // Cleared first because the pooled list may still hold entries from its previous user.
        _m_tmpHeroInfoList.Clear();
        // A hero qualifies only when it has no condition and no premise. The team must also afford
        // its prime building's produce cost, as checked by OperationEnough.
        for (int i = 0; i < _ab.Team.heroMgr.Count; i++)
        {
            var _heroInfo = _ab.Team.heroMgr[i];
            if (_heroInfo == null) continue;
            // 属于主关
            if (_heroInfo.condition != null) { continue; }
            // 属于生产关
            if (_heroInfo.premise != null) { continue; }
            // 资源不足
            if (!_ab.Team.ResourceMgr.OperationEnough(_heroInfo.conditionPrimeBuildingLevelInfo.produce_cost)) { continue; }
            
            _m_tmpHeroInfoList.Add(_heroInfo);
        }
    }

    EWCGABActionRes buildHeroBuilding(WCGAutoBattle _ab, List<WCGActorHeroMgr.WCGActorHeroInfo> _m_tmpHeroInfoList)
    {
        // One qualifying hero is chosen uniformly at random; with none the action is FAIL. Its
        // building uses the footprint of the prime building reference.
        if (_m_tmpHeroInfoList.Count > 0)
        {
            int _index = UnityEngine.Random.Range(0, _m_tmpHeroInfoList.Count);
            var _heroInfo = _m_tmpHeroInfoList[_index];
            WCGSingleton<WCGBattleInteract>.instance.CreateHeroBuilding(
                getBuildAbleDLMapPosAroundCity(_ab.Team, _heroInfo.conditionPrimeBuildingRef, -1), _heroInfo, 
                _heroInfo.conditionPrimeBuildingRef, _heroInfo.level, _heroInfo.conditionPrimeBuildingLevelInfo, 
                _ab.Team);
            return EWCGABActionRes.DONE_SUC;
        }
        return EWCGABActionRes.FAIL;
    }

    void findNotBuildedCard(WCGAutoBattle _ab, List<WCGActorCardMgr.CardProduce> _m_tmpCardProduceList)
    {
        // A card qualifies when its actor type and recommend value match the config and neither
        // ConditionActor nor ConditionPrimeActor is set.
        _m_tmpCardProduceList.Clear();
        for (int i = 0; i < _ab.Team.CardMgr.Count; i++)
        {
            WCGActorCardMgr.CardProduce _produce = _ab.Team.CardMgr[i];
            WCGActorRefObj _actorRefObj = _produce.ActorData;
            if (_actorRefObj.actor_type != _m_actorType) { continue; }
            if (_actorRefObj.recommend_condition != _m_recommendCondition) { continue; }
            // 是否之前上过阵或者已经被建造过了
            if (_produce.ConditionActor != null) { continue; }
            // 生产阵上过了获取主城建造过了
            if (_produce.ConditionPrimeActor != null) { continue; }
            // Each qualifying card is added once, in card manager order, so each has the same
            // chance in the random pick.
            _m_tmpCardProduceList.Add(_ab.Team.CardMgr[i]);
	    }
    }

    EWCGABActionRes buildCardBuilding(WCGAutoBattle _ab, List<WCGActorCardMgr.CardProduce> _m_tmpCardProduceList)
    {
        if (_m_tmpCardProduceList.Count > 0)
	    {
            // 则去随机创建哦一个
            int _index = UnityEngine.Random.Range(0, _m_tmpCardProduceList.Count);
            WCGActorCardMgr.CardProduce _produce = _m_tmpCardProduceList[_index];
            if (_m_actorType != EWCGActorType.BUILDING) { if (_produce.ConditionActor != null || _produce.ConditionPrimeActor != null) { return EWCGABActionRes.DONE_SUC; } }
            // NORMAL cards build their prime building as a soldier building. BUILDING cards build
            // their own actor at its own level. NONE and any other type give FAIL.
            switch (_m_actorType)
            {
                case EWCGActorType.NONE:
                    return EWCGABActionRes.FAIL;
                case EWCGActorType.NORMAL:
                    WCGSingleton<WCGBattleInteract>.instance.CreateActorBuilding(
                        getBuildAbleDLMapPosAroundCity(_ab.Team, _produce.conditionPrimeBuildingRef, -1), _produce.ActorData.id,
                        _produce.conditionPrimeBuildingRef, _produce.level, 
                        _produce.conditionPrimeBuildingLevelInfo, _ab.Team);
                    return EWCGABActionRes.DONE_SUC;
                case EWCGActorType.BUILDING:
                    WCGSingleton<WCGBattleInteract>.instance.CreateBuilding(
                        getBuildAbleDLMapPosAroundCity(_ab.Team, _produce.ActorData, -1), _produce.ActorData, 
                        _produce.level, _produce.ActorLevel, 
                        _ab.Team);
                    return EWCGABActionRes.DONE_SUC;
                default:
                    return EWCGABActionRes.FAIL;
            }
	    }
        return EWCGABActionRes.FAIL;
    }

    public static WCGABActionCreateBuildingLvl read(string _infoStr)
    {
        WCGABActionCreateBuildingLvl _ret = new WCGABActionCreateBuildingLvl();
        try 
        {
            string[] _split = _infoStr.Split(':');
            // The actor type is parsed by enum name, ignoring case. For example "BUILDING:2" gives
            // type BUILDING and recommend value 2. A HERO config still needs the second field to
            // parse.
            _ret._m_actorType = (EWCGActorType) Enum.Parse(typeof(EWCGActorType), _split[0], true);
            _ret._m_recommendCondition = int.Parse(_split[1]);
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - CREATE_BUILDING example: actorType:recommendCondition Error Str: " + _infoStr);
            throw;
        }
        return _ret;
    }
}
