/*
 * Lays out one cost row per price entry in a container of WCGGGUIWndCardDetailResItem widgets. It
 * keeps its own list of every row it creates, so that _onDiscard can discard each one. The list is
 * created in _onWndInitDone, and _createItemWnd relies on it already existing.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndCardDetailResGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCardDetailResItem, WCGGGUIMonoCardDetailResGrid, WCGGGUIWndCardDetailResItem>{

    private List<WCGGGUIWndCardDetailResItem> _m_wTechnologResItemList;

    public WCGGGUIWndCardDetailResGrid(WCGGGUIMonoCardDetailResGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndCardDetailResItem _createItemWnd(WCGGGUIMonoCardDetailResItem _itemMono) {
        var _technologBuildResItem = new WCGGGUIWndCardDetailResItem(_itemMono);
        if (_technologBuildResItem != null) {
            _m_wTechnologResItemList.Add(_technologBuildResItem);
        }
        return _technologBuildResItem;
    }

    protected override void _onShowWnd() {
        
    }

    protected override void _onHideWnd() {
        
    }

    protected override void _onReset() {
        
    }

    protected override void _onDiscard() {
        if (_m_wTechnologResItemList != null) {
            //discard list
            WCGGGUIWndCardDetailResItem _technologBuildItem;
            // Null entries are skipped; afterwards the list is cleared and dropped, so a second
            // discard does nothing.
            for (int i = 0; i < _m_wTechnologResItemList.Count; i++) {
                _technologBuildItem = _m_wTechnologResItemList[i];
                if (_technologBuildItem == null) {
                    continue;
                }
                _technologBuildItem.discard();
            }

            //clear list
            _m_wTechnologResItemList.Clear();
            _m_wTechnologResItemList = null;
        }
    }

    protected override void _onWndInitDone() {
        _m_wTechnologResItemList = new List<WCGGGUIWndCardDetailResItem>();
    }

    public void initAllResItem(List<LANRARIAShopGoodsPriceInfo> _costList) {
        // Existing rows are cleared first, so a null list logs an error and leaves the grid empty.
        clearAll();
        if (_costList == null) {
            Debug.LogError("Item's CostList is null");
            return;
        }

        WCGGGUIWndCardDetailResItem _itemWnd;
        // Adds one row per cost; when addItemWnd returns null, that cost is skipped.
        for (int i = 0; i < _costList.Count; i++) {
            _itemWnd = addItemWnd();
            if (_itemWnd != null) {
                _itemWnd.initItem(_costList[i]);
            }
        }
    }
    
}
