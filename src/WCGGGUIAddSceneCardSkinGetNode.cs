/// <summary>
/// Notice-type queue node with stage NONE that shows the card skin gain scene for the card skin
/// info given to the constructor and quits that scene on QuitNode. The info is kept in a field and
/// passed to showScene only when the node is entered. Rollback quit and auto-remove report true,
/// and the parent is the main queue node.
/// </summary>
public class WCGGGUIAddSceneCardSkinGetNode : WCGUIQueueBaseNode
{
	public WCGGGUIAddSceneCardSkinGetNode(WCGCardSkinInfo _cardSkinInfo)
		: base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.NOTICE)
	{
		this._m_cardSkinInfo = _cardSkinInfo;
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardSkinGet>.instance.showScene(this._m_cardSkinInfo);
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardSkinGet>.instance.quitScene();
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

	private WCGCardSkinInfo _m_cardSkinInfo;
}
