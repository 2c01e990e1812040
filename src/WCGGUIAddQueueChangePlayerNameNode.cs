/// <summary>
/// Queue node with stage NONE and no constructor arguments that enters the change player name scene
/// on EnterNode and quits it on QuitNode. The node holds no fields; only the scene singleton is
/// involved. Rollback quit and auto-remove return true, and the parent is the main queue node.
/// </summary>
public class WCGGUIAddQueueChangePlayerNameNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueChangePlayerNameNode()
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChangePlayerName>.instance.enterScene();
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChangePlayerName>.instance.quitScene();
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
