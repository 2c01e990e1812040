/*
 * Queue node bound to a PVE level detail window that is given at construction. EnterNode does
 * nothing with the window, while quitting the node hides it. The node allows roll-back quit, is
 * removed automatically and sits under the main queue node.
 */
using System;

public class WCGGUIWndQueuePVEFightLevelDetailNode : WCGUIQueueBaseNode 
{
    private WCGGGUIWndPVEFightLevelDetail _m_wWnd;

    public override Boolean IsCanRollBackQuit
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
    }

    public override void QuitNode()
    {
        _m_wWnd.hideWnd();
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

    public WCGGUIWndQueuePVEFightLevelDetailNode(WCGGGUIWndPVEFightLevelDetail _Wnd)
        : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {
        // QuitNode calls hideWnd on this reference, so the window passed in must not be null.
        _m_wWnd = _Wnd;
    }
}
