/// <summary>
/// Queue node for the custom battle switch-position scene. It is built from a timeout in seconds
/// and source and target user ids, which EnterNode passes to that scene; QuitNode quits it. It is
/// the only node here whose IsCanRollBackQuit is a constant false. Its onCannotEscBack override
/// quits the transparent background scene singleton instead.
/// </summary>
public class WCGGUIAddQueueCustomBattleBeSwitchedPosNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueCustomBattleBeSwitchedPosNode(int _timeOutSec, long _srcUId, long _targetUId)
		: base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
	{
		this._m_iTimeOutSec = _timeOutSec;
		this._m_lSrcUid = _srcUId;
		this._m_lTargetUid = _targetUId;
	}

	public override bool IsCanRollBackQuit
	{
		get
		{
			return false;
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleSwitchPos>.instance.EnterScene(this._m_iTimeOutSec, this._m_lSrcUid, this._m_lTargetUid);
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleSwitchPos>.instance.quitScene();
	}

	public override void onRollBackQuit()
	{
	}

	public override void onCloseQuit()
	{
	}

	public override void onCannotEscBack()
	{
		WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.quitScene();
	}

	public override WCGUIQueueBaseNode makeParentNode()
	{
		return WCGGUIWndQueueMainNode.instance;
	}

	private int _m_iTimeOutSec;

	private long _m_lSrcUid;

	private long _m_lTargetUid;
}
