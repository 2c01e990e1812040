/*
 * Battle-UI state with State TEST that installs the test input listener on entry. It is always
 * enabled, and its exit does nothing.
 */
using UnityEngine;

public class TestStageOp : StageOperation
{
    public TestStageOp()
    {

    }

    public override BattleUIState State
    {
        get
        {
            return BattleUIState.TEST;
        }
    }

    public override bool checkEnable(WCGBattleMgr _battleMgr)
    {
        return true;
    }

    protected override void _OnEnter(StageOperation _exitState)
    {
        WCGSingleton<WCGNewInputListener>.instance.setInputObj(new WCGTestBattleInputListener());
    }

    protected override void _OnExit(StageOperation _enterState)
    {
        // do nothing
    }
}
