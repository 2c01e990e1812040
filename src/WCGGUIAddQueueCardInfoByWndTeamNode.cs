/// <summary>
/// PREPARE-stage queue node that replaces the team window with the card info scene. EnterNode hides
/// the team window before opening the scene for the stored card. QuitNode quits the scene, sets the
/// team window's view race id to that card's raceId, and then shows the window again. It reports
/// false for auto-remove.
/// </summary>
public class WCGGUIAddQueueCardInfoByWndTeamNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueCardInfoByWndTeamNode(WCGCardInfo _cardInfo)
		: base(EWCGUIQueueStageType.PREPARE, EWCGUIQueueNodeType.ADDITION)
	{
		this._m_ciCardInfo = _cardInfo;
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
		WCGGGUIWndTeam.instance.hideWnd();
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.EnterScene(this._m_ciCardInfo);
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.quitScene();
		WCGGGUIWndTeam.instance.setViewRaceId(this._m_ciCardInfo.raceId);
		WCGGGUIWndTeam.instance.showWnd();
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

	private WCGCardInfo _m_ciCardInfo;
}
