/*
 * Keeps a pool of step item wrappers for an activity's step list. refreshWindow reuses existing
 * wrappers by index, adds new ones when there are more steps, hides any surplus, then sorts the
 * pool and reorders the view hierarchy to match. Reset empties the pool but keeps the list, while
 * discard drops it.
 */
using System.Collections.Generic;

public class WCGGGUIWndActivityStepGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoActivityStepItem, WCGGGUIMonoActivityStepGrid, WCGGGUIWndActivityStepItem>
{
    /// <summary>
    /// Pool of created step wrappers; after sorting, its order is also the sibling order in the
    /// hierarchy.
    /// </summary>
    protected List<WCGGGUIWndActivityStepItem> _m_lItemList = null;
    public WCGGGUIWndActivityStepGrid(WCGGGUIMonoActivityStepGrid _wnd) : base(_wnd){}

    protected override WCGGGUIWndActivityStepItem _createItemWnd(WCGGGUIMonoActivityStepItem _itemMono) {
        return new WCGGGUIWndActivityStepItem(_itemMono);
    }

    protected override void _onShowWnd(){}

    protected override void _onHideWnd(){}

    protected override void _onReset(){
        if (null != _m_lItemList) {
            WCGGGUIWndActivityStepItem wnd = null;
            for (int i = 0; i < _m_lItemList.Count; ++i) {
                wnd = _m_lItemList[i];
                if (null == wnd) {
                    continue;
                }
                wnd.resetWnd();
            }
            _m_lItemList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_lItemList)
        {
            WCGGGUIWndActivityStepItem wnd = null;
            for (int i = 0; i < _m_lItemList.Count; ++i)
            {
                wnd = _m_lItemList[i];
                if (null == wnd)
                {
                    continue;
                }
                wnd.discard();
            }
            _m_lItemList.Clear();
            _m_lItemList = null;
        }
    }

    protected override void _onWndInitDone(){
        if (null == wnd) { return; }
        _m_lItemList = new List<WCGGGUIWndActivityStepItem>();
    }

    /// <summary>
    /// Example: with 5 pooled wrappers and 3 steps, wrappers 0 to 2 are shown and refreshed and
    /// wrappers 3 and 4 are hidden; with 2 pooled wrappers and 3 steps, one wrapper is added.
    /// </summary>
    public void refreshWindow(WCGActivityInfo _activity)
    {
        if (null == wnd) {
            return;
        }
        if (null == _activity || null == _activity.activityRef) {
            return;
        }
        WCGActivityStepInfo asiTep = null;
        WCGGGUIWndActivityStepItem itemWnd = null;
        int index = 0;
        int items = 0;
        for (index = 0; index < _activity.stepList.Count; ++index) {
            asiTep = _activity.stepList[index];
            if (index >= _m_lItemList.Count) {
                itemWnd = addItemWnd();
                // A failed creation skips that step without counting it in items.
                if (null == itemWnd) {
                    continue;
                }
                _m_lItemList.Add(itemWnd);
            } else {
                itemWnd = _m_lItemList[index];
            }
            itemWnd.showWnd();
            itemWnd.refreshWindow(asiTep);
            ++items;
        }
        for (index = items; index < _m_lItemList.Count; ++index) {
            _m_lItemList[index].hideWnd();
        }
        // Sorting reorders the pool itself, so index-based reuse on the next refresh may pair a
        // wrapper with a different step.
        sortAllItem();
    }
    
    public void sortAllItem()
    {
        _m_lItemList.Sort(WCGGGUIWndActivityStepItem.CompareTo);
        WCGGGUIWndActivityStepItem item = null;
        for (int i = 0;  i< _m_lItemList.Count; i++)
        {
            item = _m_lItemList[i];
            if (null == item || null == item.wnd) {
                continue;
            }
            // The sibling index follows the sorted position, so the display order matches
            // CompareTo.
            item.wnd.transform.SetSiblingIndex(i);
        }
        
    }
}
