/// <summary>
/// Describes what the player is about to place, so the placement UI can draw a preview and later
/// confirm it. Each subclass exposes a height, a model index, a building ref and level for the
/// preview, and implements ConfirmBuilding. ConfirmBuilding checks the team and target cell, shows
/// a notice on any failure, and on success hands the placement to WCGBattleInteract and clears the
/// selection. The plain building variant uses one building for both preview and cost. The actor and
/// hero variants follow a chain from a condition building to its premise building: the preview
/// shows the condition building, while the cost and placement checks use the premise building.
/// </summary>
public abstract class _AWCGCreateBuildingDataObj
{
    abstract public int height { get; }
    abstract public WCGModelIndex modelIndex { get; }
    abstract public WCGActorRefObj buildingRef { get; }
    abstract public int level { get; }
    abstract public WCGActorLevel buildingLevel { get; }
    abstract public bool ConfirmBuilding(DLMapPos _createVec, WCGBattleTeam _team);
}

public class WCGCreateActorBuildingDataObj : _AWCGCreateBuildingDataObj
{
    private WCGActorRefObj _m_sActorRef;
    private int _m_iLevel;
    private WCGActorLevel _m_sActorLevel;
    /// <summary>
    /// Building named by the actor level's condition_actor; it supplies the preview's height, ref,
    /// level and fallback model.
    /// </summary>
    private WCGActorRefObj _m_sConditionRef;
    private WCGActorLevel _m_sConditionLevel;
    /// <summary>
    /// Building named by the condition level's premise_building; its cost and footprint are what
    /// ConfirmBuilding checks.
    /// </summary>
    private WCGActorRefObj _m_sPremiseRef;
    private WCGActorLevel _m_sPremiseLevel;
    private WCGModelIndex _m_dModelIndex;

    public WCGCreateActorBuildingDataObj(WCGActorRefObj _actorRef, int _level)
    {
        _m_sActorRef = _actorRef;
        _m_iLevel = _level;
        _m_sActorLevel = _m_sActorRef.GetLevelInfo(_level);
        // Resolves the chain actor level, then condition_actor, then premise_building. Each step
        // runs only if the previous one resolved, so later fields stay null when an id has no ref.
        _m_sConditionRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_m_sActorLevel.condition_actor);
        if (_m_sConditionRef != null)
            _m_sConditionLevel = _m_sConditionRef.GetLevelInfo(_m_iLevel);
        if (_m_sConditionLevel != null)
            _m_sPremiseRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_m_sConditionLevel.premise_building);
        if (_m_sPremiseRef != null)
        {
            _m_sPremiseLevel = _m_sPremiseRef.GetLevelInfo(_m_iLevel);
        }
        WCGSkinPropertyRefObj skinRef = null;
        // Looks up a skin only when a team with a player is selected; otherwise skinRef stays
        // null.
        if (WCGSingleton<WCGCreateBuilding>.instance.SelectTeam != null && WCGSingleton<WCGCreateBuilding>.instance.SelectTeam.Player != null)
        {
            skinRef = _m_sActorRef.getSkinPropertyInfo(WCGSingleton<WCGCreateBuilding>.instance.SelectTeam.Player.getActorSkinID(_m_sActorRef.id));
        }
        // Without a skin, the model comes from the condition level, not the actor level; the
        // low-clarity setting selects which model index is used.
        _m_dModelIndex = (skinRef == null) ? _m_sConditionLevel.getModelIdx(WCGGameSetting.instance.usingLowActorClarity) : skinRef.getModelIdx(WCGGameSetting.instance.usingLowActorClarity);
    }

    override public int height
    {
        get
        {
            // Preview height comes from the condition building's operation_pos_y.
            return _m_sConditionRef.operation_pos_y;
        }
    }

    override public WCGModelIndex modelIndex
    {
        get
        {
            return _m_dModelIndex;
        }
    }

    override public WCGActorRefObj buildingRef
    {
        get
        {
            return _m_sConditionRef;
        }
    }

    override public int level
    {
        get
        {
            return _m_iLevel;
        }
    }

    override public WCGActorLevel buildingLevel
    {
        get
        {
            return _m_sConditionLevel;
        }
    }

    override public bool ConfirmBuilding(DLMapPos _createVec, WCGBattleTeam _team)
    {
        // An unresolved premise chain rejects the placement silently, with no notice.
        if (_m_sPremiseLevel == null)
            return false;
        // Refuses when the team already has any premise building or any condition actor, and
        // clears the selected building.
        if (_team.ActorMgr.GetActorCount(_m_sConditionLevel.premise_building) > 0 || _team.ActorMgr.GetActorCount(_m_sActorLevel.condition_actor) > 0)
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*BUILDINGREPEATEDLY!"));
            WCGGGUIWndBattleBar.instance.setSelectBuilding(null);
            return false;
        }

        // Checks the premise level's cost, the same building whose ref is handed to creation
        // below.
        if (!_team.ResourceMgr.OperationEnough(_m_sPremiseLevel.produce_cost))
        {
            _AWCGGStageBattle.instance.noticeResNotEnough(_team.ResourceMgr.notEnoughResouceType(_m_sPremiseLevel.produce_cost));
            return false;
        }

        // 不可建造的区域返回false;
        if (!_team.BattleMgr.Map.Buildable(_createVec, _m_sPremiseRef) || !_AWCGGStageBattle.instance.BattleMgr.Map.BuildingInGroupArea(_createVec, _team.GroupObj.id, _m_sPremiseRef))
        {
            // Shown when the cell is not buildable for the premise footprint or lies outside the
            // team's group area.
            _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*CANNOTBELOCATED"));
            return false;
        }
        // Creation gets the actor level id together with the premise ref and level; the selection
        // is cleared only after the call.
        WCGSingleton<WCGBattleInteract>.instance.CreateActorBuilding(_createVec, _m_sActorLevel.id, _m_sPremiseRef, _m_iLevel, _m_sPremiseLevel, _team);
        WCGGGUIWndBattleBar.instance.setSelectBuilding(null);
        return true;
    }
}

public class WCGCreateBuildingDataObj : _AWCGCreateBuildingDataObj
{
    private WCGActorRefObj _m_sBuildingRef;
    private int _m_iLevel;
    private WCGActorLevel _m_sBuildingLevel;
    private WCGModelIndex _m_dModelIndex;

    public WCGCreateBuildingDataObj(WCGActorRefObj _buildingRef, int _level)
    {
        _m_sBuildingRef = _buildingRef;
        _m_iLevel = _level;
        // The level info is looked up from the ref, so _level must exist for this building.
        _m_sBuildingLevel = _m_sBuildingRef.GetLevelInfo(_level);
        WCGSkinPropertyRefObj skinRef = null;
        if (WCGSingleton<WCGCreateBuilding>.instance.SelectTeam != null && WCGSingleton<WCGCreateBuilding>.instance.SelectTeam.Player != null)
        {
            skinRef = _m_sBuildingRef.getSkinPropertyInfo(WCGSingleton<WCGCreateBuilding>.instance.SelectTeam.Player.getActorSkinID(_m_sBuildingRef.id));
        }
        // The skin model is used when one was found, otherwise the level's model, with the clarity
        // setting choosing the index.
        _m_dModelIndex = (skinRef == null) ? _m_sBuildingLevel.getModelIdx(WCGGameSetting.instance.usingLowActorClarity) : skinRef.getModelIdx(WCGGameSetting.instance.usingLowActorClarity);
    }
    override public int height
    {
        get
        {
            return _m_sBuildingRef.operation_pos_y;
        }
    }

    override public WCGModelIndex modelIndex
    {
        get
        {
            return _m_dModelIndex;
        }
    }

    override public WCGActorRefObj buildingRef
    {
        get
        {
            return _m_sBuildingRef;
        }
    }

    override public int level
    {
        get
        {
            return _m_iLevel;
        }
    }

    override public WCGActorLevel buildingLevel
    {
        get
        {
            return _m_sBuildingLevel;
        }
    }

    override public bool ConfirmBuilding(DLMapPos _createVec, WCGBattleTeam _team)
    {
        // Checks run in order: resources first, then buildability and group area. A failure
        // returns false and keeps the selection, so the player can try again.
        if (!_team.ResourceMgr.OperationEnough(_m_sBuildingLevel.produce_cost))
        {
            _AWCGGStageBattle.instance.noticeResNotEnough(_team.ResourceMgr.notEnoughResouceType(_m_sBuildingLevel.produce_cost));
            return false;
        }

        // 不可建造的区域返回false;
        if (!_team.BattleMgr.Map.Buildable(_createVec, buildingRef) || !_AWCGGStageBattle.instance.BattleMgr.Map.BuildingInGroupArea(_createVec, _team.GroupObj.id, buildingRef))
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*CANNOTBELOCATED"));
            return false;
        }
        // On success the placement goes to CreateBuilding and the selected building is cleared.
        WCGSingleton<WCGBattleInteract>.instance.CreateBuilding(_createVec, _m_sBuildingRef, _m_iLevel, _m_sBuildingLevel, _team);
        WCGGGUIWndBattleBar.instance.setSelectBuilding(null);
        return true;
    }
}


public class WCGCreateHeroBuildingDataObj : _AWCGCreateBuildingDataObj
{
    private WCGActorHeroMgr.WCGActorHeroInfo _m_sHeroInfo;
    private WCGActorRefObj _m_sConditionRef;
    private WCGActorLevel _m_sConditionLevel;
    private WCGActorRefObj _m_sPremiseRef;
    private WCGActorLevel _m_sPremiseLevel;
    private WCGModelIndex _m_dModelIndex;

    /// <summary>
    /// The condition and premise refs and levels are read from the hero info at construction, not
    /// resolved through the actor map.
    /// </summary>
    public WCGCreateHeroBuildingDataObj(WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
    {
        _m_sHeroInfo = _heroInfo;
        _m_sConditionRef = _m_sHeroInfo.conditionBuildingRef;
        _m_sConditionLevel = _m_sHeroInfo.conditionBuildingLevelInfo;
        _m_sPremiseRef = _m_sHeroInfo.conditionPrimeBuildingRef;
        _m_sPremiseLevel = _m_sHeroInfo.conditionPrimeBuildingLevelInfo;
        WCGSkinPropertyRefObj skinRef = null;
        if (WCGSingleton<WCGCreateBuilding>.instance.SelectTeam != null && WCGSingleton<WCGCreateBuilding>.instance.SelectTeam.Player != null)
        {
            // The skin is looked up for the hero actor, but without a skin the fallback model
            // comes from the condition level.
            skinRef = _m_sHeroInfo.actorRef.getSkinPropertyInfo(WCGSingleton<WCGCreateBuilding>.instance.SelectTeam.Player.getActorSkinID(_m_sHeroInfo.actorRef.id));
        }
        _m_dModelIndex = (skinRef == null) ? _m_sConditionLevel.getModelIdx(WCGGameSetting.instance.usingLowActorClarity) : skinRef.getModelIdx(WCGGameSetting.instance.usingLowActorClarity);
    }
    override public int height
    {
        get
        {
            return _m_sConditionRef.operation_pos_y;
        }
    }

    override public WCGModelIndex modelIndex
    {
        get
        {
            return _m_dModelIndex;
        }
    }

    override public WCGActorRefObj buildingRef
    {
        get
        {
            return _m_sConditionRef;
        }
    }

    override public int level
    {
        get
        {
            // Read from the hero info on each access, not stored at construction.
            return _m_sHeroInfo.level;
        }
    }

    override public WCGActorLevel buildingLevel
    {
        get
        {
            return _m_sConditionLevel;
        }
    }

    override public bool ConfirmBuilding(DLMapPos _createVec, WCGBattleTeam _team)
    {
        // An operation already pending for this hero blocks a new one; the hero selection is kept
        // in this case.
        if (_m_sHeroInfo.isTempOpIng)
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*OPERATIONINPROGRESS"));
			return false;
        }
        // Refuses when the hero info already has a condition or a premise set, and clears the hero
        // selection.
        if (_m_sHeroInfo.condition != null || _m_sHeroInfo.premise != null)
        {
			_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*BUILDINGREPEATEDLY!"));
            WCGGGUIWndBattleBar.instance.setSelectHero(null);
            return false;
        }
        // The team must be able to unlock the hero; otherwise a notice is shown and the selection
        // is cleared.
        if (!_team.CanUnlockHero())
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*UPGRADEMAINCITY!"));
            WCGGGUIWndBattleBar.instance.setSelectHero(null);
            return false;
        }
        // The premise level's cost is checked, matching the level passed to CreateHeroBuilding.
        if (!_team.ResourceMgr.OperationEnough(_m_sPremiseLevel.produce_cost))
        {
            _AWCGGStageBattle.instance.noticeResNotEnough(_team.ResourceMgr.notEnoughResouceType(_m_sPremiseLevel.produce_cost));
			return false;
		}

        // 不可建造的区域返回false;
        if (!_team.BattleMgr.Map.Buildable(_createVec, _m_sPremiseRef) || !_AWCGGStageBattle.instance.BattleMgr.Map.BuildingInGroupArea(_createVec, _team.GroupObj.id, _m_sPremiseRef))
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*CANNOTBELOCATED"));
            return false;
        }
        // Uses the hero's level for the premise building; the hero selection is cleared only after
        // a successful hand-off.
        WCGSingleton<WCGBattleInteract>.instance.CreateHeroBuilding(_createVec, _m_sHeroInfo, _m_sPremiseRef, _m_sHeroInfo.level, _m_sPremiseLevel, _team);
        WCGGGUIWndBattleBar.instance.setSelectHero(null);
        return true;
    }
}
