/// <summary>
/// MAIN-stage queue node that enters the quick message editing scene on enter and quits it on quit,
/// holding no state. The protected _quitWnd helper closes the node by passing it to the queue
/// manager singleton's forceCloseLastNode. Rollback quit and auto-remove are allowed, and the
/// parent is the main queue node.
/// </summary>
public class WCGGUIAddQueueEditQuickMessageNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueEditQuickMessageNode()
		: base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
	{
	}

	public override bool IsCanRollBackQuit
	{
		get
		{
			return true;
		}
	}

	public override bool NeedAutoRemove
	{
		get
		{
			return true;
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
		_ATWCGBasicAdditionUIScene<WCGGUIAddSceneEditQuickMessage>.instance.enterScene();
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGUIAddSceneEditQuickMessage>.instance.quitScene();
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

	protected void _quitWnd()
	{
		WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNode(this);
	}
}
