/// <summary>
/// Queue node for one start-up ad. It shows a custom window on the ADDITION layer, first entering
/// the main stage when it is a main-view node. On quit it hides that window. On the next frame it
/// either shows the next ad or stops the ad sequence, depending on whether the queue's last node
/// changed in the meantime. Its constructor and flags match WCGGUIQueueCustomNode, but it never
/// switches the main scene view.
/// </summary>
public class WCGGUIQueueStartUpAdNode : WCGUIQueueBaseNode
{
    private WCGGGUIWndCustom _m_wWnd;

    private bool _m_bIsCanRollBackQuit;
    private bool _m_bNeedAutoRemove;
    private bool _m_bIsDoLastNodeEnter;

    private string _m_sAssetPath;
    private string _m_sObjName;

    public WCGGUIQueueStartUpAdNode(bool _isCanRollBackQuit, bool _needAutoRemove, bool _isDoLastNodeEnter, string _monoAssetPath, string _monoObjName) 
                                     : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
    {
        _m_bIsCanRollBackQuit = _isCanRollBackQuit;
        _m_bNeedAutoRemove = _needAutoRemove;
        _m_bIsDoLastNodeEnter = _isDoLastNodeEnter;
        _m_sAssetPath = _monoAssetPath;
        _m_sObjName = _monoObjName;
    }

    override public bool IsCanRollBackQuit   { get { return _m_bIsCanRollBackQuit; } }
    override public bool NeedAutoRemove      { get { return _m_bNeedAutoRemove; } }
    override public bool NeedEnterLastNode   { get { return _m_bIsDoLastNodeEnter; } }
	override public bool isEnable               { get { return true; } }

    override public void EnterNode()
    {
        if (IsMainViewNode)
        {
            WCGGStageMain.instance.enterStage();
            WCGGStageMain.instance.regInitDelegate(() => 
            {
                // Unlike the custom node, no enterView call is made here, and the window is placed
                // on GarvaFen.EALUIWndLayer.ADDITION.
                _m_wWnd = WCGGGUICustomWndMgr.instance.showWnd(_m_sAssetPath, _m_sObjName, GarvaFen.EALUIWndLayer.ADDITION);
            });
        }
        else
        {
            _m_wWnd = WCGGGUICustomWndMgr.instance.showWnd(_m_sAssetPath, _m_sObjName, GarvaFen.EALUIWndLayer.ADDITION);
        }
    }

    override public void QuitNode()
    {
        // The window is hidden at once; only the choice of the next ad is deferred.
        WCGGGUICustomWndMgr.instance.hideWnd(_m_wWnd);

        /// lastNode is valid auto to next ad
        var lastNode = WCGSingleton<WCGGUIQueueMgr>.instance._lastNode;
        // lastNode is read before the one-frame delay and compared after it. Any change to the
        // queue's _lastNode during that frame is therefore seen by the task.
        GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(() =>
        {
            // A different last node after the frame stops the ad manager with forceStop. Only an
            // unchanged last node lets showNextAD run.
            if (WCGSingleton<WCGGUIQueueMgr>.instance._lastNode != lastNode)
            {
                WCGSingleton<WCGStartUpAdMgr>.instance.forceStop();
                return;
            }

            WCGSingleton<WCGStartUpAdMgr>.instance.showNextAD();
        }));
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
