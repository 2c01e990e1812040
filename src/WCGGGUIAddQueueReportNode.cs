/*
 * Queue node for the report scene. It stores a report stage, a player name and a confirm callback
 * that receives a list of EReportType values and a string, and EnterNode passes all three to the
 * report scene's showScene. Quitting calls hideScene with a null argument instead of quitScene,
 * which most other nodes here call. Rollback quit and auto-remove are allowed, and the parent is
 * the main queue node.
 */
using System;
using System.Collections.Generic;

public class WCGGGUIAddQueueReportNode : WCGUIQueueBaseNode
{
	public WCGGGUIAddQueueReportNode(EReportStage _reportStage, string _name, Action<List<EReportType>, string> _onConfirm)
		: base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
	{
		this._m_eReportStage = _reportStage;
		this._m_strPlayerName = _name;
		this._m_acOnConfirm = _onConfirm;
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReport>.instance.showScene(this._m_eReportStage, this._m_strPlayerName, this._m_acOnConfirm);
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReport>.instance.hideScene(null);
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

	private EReportStage _m_eReportStage;

	private string _m_strPlayerName;

	private Action<List<EReportType>, string> _m_acOnConfirm;
}
