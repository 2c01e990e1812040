/*
 * Battle-UI state for placing an actor of a given ref and level. It is always enabled. Entering
 * installs the battle input listener, shows the map's area mark and hides health info, and exiting
 * reverses the display changes.
 */
using UnityEngine;

public class CreateActorStageOp : StageOperation
{
    public WCGActorRefObj _m_lActor;
    private int _m_iLevel;
    public WCGBattleTeam _m_sTeam;

    public CreateActorStageOp(WCGBattleTeam _team, WCGActorRefObj _actorRef, int _level)
    {
        _m_lActor = _actorRef;
        _m_iLevel = _level;
        _m_sTeam = _team;
    }

    public override BattleUIState State
    {
        get
        {
            return BattleUIState.PUT_ACTOR;
        }
    }

    /// <summary>
    /// Read-only access to the level passed to the constructor.
    /// </summary>
    public int level
    {
        get
        {
            return _m_iLevel;
        }
    }

    public override bool checkEnable(WCGBattleMgr _battleMgr)
    {
        return true;
    }

    protected override void _OnEnter(StageOperation _exitState)
    {
        WCGSingleton<WCGNewInputListener>.instance.setInputObj(new LANRARIABattleInputListener());
        // The area mark is shown only when a battle stage instance exists.
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.Map.showAreaMark();
        }
        WCGGGUIWndBlood.instance.hideAllInfo();
    }

    protected override void _OnExit(StageOperation _enterState)
    {
        _AWCGGStageBattle.instance.BattleMgr.Map.hideAreaMark();
        WCGGGUIWndBlood.instance.showAllInfo();
    }
}
