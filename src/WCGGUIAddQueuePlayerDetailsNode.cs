/*
 * Queue node for the player details scene, sitting under the main queue node and registered for
 * the MAIN stage. Entering asks the player manager to show the details, while quitting closes the
 * details scene directly. Unlike the position-switch node, it may be left by rolling back.
 */
using System;

public class WCGGUIAddQueuePlayerDetailsNode : WCGUIQueueBaseNode
{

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
        WCGSingleton<WCGPlayerMgr>.instance.showPlayerInfoDetail();
    }

    public override void QuitNode()
    {
        WCGGGUIAddScenePlayerDetails.instance.quitScene();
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

    public WCGGUIAddQueuePlayerDetailsNode()
        : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
    {
    }
}
