/// <summary>
/// Checks which main view sits at the end of the GUI queue. A plain main node matches only a
/// condition asking for the DEFAULT view type. A reuse node matches when its own viewType equals
/// the condition's. A null queue tail or any other node type gives false.
/// </summary>
public class TutorialClearMainViewDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.CLEAR_MAIN_VIEW_T;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionClearMainView _cLastMainView = (_condition as WCGTutorialConditionClearMainView);

        WCGUIQueueBaseNode _node = WCGSingleton<WCGGUIQueueMgr>.instance._lastNode;

        if (_node == null)
        {
            return false;
        }
        if (_node is WCGGUIWndQueueMainNode && _cLastMainView.uiViewType == EWCGUIViewType.DEFAULT)
        {
            return true;
        }
        else if (_node is WCGGUIWndQueueMainReuseNode)
        {
            WCGGUIWndQueueMainReuseNode _reuse_node = (_node as WCGGUIWndQueueMainReuseNode);
            return _reuse_node.viewType == _cLastMainView.uiViewType;
        }
        return false;
    }
}
