/*
 * Battle-UI state for using a battle remark. It is always enabled. Entering installs the remark
 * input listener and selects the stored remark, and exiting clears that selection.
 */
using UnityEngine;

public class UseBattleRemarkStageOp : StageOperation
{
    private WCGBattleRemarkRefObj _m_sTeamRemarkObj;
    public UseBattleRemarkStageOp(WCGBattleRemarkRefObj _skillObj)
    {
        _m_sTeamRemarkObj = _skillObj;
    }

    public override BattleUIState State
    {
        get
        {
            return BattleUIState.USE_BATTLE_REMARK;
        }
    }

    public override bool checkEnable(WCGBattleMgr _battleMgr)
    {
        return true;
    }

    protected override void _OnEnter(StageOperation _exitState)
    {
        WCGSingleton<WCGNewInputListener>.instance.setInputObj(new WCGUseRemarkInputListener());
        // The listener is set before the remark is selected, and the selection is cleared on exit.
        WCGSingleton<WCGUseMark>.instance.SelectMark(_m_sTeamRemarkObj);
    }

    protected override void _OnExit(StageOperation _enterState)
    {
        WCGSingleton<WCGUseMark>.instance.ClearSelect();
    }
}
