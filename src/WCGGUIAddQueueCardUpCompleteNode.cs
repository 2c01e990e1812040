/// <summary>
/// Notice-type queue node with stage NONE that drives the card atlas scene's card-upgrade
/// completion display. EnterNode calls showCardUpComplete with the stored card info, and QuitNode
/// calls hideCardUpComplete instead of entering or quitting a whole scene. Rollback quit and
/// auto-remove report true, and the parent is the main queue node.
/// </summary>
public class WCGGUIAddQueueCardUpCompleteNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueCardUpCompleteNode(WCGCardInfo _cardInfo)
		: base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.NOTICE)
	{
		this._m_cardInfo = _cardInfo;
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardAtlas>.instance.showCardUpComplete(this._m_cardInfo);
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardAtlas>.instance.hideCardUpComplete();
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

	private WCGCardInfo _m_cardInfo;
}
