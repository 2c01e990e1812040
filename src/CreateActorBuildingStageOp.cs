/*
 * Battle-UI state for placing the building tied to an actor. The constructor reads the actor's
 * level data, then uses its condition_actor to find the building's ref and that building's level
 * data at the same level. checkEnable turns the state off when the team already owns certain
 * actors. Entering swaps in the build input listener, selects the actor building and hides health
 * info; exiting clears the selection and restores the display.
 */
using UnityEngine;

public class CreateActorBuildingStageOp : StageOperation
{
    public WCGActorRefObj _m_arActorRef;
    private WCGActorLevel _m_alActorLevel;
    private WCGActorRefObj _m_arBuildingActorRef;
    private WCGActorLevel _m_arBuildingActorLevel;
    private int _m_iLevel;
    public WCGBattleTeam _m_sTeam;

    public CreateActorBuildingStageOp(WCGBattleTeam _team, WCGActorRefObj _actorRef, int _level)
    {
        _m_arActorRef = _actorRef;
        _m_alActorLevel = _m_arActorRef.GetLevelInfo(_level);
        // The building is found through the actor level's condition_actor, and its level data is
        // read at the same level number as the actor's.
        _m_arBuildingActorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_m_alActorLevel.condition_actor);
        _m_arBuildingActorLevel = _m_arBuildingActorRef.GetLevelInfo(_level);
        _m_iLevel = _level;
        _m_sTeam = _team;
    }

    public override BattleUIState State
    {
        get
        {
            return BattleUIState.PUT_BUILDING;
        }
    }

    public override bool checkEnable(WCGBattleMgr _battleMgr)
    {
        if (_m_sTeam == null || _m_arActorRef == null)
        {
            return false;
        }
        // The state is disabled when the team already has an actor of the condition_actor type or
        // of the building level's premise_building type.
        if (_m_sTeam.ActorMgr.getFirstActor(this._m_alActorLevel.condition_actor) != null 
            || _m_sTeam.ActorMgr.getFirstActor(this._m_arBuildingActorLevel.premise_building) != null)
        {
            return false;
        }
        return true;
    }

    protected override void _OnEnter(StageOperation _exitState)
    {
        WCGSingleton<WCGNewInputListener>.instance.setInputObj(new LANRARIABuildInputListener());
        WCGSingleton<WCGCreateBuilding>.instance.SelectActorBuilding(_m_arActorRef, _m_iLevel, _m_sTeam);
        // The area mark is shown only while a battle stage instance exists, but health info is
        // hidden either way.
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.Map.showAreaMark();
        }
        WCGGGUIWndBlood.instance.hideAllInfo();
    }

    protected override void _OnExit(StageOperation _enterState)
    {
        WCGSingleton<WCGCreateBuilding>.instance.clearSelect();
        _AWCGGStageBattle.instance.BattleMgr.Map.hideAreaMark();
        WCGGGUIWndBlood.instance.showAllInfo();
    }
}
