/*
 * Shows the cost entries of the selected technology operation, with one item window per cost.
 * initAllResItem rebuilds the entries from a cost list after clearAll. refreshAllResItem then
 * passes the current resource amounts to each entry. Items made through _createItemWnd are
 * recorded so they can be refreshed and later discarded.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndBattleTechnologyResGrid : _AWCGGGUIBasicSubWndContainer <
WCGGGUIMonoCommonTechnologyResItem,
   WCGGGUIMonoBattleTechnologyResGrid,
	WCGGGUIWndCommonBattleTechnologyResItem> {

    /// <summary>
    /// Items made by _createItemWnd. It is null before _onWndInitDone and after _onDiscard, and
    /// while null refreshAllResItem does nothing.
    /// </summary>
    private List<WCGGGUIWndCommonBattleTechnologyResItem> _m_wTechnologResItemList;
    public WCGGGUIWndBattleTechnologyResGrid(WCGGGUIMonoBattleTechnologyResGrid _containerMono)
        : base(_containerMono)
    {
    }
    protected override WCGGGUIWndCommonBattleTechnologyResItem _createItemWnd(WCGGGUIMonoCommonTechnologyResItem _itemMono)
    {
        WCGGGUIWndCommonBattleTechnologyResItem _item_wnd = new WCGGGUIWndCommonBattleTechnologyResItem(_itemMono);
        if (_item_wnd != null)
        {
            _m_wTechnologResItemList.Add(_item_wnd);
        }
        return _item_wnd;
    }
    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    /// <summary>
    /// Each item is discarded before the list is dropped; _onReset leaves the items alone.
    /// </summary>
    protected override void _onDiscard() {
        if (_m_wTechnologResItemList != null)
        {
            int _i;
            WCGGGUIWndCommonBattleTechnologyResItem _res_item;
            for (_i = 0; _i < _m_wTechnologResItemList.Count; _i++)
            {
                _res_item = _m_wTechnologResItemList[_i];
                if (_res_item == null)
                {
                    continue;
                }
                _res_item.discard();
            }
            _m_wTechnologResItemList.Clear();
            _m_wTechnologResItemList = null;
        }
    }

    protected override void _onWndInitDone()
    {
        _m_wTechnologResItemList = new List<WCGGGUIWndCommonBattleTechnologyResItem>();
    }




    public void initAllResItem(List<WCGActorCost> _costList)
    {
        // clearAll is called before the null check, so it runs even when the cost list is null.
        clearAll();
        if (_costList == null)
        {
            Debug.LogError("Item's CostList is null");
            return;
        }
        int _i;

        WCGGGUIWndCommonBattleTechnologyResItem _testItem;
        // One item per cost entry, in list order.
        for (_i = 0; _i < _costList.Count; _i++)
        {
            _testItem = addItemWnd();
            if (_testItem != null)
            {
                _testItem.initItem(_costList[_i]);
            }
        }
    }

    public void refreshAllResItem(List<float> _resList)
    {
        if (_m_wTechnologResItemList == null)
        {
            return;
        }
        int _i;
        WCGGGUIWndCommonBattleTechnologyResItem _res_item;
        for (_i = 0; _i < _m_wTechnologResItemList.Count; _i++)
        {
            _res_item = _m_wTechnologResItemList[_i];
            if (_res_item == null)
            {
                continue;
            }
            // Every item gets the same full list; in switchSelect that list is indexed by resource
            // type value.
            _res_item.refreshItem(_resList);
        }
    }

}
