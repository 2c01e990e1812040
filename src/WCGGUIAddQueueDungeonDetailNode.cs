/// <summary>
/// MAIN-stage queue node that opens the dungeon detail scene for the stored detail reference and
/// quits that scene on QuitNode. Unlike the other nodes here, its isEnable is not constant. It is
/// true only while the player state machine's current state reports server state CONFIRMING, and it
/// is read afresh on each access through the player manager singleton.
/// </summary>
public class WCGGUIAddQueueDungeonDetailNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueDungeonDetailNode(WCGDungeonDetailRefObj _dungeonDetailRef)
		: base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
	{
		this._m_dungeonDetailRef = _dungeonDetailRef;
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
			return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.serverState == EWCGUserState.CONFIRMING;
		}
	}

	public override void EnterNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDungeonDetail>.instance.EnterScene(this._m_dungeonDetailRef);
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDungeonDetail>.instance.quitScene();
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

	private WCGDungeonDetailRefObj _m_dungeonDetailRef;
}
