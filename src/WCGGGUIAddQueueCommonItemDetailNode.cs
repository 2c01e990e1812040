/*
 * Queue node that shows the common item detail scene. EnterNode hands the stored parent
 * RectTransform, uniform id and hide callback to that scene singleton's showScene, and QuitNode
 * asks the same singleton to quit its scene. The constructor only stores the three arguments, so
 * they must still be valid when the node is later entered. The parent node is the main queue node
 * instance.
 */
using System;
using UnityEngine;

public class WCGGGUIAddQueueCommonItemDetailNode : WCGUIQueueBaseNode
{
	public WCGGGUIAddQueueCommonItemDetailNode(RectTransform _parent, long _uniformId, Action _acOnClickHide)
		: base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
	{
		this._m_rtParent = _parent;
		this._m_uniformId = _uniformId;
		this._m_acOnClickHide = _acOnClickHide;
	}

	/// <summary>
	/// Of the nodes in this group, only this one overrides isAllNodeOpQuitNode, and it always
	/// returns true.
	/// </summary>
	public override bool isAllNodeOpQuitNode
	{
		get
		{
			return true;
		}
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCommonItemDetail>.instance.showScene(this._m_rtParent, this._m_uniformId, this._m_acOnClickHide);
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCommonItemDetail>.instance.quitScene();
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

	private RectTransform _m_rtParent;

	private long _m_uniformId;

	private Action _m_acOnClickHide;
}
