/// <summary>
/// Stateless queue node with stage NONE that shows the forbid-match scene when entered and quits
/// that scene when quit. Rollback quit and auto-remove report true, entering the last node reports
/// false, and the main queue node is returned as parent.
/// </summary>
public class WCGGUIAddQueueForbidMatchNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueForbidMatchNode()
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneForbidMatch>.instance.enterScene();
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneForbidMatch>.instance.quitScene();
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
