/// <summary>
/// MAIN-stage ADDITION queue node that passes a URL string, stored by the constructor, to the
/// recharge scene singleton's EnterScene on enter and quits that scene on quit. Rollback quit and
/// auto-remove report true, entering the last node reports false, isEnable is always true, and the
/// parent is the main queue node.
/// </summary>
public class WCGGGUIAddQueueQQGameRechargeNode : WCGUIQueueBaseNode
{
	public WCGGGUIAddQueueQQGameRechargeNode(string _url)
		: base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
	{
		this._m_sRechargeUrl = _url;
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQQGameRecharge>.instance.EnterScene(this._m_sRechargeUrl);
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQQGameRecharge>.instance.quitScene();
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

	private string _m_sRechargeUrl;
}
