/*
 * Grid container that creates one target item for each sub-statistic of a battle task. The base
 * class supplies addItemWnd and calls _createItemWnd as its factory, which also records every new
 * wrapper in a list exposed by TechnologItemList.
 */
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// Grid view that holds BattleTaskTarget Item.
/// </summary>
public class WCGGGUIWndBattleTaskTargetGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoBattleTaskTargetItem, WCGGGUIMonoBattleTaskTargetGrid, WCGGGUIWndBattleTaskTargetItem>
{
    /// <summary>
    /// Created in _onWndInitDone, filled by _createItemWnd, cleared on reset and set to null on
    /// discard.
    /// </summary>
    private List<WCGGGUIWndBattleTaskTargetItem>    _m_wTechnologItemList           =   null;

    public WCGGGUIWndBattleTaskTargetGrid(WCGGGUIMonoBattleTaskTargetGrid _containerMono)
        : base(_containerMono)
    {
        
    }

    public List<WCGGGUIWndBattleTaskTargetItem> TechnologItemList
    {
        get { return _m_wTechnologItemList; }
    }

    /// <summary>
    /// Factory hook called by the base container. It needs _onWndInitDone to have created the list
    /// first.
    /// </summary>
    protected override WCGGGUIWndBattleTaskTargetItem _createItemWnd(WCGGGUIMonoBattleTaskTargetItem _itemMono)
    {
        WCGGGUIWndBattleTaskTargetItem item = new WCGGGUIWndBattleTaskTargetItem(_itemMono);
        if (item != null)
            _m_wTechnologItemList.Add(item);
        return item;
    }

    protected override void _onShowWnd()
    {
       
    }

    protected override void _onHideWnd()
    {
        
    }

    /// <summary>
    /// Reset only empties this tracking list; it does not reset the item wrappers here.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wTechnologItemList != null)
            _m_wTechnologItemList.Clear();
    }

    protected override void _onDiscard()
    {
        if (_m_wTechnologItemList != null)
            _m_wTechnologItemList.Clear();
        
        _m_wTechnologItemList = null;
    }

    protected override void _onWndInitDone()
    {
        _m_wTechnologItemList = new List<WCGGGUIWndBattleTaskTargetItem>();
    }

    /// <summary>
    /// Each call adds TaskCount items bound in order. For example, a task with 3 entries adds three
    /// items bound to entries 0, 1 and 2.
    /// </summary>
    public void initGrid(WCGBattleTaskInfo _task)
    {
        if (_task == null)
            return;

        int totalcount = _task.TaskCount;

        WCGGGUIWndBattleTaskTargetItem item = null;
        for (int i = 0; i < totalcount; ++i)
        {
            item = addItemWnd();
            // An item the base fails to create is skipped, and its entry is left unbound.
            if (item == null)
                continue;
            item.initItem(_task[i]);
            
        }
    }
}
