/*
 * Queue node for the invite scene. The constructor keeps an invite callback taking a long and an
 * int, plus a slot id, and EnterNode passes both unchanged to the invite scene singleton's
 * EnterScene; QuitNode only calls quitScene on it. Rollback quit and auto-remove report true,
 * entering the last node reports false, and the parent is the main queue node.
 */
using System;

public class WCGGGUIAddQueueInviteNode : WCGUIQueueBaseNode
{
	public WCGGGUIAddQueueInviteNode(Action<long, int> _inviteByIDDelegate, int _slotID)
		: base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
	{
		this._m_aInviteByIDDelegate = _inviteByIDDelegate;
		this._m_iSlotID = _slotID;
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneInvite>.instance.EnterScene(this._m_aInviteByIDDelegate, this._m_iSlotID);
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneInvite>.instance.quitScene();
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

	private Action<long, int> _m_aInviteByIDDelegate;

	private int _m_iSlotID;
}
