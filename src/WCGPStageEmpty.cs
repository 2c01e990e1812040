/*
 * Minimal stage that closes the camera fog on entry and marks itself inited on the next frame
 * through a mono task; quitting does nothing.
 */
using UnityEngine;

public class WCGPStageEmpty : GarvaFen._AALBasicGameStage
{
    protected WCGPStageEmpty() { }
    private static WCGPStageEmpty _g_instance = new WCGPStageEmpty();
    public static WCGPStageEmpty instance { get { if (_g_instance == null) { _g_instance = new WCGPStageEmpty(); } return _g_instance; } }

    protected override void _onEnterStage()
    {
        WCGSingleton<WCGGame>.instance.mainCamera.closeFog();
        GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(setStageInited));
    }
    protected override void _onQuitStage() { }
}
