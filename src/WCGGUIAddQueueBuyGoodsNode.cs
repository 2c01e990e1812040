/// <summary>
/// Queue node with stage NONE that opens the buy goods scene for the shop goods info stored at
/// construction and quits that scene on QuitNode. The protected _quitWnd helper closes this node by
/// passing it to the queue manager singleton's forceCloseLastNode. Rollback quit and auto-remove
/// report true, and the parent is the main queue node.
/// </summary>
public class WCGGUIAddQueueBuyGoodsNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueBuyGoodsNode(LANRARIAShopGoodsInfo _goodsInfo)
		: base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
	{
		this._m_goodsInfo = _goodsInfo;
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuyGoods>.instance.EnterScene(this._m_goodsInfo);
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuyGoods>.instance.quitScene();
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

	private LANRARIAShopGoodsInfo _m_goodsInfo;
}
