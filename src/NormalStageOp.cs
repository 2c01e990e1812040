/*
 * Default battle-UI state, with State NONE, that restores the battle stage's default input
 * listener on entry and does nothing on exit.
 */
using UnityEngine;

public class NormalStageOp : StageOperation
{
    public NormalStageOp()
    {

    }

    public override BattleUIState State
    {
        get
        {
            return BattleUIState.NONE;
        }
    }

    public override bool checkEnable(WCGBattleMgr _battleMgr)
    {
        return true;
    }

    protected override void _OnEnter(StageOperation _exitState)
    {
        // Without a battle stage instance, the current input listener is left as it was.
        if (_AWCGGStageBattle.instance != null)
        {
            WCGSingleton<WCGNewInputListener>.instance.setInputObj(_AWCGGStageBattle.instance.getDefaultInputListener());
        }
    }

    protected override void _OnExit(StageOperation _enterState)
    {
        // do nothing
    }
}
