/// <summary>
/// Singleton queue node that enters the main stage through enterStageByPlayerState instead of the
/// plain enterStage used by other main nodes. It reports no rollback quit, no auto-remove and no
/// re-entry of the last node, and it is always enabled. QuitNode and the quit callbacks are empty,
/// and its parent is WCGGUIWndQueueMainNode.instance.
/// </summary>
public class WCGGUIWndQueueMainStateNode : WCGUIQueueBaseNode
{
    /// <summary>
    /// The initializer reads the instance property while this field is still null, so the getter
    /// creates the node during static initialization and the result is stored here.
    /// </summary>
    private static WCGGUIWndQueueMainStateNode _g_instance = instance;

    /// <summary>
    /// Lazily creates the node only when the field is null; the public constructor still lets
    /// callers build separate instances.
    /// </summary>
    public static WCGGUIWndQueueMainStateNode instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGUIWndQueueMainStateNode();
            }
            return _g_instance;
        }
    }

    public WCGGUIWndQueueMainStateNode()
        : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.MAIN)
    {

    }

    //---------------------------------------
    public override bool IsCanRollBackQuit
    {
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
            return false;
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

        WCGGStageMain.instance.enterStageByPlayerState();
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
