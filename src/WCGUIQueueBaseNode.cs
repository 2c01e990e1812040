/*
 * Abstract base for entries in WCGGUIQueueMgr's node list. Constructors fix the stage, node and
 * optional view type. Subclasses answer the flags the manager tests when adding, popping, rolling
 * back and re-entering, and they supply EnterNode, QuitNode and the two exit callbacks.
 */
using UnityEngine;

public abstract class WCGUIQueueBaseNode{

    private EWCGUIQueueNodeType _m_eNodeType;
    private EWCGUIQueueStageType _m_eStageType;
    /// <summary>
    /// Only the three-argument constructor sets this; the two-argument one leaves it at the enum's
    /// default value.
    /// </summary>
    private EWCGUIQueueUIViewType _m_eUIViewType;
    public EWCGUIQueueStageType stageType{
        get{ return _m_eStageType; }
    }

    public EWCGUIQueueNodeType nodeType{
        get{ return _m_eNodeType; }
    }

    public EWCGUIQueueUIViewType nodeUIViewType{
        get{ return _m_eUIViewType; }
    }

    public virtual bool           isAllNodeOpQuitNode     { get { return false; } }
    public abstract bool          IsCanRollBackQuit       { get; }
    public virtual bool           isRootNode              { get { return false; } }
    public abstract bool          NeedAutoRemove          { get; }
    public abstract bool          NeedEnterLastNode       { get; }
    public abstract bool          isEnable                { get; }
    public virtual bool           isQuitBattleStayNode    { get{ return false; } }
    /// <summary>
    /// Defaults to NeedEnterLastNode, so a node that needs the previous view also marks where view
    /// quitting and re-entry start.
    /// </summary>
    public virtual bool           IsMainViewNode          { get{ return this.NeedEnterLastNode; } }

    public abstract void    EnterNode();

    public virtual void onCannotEscBack() {}
    public abstract void    onRollBackQuit();

    public abstract void    onCloseQuit();
    public  abstract void   QuitNode();

    public abstract WCGUIQueueBaseNode makeParentNode();

    public WCGUIQueueBaseNode(EWCGUIQueueStageType _stageType, EWCGUIQueueNodeType _nodeType){
        _m_eStageType = _stageType;
        _m_eNodeType = _nodeType;
    }

    public WCGUIQueueBaseNode(EWCGUIQueueStageType _stageType, EWCGUIQueueNodeType _nodeType, EWCGUIQueueUIViewType _nodeUIViewType){
        _m_eStageType = _stageType;
        _m_eNodeType = _nodeType;
        _m_eUIViewType = _nodeUIViewType;
    }
}
