/*
 * Battle-UI state for placing a plain building of a given ref and level for a team. It is always
 * enabled, but entering does nothing when the team has not unlocked that building. Otherwise
 * entering sets the build input listener, selects the building and shows placement marks, and
 * exiting clears the selection and restores health info.
 */
using UnityEngine;

public class CreateBuildingStageOp : StageOperation
{
    public WCGActorRefObj _m_arBuildingRefObj;
    public int _m_iLevel;
    public WCGBattleTeam _m_sTeam;

    public CreateBuildingStageOp(WCGBattleTeam _team, WCGActorRefObj _buildingRefObj, int _level)
    {
        _m_arBuildingRefObj = _buildingRefObj;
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
        return true;
    }

    protected override void _OnEnter(StageOperation _exitState)
    {
        // This returns before any listener, selection or mark is set up, yet _OnExit still runs
        // its clear and show calls.
        if (!_m_sTeam.isUnlockBuilding(this._m_arBuildingRefObj))
            return;
        WCGSingleton<WCGNewInputListener>.instance.setInputObj(new LANRARIABuildInputListener());
        WCGSingleton<WCGCreateBuilding>.instance.SelectBuilding(_m_arBuildingRefObj, _m_iLevel, _m_sTeam);
        // The area mark is shown only while a battle stage instance exists.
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
