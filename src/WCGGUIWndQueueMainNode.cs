/// <summary>
/// The lobby's root node: adding it clears the queue, and it opens the main stage on its default
/// view. The queue falls back to the shared instance when it runs empty.
/// </summary>
public class WCGGUIWndQueueMainNode : WCGUIQueueBaseNode
{
    private static WCGGUIWndQueueMainNode _g_instance = new WCGGUIWndQueueMainNode();

    public static WCGGUIWndQueueMainNode instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGUIWndQueueMainNode();
            }
            return _g_instance;
        }
    }

    public WCGGUIWndQueueMainNode()
        : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.MAIN, EWCGUIQueueUIViewType.MAIN)
    {

    }

    //---------------------------------------
    public override bool isRootNode
    {
        get
        {
            return true;
        }
    }

    public override bool IsCanRollBackQuit
    {
        // The lobby is the bottom of the queue; back never leaves it.
        get
        {
            return false;
        }
    }

    public override bool NeedAutoRemove
    {
        get
        {
            return false;
        }
    }

    public override bool NeedEnterLastNode
    {
        get
        {
            return true;
        }
    }

    public override bool isEnable
    {
        get
        {
            return true;
        }
    }

    public override void EnterNode()
    {
        WCGGStageMain.instance.enterStage();
        WCGGStageMain.instance.regInitDelegate(() =>
        {

            WCGGUISceneMain.instance.enterView(EWCGUIViewType.DEFAULT);
        });
    }

    public override void QuitNode()
    {

    }

    public override void onRollBackQuit()
    {
    }

    public override void onCloseQuit()
    {
    }

    public override WCGUIQueueBaseNode makeParentNode()
    {
        return WCGGUIWndQueueMainNode.instance;
    }
}
