/*
 * Main bag window, which builds tab wrappers and an item grid from its mono view. It keeps the
 * grid in step with the bag manager by subscribing to the add, update and remove delegates at init
 * and unsubscribing on discard. The selected item type decides which items the grid shows, with
 * NONE meaning all, and a tab click clears that tab's red-tip count and switches the type. Bag
 * events are ignored while the window is hidden, and only items matching the selected type reach
 * the grid.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBag : _AWCGGGUIBasicWnd<WCGGGUIMonoBag>
{
    #region [父]

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoBag.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoBag.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    public WCGGGUIWndBag(EALUIWndLayer _layer) : base(_layer)
    {
    }

    protected override void _onDiscard()
    {
        if (_m_wItemGrid != null)
        {
            _m_wItemGrid.discard();
            _m_wItemGrid = null;
        }

        if (_m_lTabList != null)
        {
            for (int a = 0, max = _m_lTabList.Count; a < max; a++)
            {
                _m_lTabList[a].discard();
            }
            _m_lTabList.Clear();
            _m_lTabList = null;
        }

        _m_wCurTab = null;

        WCGSingleton<WCGBagMgr>.instance.addItemEvent -= _onAddItem;
        WCGSingleton<WCGBagMgr>.instance.removeItemEvent -= _onRemoveItem;
        WCGSingleton<WCGBagMgr>.instance.updateItemEvet -= _onUpdateItem;
    }

    protected override void _onHideWnd()
    {
        // Hiding toggles the tab whose classif is NONE and forgets the current tab, so no stale
        // tab stays selected.
        _resetTab(EWCGBagItemType.NONE);
        _m_wCurTab = null;

        if (_m_wItemGrid != null)
        {
            _m_wItemGrid.hideWnd();
        }
    }

    protected override void _onReset()
    {
        if (_m_wItemGrid != null)
        {
            _m_wItemGrid.resetWnd();
        }
    }

    protected override void _onShowWnd()
    {
        if (_m_wItemGrid != null)
        {
            _m_wItemGrid.showWnd();
        }

        // Each show starts on NONE, which reloads the grid with every bag item.
        setSelectItemType(EWCGBagItemType.NONE);
        refreshTabRedTip();
    }

    #endregion

    #region Var

    private EWCGBagItemType _m_eSelectItemType;

    private WCGGGUIWndBagTab _m_wCurTab;
    private List<WCGGGUIWndBagTab> _m_lTabList;

    private WCGGGUIWndBagItemGrid _m_wItemGrid;

    #endregion
    #region public  

    public void setSelectItemType(EWCGBagItemType _classif)
    {
        _m_eSelectItemType = _classif;

        _resetTab(_m_eSelectItemType);

        if (_m_wItemGrid != null)
        {
            // The grid receives a fresh list from the bag manager, filtered by the selected type.
            _m_wItemGrid.setItemList(WCGSingleton<WCGBagMgr>.instance.getItemListByType(_m_eSelectItemType));
        }
    }

    private void _resetTab(EWCGBagItemType _classif)
    {
        if (_m_lTabList == null)
        {
            return;
        }

        // The previous tab is switched off first. If no tab matches _classif, none stays toggled
        // and _m_wCurTab still points at the old tab.
        if (_m_wCurTab != null)
        {
            _m_wCurTab.setToggleState(false);
        }

        WCGGGUIWndBagTab item = null;
        for (int a = 0, max = _m_lTabList.Count; a < max; a++)
        {
            item = _m_lTabList[a];
            if (item == null || null == item.wnd)
            {
                continue;
            }

            if (item.wnd.classif == _classif)
            {
                _m_wCurTab = item;
                _m_wCurTab.setToggleState(true);
                break;
            }
        }
    }

    #endregion

    #region class method

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }
        if (wnd.tabList != null)
        {
            _m_lTabList = new List<WCGGGUIWndBagTab>();
            for (int a = 0, max = wnd.tabList.Count; a < max; a++)
            {
                WCGGGUIWndBagTab t = new WCGGGUIWndBagTab(wnd.tabList[a]);
                _m_lTabList.Add(t);
                t.regClickEvent(_onTabClick);
            }
        }
        if (wnd.itemGrid != null)
        {
            _m_wItemGrid = new WCGGGUIWndBagItemGrid(wnd.itemGrid);
        }

        // Subscriptions go through the bag manager's delegate properties, so clearing the bag
        // manager removes them.
        WCGSingleton<WCGBagMgr>.instance.updateItemEvet += _onUpdateItem;
        WCGSingleton<WCGBagMgr>.instance.addItemEvent += _onAddItem;
        WCGSingleton<WCGBagMgr>.instance.removeItemEvent += _onRemoveItem;

        //返回按钮
        ALUGUICommon.combineBtnClick(wnd.returnBtn, _onReturnBtnClick);
    }


    private void _onReturnBtnClick(GameObject _btn)
    {
        // Leaving clears all red tips and reports the leave time to the server before rolling the
        // UI queue back.
        WCGSingleton<WCGBagRedTipMgr>.instance.clear();

        WCGSingleton<WCGBagMgr>.instance.reqUpdateLeaveBagTime();

        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueMainReuseNode));
    }

    private void _onTabClick(WCGGGUIWndBagTab _tab)
    {
        if (_tab == null)
        {
            return;
        }

        WCGSingleton<WCGBagRedTipMgr>.instance.clearTabRedTipNum(_tab.wnd.classif);
        refreshTabRedTip();

        // The tab's red tips are cleared even when it is already selected; the grid is reloaded
        // only when the type actually changes.
        if (_m_eSelectItemType == _tab.wnd.classif)
        {
            return;
        }

        setSelectItemType(_tab.wnd.classif);
    }

    private void _onUpdateItem(WCGBagItem _item)
    {
        if (!isShow || _item == null)
        {
            return;
        }

        // Update events change the grid but, unlike add and remove, do not refresh the tab red
        // tips.
        if (_needUpdateItem(_item) && _m_wItemGrid != null)
        {
            _m_wItemGrid.updateItem(_item);
        }
    }

    private void _onRemoveItem(WCGBagItem _item)
    {
        if (!isShow || _item == null)
        {
            return;
        }

        if (_needUpdateItem(_item) && _m_wItemGrid != null)
        {
            _m_wItemGrid.removeItem(_item);
        }

        refreshTabRedTip();
    }

    private void _onAddItem(WCGBagItem _item)
    {
        if (!isShow)
        {
            return;
        }

        if (_needUpdateItem(_item) && _m_wItemGrid != null)
        {
            _m_wItemGrid.addItem(_item);
        }

        refreshTabRedTip();
    }

    private bool _needUpdateItem(WCGBagItem _item)
    {
        if (_item == null || _item.itemRefObj == null)
        {
            return false;
        }

        // NONE accepts every item; otherwise the item's type must equal the selected type.
        return _m_eSelectItemType == EWCGBagItemType.NONE || _m_eSelectItemType == _item.itemRefObj.itemType;
    }

    public void refreshTabRedTip()
    {
        if (_m_lTabList == null)
        {
            return;
        }

        WCGGGUIWndBagTab tab = null;

        for (int a = 0, max = _m_lTabList.Count; a < max; a++)
        {
            tab = _m_lTabList[a];

            if (tab == null)
            {
                continue;
            }

            tab.refreshRedTip();
        }
    }

    #endregion

    #region singleton
    private static WCGGGUIWndBag _m_gInstance;

    public static WCGGGUIWndBag instance
    {
        get
        {
            if (_m_gInstance == null)
            {
                // Created lazily on first access, on the NORMAL layer.
                _m_gInstance = new WCGGGUIWndBag(EALUIWndLayer.NORMAL);
            }

            return _m_gInstance;
        }
    }
    #endregion
}
