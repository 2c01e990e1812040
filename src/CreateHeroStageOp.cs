/*
 * Battle-UI state for placing a hero, built from hero info whose actor ref and level object are
 * copied into public fields. It is always enabled. Entering sets the battle input listener, shows
 * the area mark and hides health info, and exiting reverses the display.
 */
using UnityEngine;

public class CreateHeroStageOp : StageOperation
{
    public WCGActorRefObj _m_lActor;
    /// <summary>
    /// This field holds the hero's WCGActorLevel object taken from the hero info, not an integer
    /// level.
    /// </summary>
    public WCGActorLevel _m_iLevel;
    public WCGBattleTeam _m_sTeam;

    public CreateHeroStageOp(WCGBattleTeam _team, WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
    {
        _m_lActor = _heroInfo.actorRef;
        _m_iLevel = _heroInfo.actorLevel;
        _m_sTeam = _team;
    }

    public override BattleUIState State
    {
        get
        {
            return BattleUIState.PUT_HERO;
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
