/*
 * Battle-UI state for placing a hero's building. It is enabled only for hero info that has neither
 * a condition nor a premise set. Entering sets the build input listener, shows the map's area mark
 * and hides health info, and exiting hides the mark and shows the info again.
 */
using UnityEngine;

public class CreateHeroBuildingStageOp : StageOperation
{
    public WCGActorHeroMgr.WCGActorHeroInfo _m_sHeroInfo;
    public WCGBattleTeam _m_sTeam;

    public CreateHeroBuildingStageOp(WCGBattleTeam _team, WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
    {
        _m_sHeroInfo = _heroInfo;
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
        if (_m_sHeroInfo == null)
        {
            return false;
        }
        // A non-null condition or premise on the hero info makes the state unavailable.
        if (_m_sHeroInfo.condition != null || _m_sHeroInfo.premise != null)
        {
            return false;
        }
        return true;
    }

    protected override void _OnEnter(StageOperation _exitState)
    {
        WCGSingleton<WCGNewInputListener>.instance.setInputObj(new LANRARIABuildInputListener());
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
