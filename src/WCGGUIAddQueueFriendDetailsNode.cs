/// <summary>
/// MAIN-stage queue node that shows another player's details. EnterNode calls the player details
/// scene's showFriend with the OtherPlayerInfo given at construction, and QuitNode quits that
/// scene. The info is used only when the node is entered. Rollback quit and auto-remove are
/// allowed, and the parent is the main queue node.
/// </summary>
public class WCGGUIAddQueueFriendDetailsNode : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueFriendDetailsNode(OtherPlayerInfo _playerInfo)
		: base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
	{
		this._m_playerInfo = _playerInfo;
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
		_ATWCGBasicAdditionUIScene<WCGGGUIAddScenePlayerDetails>.instance.showFriend(this._m_playerInfo);
	}

	public override void QuitNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddScenePlayerDetails>.instance.quitScene();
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

	private OtherPlayerInfo _m_playerInfo;
}
