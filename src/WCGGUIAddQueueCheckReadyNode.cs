/// <summary>
/// Queue node that moves from the match scene to the check-ready scene. EnterNode quits the match
/// scene if it is entered, then enters check-ready only if it is not already entered, so entering
/// again does not reopen it. QuitNode is empty, so check-ready stays open when this node quits. The
/// protected _quitWnd helper force-closes this node through the queue manager.
/// </summary>
public class WCGGUIAddQueueCheckReadyNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueCheckReadyNode()
		: base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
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
		if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>.instance.isEntered)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMatch>.instance.quitScene();
		}
		if (!_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCheckReady>.instance.isEntered)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCheckReady>.instance.EnterScene();
		}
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

	protected void _quitWnd()
	{
		WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNode(this);
	}
}
