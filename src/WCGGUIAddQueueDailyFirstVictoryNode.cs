/// <summary>
/// Queue node with stage NONE and no constructor arguments that enters the daily first victory
/// scene when entered and quits it when quit. It keeps no state of its own. Rollback quit and
/// auto-remove report true, entering the last node reports false, and the parent is the main queue
/// node.
/// </summary>
public class WCGGUIAddQueueDailyFirstVictoryNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueDailyFirstVictoryNode()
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDailyFirstVictory>.instance.enterScene();
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDailyFirstVictory>.instance.quitScene();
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
