/*
 * Queue node for the custom battle position-switch scene: entering opens the scene and quitting
 * closes it. It cannot be left by rolling back, is removed automatically, does not re-enter the
 * previous node and sits under the main queue node.
 */
using System;

public class WCGGUIAddQueueCustomBattleSwitchPosNode : WCGUIQueueBaseNode {

    public override Boolean IsCanRollBackQuit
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
        WCGGGUIAddSceneCustomBattleSwitchPos.instance.enterScene();
    }

    public override void QuitNode()
    {
        WCGGGUIAddSceneCustomBattleSwitchPos.instance.quitScene();
    }

    public override void onRollBackQuit()
    {
    }

    public override void onCloseQuit()
    {
    }

    public override void onCannotEscBack()
    {
        // When escape-back is refused, only the transparent background scene is closed.
        WCGSingleton<WCGPUIAddSceneTransparentBk>.instance.quitScene();
    }

    public override WCGUIQueueBaseNode makeParentNode()
    {
        return WCGGUIWndQueueMainNode.instance;
    }

    public WCGGUIAddQueueCustomBattleSwitchPosNode()
        : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {
    }

}
