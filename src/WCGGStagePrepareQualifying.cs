/*
 * Prepare stage that opens the match-confirmed UI scene with a chosen confirming state. Callers
 * pass the state to enterStage(state), which stores it and then calls the base enterStage.
 * _onEnterStage resets the scene to that state and queues its UI node. It marks the stage
 * initialized only when the scene runs its init delegate.
 */
using UnityEngine;
using GarvaFen;

public class WCGGStagePrepareQualifying : _AWCGGStagePrepare
{
    EWCGComfirmingStateType _m_eState;

    public WCGGStagePrepareQualifying()
    {
        _m_eState = EWCGComfirmingStateType.NONE;
    }

    public static WCGGStagePrepareQualifying instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGStagePrepareQualifying();
            }
            return _g_instance;
        }
    }

    public void enterStage(EWCGComfirmingStateType _state)
    {
        // The state is stored before the base enter call so that _onEnterStage can hand it to the
        // scene.
        _m_eState = _state;
        enterStage();
    }

    protected override void _onEnterStage()
    {
        _ATWCGBasicUIScene<WCGGUISceneMatchConfirmed>.instance.reSetComfirmingState(_m_eState);
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUISceneQueueMatchConfirmedNode());

        _ATWCGBasicUIScene<WCGGUISceneMatchConfirmed>.instance.regInitDelegate(setStageInited);
    }

    protected override void _onQuitStage()
    {
        
    }

    public override void onTick()
    {

    }

    public override void onTimerCheck()
    {
    }

    private static WCGGStagePrepareQualifying _g_instance = new WCGGStagePrepareQualifying();
}
