/// <summary>
/// Notice-type queue node with stage NONE that opens the battle record request scene. Both
/// EnterNode and QuitNode read the scene singleton's isEntered flag first. Entering while the scene
/// is already entered does nothing, and so does quitting while it is not entered, so repeated enter
/// or quit calls leave the scene state as it is. The parent is the main queue node.
/// </summary>
public class WCGGGUIAddQueueReqBattleRecord : WCGUIQueueBaseNode
{
	public WCGGGUIAddQueueReqBattleRecord()
		: base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.NOTICE)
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
		if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReqBattleRocord>.instance.isEntered)
		{
			return;
		}
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReqBattleRocord>.instance.enterScene();
	}

	public override void QuitNode()
	{
		if (!_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReqBattleRocord>.instance.isEntered)
		{
			return;
		}
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReqBattleRocord>.instance.quitScene();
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
