/*
 * Queue node that shows the first-unlock scene for a card, identified by a long actor id, and
 * quits that scene on QuitNode. The optional quit delegate defaults to null and goes to the
 * scene's EnterScene unchanged. The node itself never invokes it, so any call to it comes from the
 * scene. Rollback quit and auto-remove report true.
 */
using System;

public class WCGGUIAddQueueCardFirstUnlockNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueCardFirstUnlockNode(long _actorId, Action _onQuitDelegate = null)
		: base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
	{
		this._m_lActorId = _actorId;
		this._m_acQuit = _onQuitDelegate;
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardFirstUnlock>.instance.EnterScene(this._m_lActorId, this._m_acQuit);
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardFirstUnlock>.instance.quitScene();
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

	private long _m_lActorId;

	private Action _m_acQuit;
}
