/// <summary>
/// Stateless queue node with stage NONE whose EnterNode calls enterScene and whose QuitNode calls
/// quitScene on the daily grade reward scene singleton. Rollback quit, auto-remove and isEnable are
/// all true, NeedEnterLastNode is false, and it always returns the main queue node as parent.
/// </summary>
public class WCGGUIAddQueueDailyGradeRewardNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueDailyGradeRewardNode()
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDailyGradeReward>.instance.enterScene();
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDailyGradeReward>.instance.quitScene();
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
