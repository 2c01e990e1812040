/*
 * Queue node for a bag item selection scene. The constructor stores six values: a goods list, the
 * number of items that must be selected, a confirm callback taking a list of ints, a cancel
 * callback, a click-to-close flag and a quit callback. EnterNode passes all six to the scene's
 * showScene in that order. Unlike most nodes here, it reports false for auto-remove.
 */
using System;
using System.Collections.Generic;

public class WCGGUIAddQueueBagSelectItemNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueBagSelectItemNode(List<LANRARIAGoodsPriceInfoObj> _uniformIdToNumList, int _needSelectNum, Action<List<int>> _acConfirm, Action _acCancel, bool _allowClickClose, Action _quitAC)
		: base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
	{
		this._m_uniformIdToNumList = _uniformIdToNumList;
		this._m_iNeedSelectNum = _needSelectNum;
		this._m_acConfirmByIndex = _acConfirm;
		this._m_acCancel = _acCancel;
		this._m_bAllowClickClose = _allowClickClose;
		this._m_acQuite = _quitAC;
	}

	/// <summary>
	/// Rollback quit follows the same click-to-close flag that the scene receives, so a selection
	/// that cannot be closed by click is refused rollback quit too.
	/// </summary>
	public override bool IsCanRollBackQuit
	{
		get
		{
			return this._m_bAllowClickClose;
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBagSelectItem>.instance.showScene(this._m_uniformIdToNumList, this._m_iNeedSelectNum, this._m_acConfirmByIndex, this._m_acCancel, this._m_bAllowClickClose, this._m_acQuite);
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBagSelectItem>.instance.quitScene();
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

	/// <summary>
	/// Shows a centred tip with the translated text for the select_reward_firstly key.
	/// </summary>
	public override void onCannotEscBack()
	{
		WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*select_reward_firstly", new string[0]));
	}

	private List<LANRARIAGoodsPriceInfoObj> _m_uniformIdToNumList;

	private int _m_iNeedSelectNum;

	private Action<List<int>> _m_acConfirmByIndex;

	private Action _m_acCancel;

	private bool _m_bAllowClickClose;

	private Action _m_acQuite;
}
