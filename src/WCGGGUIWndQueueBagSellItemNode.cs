/// <summary>
/// Queue node that shows the WCGGGUIWndBagPopSellItem singleton window on entry and hides it on
/// quit. Its flag overrides are fixed constants, and its parent is the shared main queue node.
/// </summary>
public class WCGGGUIWndQueueBagSellItemNode : WCGUIQueueBaseNode
{
    public WCGGGUIWndQueueBagSellItemNode() : base(EWCGUIQueueStageType.MAIN, EWCGUIQueueNodeType.ADDITION)
    {
       
    }

    override public bool IsCanRollBackQuit   { get { return true; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
	override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        WCGGGUIWndBagPopSellItem.instance.showWnd();
    }

    override public void QuitNode()
    {
        WCGGGUIWndBagPopSellItem.instance.hideWnd();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    /// <summary>
    /// Returns the shared WCGGUIWndQueueMainNode singleton rather than a new node, so every bag
    /// node reports the same parent.
    /// </summary>
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
