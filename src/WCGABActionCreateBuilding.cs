/*
 * Auto-battle action that builds one structure from a card in the team's card manager, near a
 * configured map point. dealAction branches on the configured building type to one of three create
 * methods; any other type returns FAIL. Each create method first asks getCardProduce whether the
 * card exists and is still unbuilt. It then finds a buildable spot with getDlMapPos and calls the
 * matching battle interaction method.
 */
using UnityEngine;


/// <summary>
/// 创建指定建筑
/// ue name: CREATE_BUILDING
/// example: action="CREATE_BUILDING|BUILDING|10006|1|PositionX|PositionZ|30"
/// </summary>
public class WCGABActionCreateBuilding : _AWCGBasicABAction
{
    long _m_actorId;
    int _m_mapPosX;
    int _m_mapPosZ;
    EWCGBuildingType _m_buildingType;
    /// <summary>
    /// Search radius handed to the buildable-spot search. read replaces zero or negative values
    /// with 30.
    /// </summary>
    int _m_maxSearchDistance;
    public override EWCGABActionType actionType { get { return EWCGABActionType.CREATE_BUILDING; } }

    public override EWCGABActionRes dealAction(WCGAutoBattle _ab)
    {
        switch (_m_buildingType)
        {
            case EWCGBuildingType.NormalBuilding:
                return createNormalBuilding(_ab.Team);
            case EWCGBuildingType.SoldierBuilding:
                return createSoldierBuilding(_ab.Team);
            case EWCGBuildingType.HeroBuilding:
                return createHeroBuilding(_ab.Team);
        }

        return EWCGABActionRes.FAIL;
    }

    EWCGABActionRes createNormalBuilding(WCGBattleTeam _team)
    {
        WCGActorCardMgr.CardProduce _produce = null;
        var _tmpRes = getCardProduce(_team, out _produce);
        // getCardProduce returns INVALID only when building may go ahead. Any other value is the
        // final result of this action.
        if (_tmpRes != EWCGABActionRes.INVALID) return _tmpRes;
       
        WCGSingleton<WCGBattleInteract>.instance.CreateBuilding(
            getDlMapPos(_team, _produce.ActorData), _produce.ActorData, 
            _produce.level, _produce.ActorLevel, _team);
        return EWCGABActionRes.DEAL_SUC;
    }

    EWCGABActionRes createSoldierBuilding(WCGBattleTeam _team)
    {
        WCGActorCardMgr.CardProduce _produce = null;
        var _tmpRes = getCardProduce(_team, out _produce);
        if (_tmpRes != EWCGABActionRes.INVALID) return _tmpRes;
        // Soldier buildings are placed using the footprint of the card's prime building reference,
        // not the soldier's own.
        WCGSingleton<WCGBattleInteract>.instance.CreateActorBuilding(
            getDlMapPos(_team, _produce.conditionPrimeBuildingRef), _produce.ActorData.id,
            _produce.conditionPrimeBuildingRef, _produce.level, _produce.conditionPrimeBuildingLevelInfo, _team);
        return EWCGABActionRes.DEAL_SUC;
    }

    EWCGABActionRes createHeroBuilding(WCGBattleTeam _team)
    {
        WCGActorCardMgr.CardProduce _produce = null;
        var _tmpRes = getCardProduce(_team, out _produce);
        if (_tmpRes != EWCGABActionRes.INVALID) return _tmpRes;
        // Hero buildings fetch the hero record by the configured actor id from the team's hero
        // manager.
        WCGSingleton<WCGBattleInteract>.instance.CreateHeroBuilding(
            getDlMapPos(_team, _produce.conditionPrimeBuildingRef),  _team.heroMgr.getActorHeroInfo(_m_actorId),
            _produce.conditionPrimeBuildingRef, _produce.level, _produce.conditionPrimeBuildingLevelInfo, _team);
        return EWCGABActionRes.DEAL_SUC;
    }

    /// <summary>
    /// Maps the card's state to a result. No card gives FAIL, a set ConditionActor gives DONE_SUC
    /// and a set ConditionPrimeActor gives DEAL_SUC. Only a card with neither set gives INVALID,
    /// which means it is still to be built. _produce is assigned in every case.
    /// </summary>
    EWCGABActionRes getCardProduce(WCGBattleTeam _team, out WCGActorCardMgr.CardProduce _produce)
    {
        _produce = _team.CardMgr.GetProduce(_m_actorId);
        if (_produce == null) { return EWCGABActionRes.FAIL; }
        if (_produce.ConditionActor != null) { return EWCGABActionRes.DONE_SUC; }
        if (_produce.ConditionPrimeActor != null) { return EWCGABActionRes.DEAL_SUC; }
        return EWCGABActionRes.INVALID;
    }

    DLMapPos getDlMapPos(WCGBattleTeam _team, WCGActorRefObj _refObj)
    {
        DLMapPos _res = new DLMapPos(_m_mapPosX, _m_mapPosZ);
        // BuildAble searches up to _m_maxSearchDistance from the configured point for a spot where
        // this team's group can build _refObj, and writes that spot to _res. Its return value is
        // not checked, so the result is whatever it wrote out.
        _team.BattleMgr.Map.BuildAble(_res, _team.GroupObj.id, _refObj, _m_maxSearchDistance, out _res);
        return _res;
    }

    public static WCGABActionCreateBuilding read(string _infoStr)
    {
        WCGABActionCreateBuilding _ret = new WCGABActionCreateBuilding();
        try 
        {
            string[] _split = _infoStr.Split(':');
            // The building type is matched by enum name, ignoring case. Field 2 is skipped. For
            // example "NormalBuilding:10006:1:5:7:0" gives actor 10006 at (5, 7) with search
            // distance 30.
            _ret._m_buildingType = (EWCGBuildingType)System.Enum.Parse(typeof(EWCGBuildingType), _split[0], true);
            _ret._m_actorId = long.Parse(_split[1]);
            _ret._m_mapPosX = int.Parse(_split[3]);
            _ret._m_mapPosZ = int.Parse(_split[4]);
            _ret._m_maxSearchDistance = int.Parse(_split[5]);
            if (_ret._m_maxSearchDistance <= 0)
            {
                _ret._m_maxSearchDistance = 30;
            }
        }
        catch (System.Exception)
        {
            Debug.LogError("条件配置错误 - CREATE_BUILDING example: building_type:act_id:act_lvl:map_x:map_z:max_search_distance Error Str: " + _infoStr);
            throw;
        }
        return _ret;
    }
}
