/// <summary>
/// Guild step showing one notice of cards donated to the player.
/// </summary>
public class WCGGUIWndQueueGuildDonateNoticeNode : WCGUIQueueBaseNode
{
    private WCGGuildDonateLogNotice _m_nNotice;

    public WCGGUIWndQueueGuildDonateNoticeNode(WCGGuildDonateLogNotice _notice) : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION, EWCGUIQueueUIViewType.GUILD_DONTE_NOTICE)
    {
        _m_nNotice = _notice;
    }

    override public bool IsCanRollBackQuit   { get { return true; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
    override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildAddition>.instance.enterScene(EWCGGuildInfoAddWnd.DONATE_NOTICE);
        // The notice is set once the window has loaded (and been shown by the scene), as its
        // donor list is filled only while shown.
        WCGGGUIWndGuildDonateNotice.instance.regLoadDoneDelegate(() =>
        {
            WCGGGUIWndGuildDonateNotice.instance.setNewsDonateNotice(_m_nNotice);
        });
    }

    override public void QuitNode()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildAddition>.instance.enterScene(EWCGGuildInfoAddWnd.NONE);
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
