/*
 * Queue node with stage NONE that shows gained items. The constructor stores a
 * ZALSALIO_003_052_OnGainItemList message together with an EWCGGameEvent value, and EnterNode
 * passes both to the get item scene's EnterScene; QuitNode quits that scene. Rollback quit and
 * auto-remove report true, entering the last node reports false, and the parent is the main queue
 * node.
 */
using ZALSALIO.p003_NormalOp;

public class WCGGUIAddQueueGetItemNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueGetItemNode(ZALSALIO_003_052_OnGainItemList _GetItemNoticeInfoList, EWCGGameEvent _GetItemSource)
		: base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
	{
		this._m_lGetItemNoticeInfoList = _GetItemNoticeInfoList;
		this._m_eGetItemSource = _GetItemSource;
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGetItem>.instance.EnterScene(this._m_lGetItemNoticeInfoList, this._m_eGetItemSource);
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGetItem>.instance.quitScene();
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

	private ZALSALIO_003_052_OnGainItemList _m_lGetItemNoticeInfoList;

	private EWCGGameEvent _m_eGetItemSource;
}
