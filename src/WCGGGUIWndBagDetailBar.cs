/*
 * Shows the detail panel for the selected bag item: its icon, its sell price list, its
 * description, and sell and use buttons. It is a lazily created singleton window on the normal
 * layer. The item grid calls showWnd and then init each time the selection changes. _onWndInitDone
 * wraps the mono parts in sub-windows once, and the lifecycle overrides forward show, reset and
 * discard to them. The button clicks either use items straight through the bag manager or open the
 * sell or use popup. Each popup is opened by first adding a node to the UI queue manager and then
 * filling the popup with the current item.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBagDetailBar : _AWCGGGUIBasicWnd<WCGGGUIMonoBagDetailBar>
{
    public WCGGGUIWndBagDetailBar() : base(EALUIWndLayer.NORMAL) { }

    /// <summary>
    /// Created on first access and shared by every caller, such as the item grid, so state from one
    /// init stays until the next init.
    /// </summary>
    public static WCGGGUIWndBagDetailBar instance
    {
        get
        {
            if (_g_wInstance == null)
            {
                _g_wInstance = new WCGGGUIWndBagDetailBar();
            }
            return _g_wInstance;
        }
    }
    protected override string _monoAssetPath { get { return WCGGGUIMonoBagDetailBar.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBagDetailBar.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
    protected override void _onDiscard()
    {
        _m_iItem = null;

        if (_m_wItemIcon != null) { _m_wItemIcon.discard(); }
        if (_m_wPriceList != null) { _m_wPriceList.discard(); }
        if (_m_bBtns != null) { _m_bBtns.discard(); }
        _m_bBtns = null;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wPriceList != null) { _m_wPriceList.resetWnd(); }
        if (_m_wItemIcon != null) { _m_wItemIcon.resetWnd(); }
    }

    protected override void _onShowWnd()
    {
        if (_m_wPriceList != null) { _m_wPriceList.showWnd(); }
        if (_m_wItemIcon != null) { _m_wItemIcon.showWnd(); }
    }

    /// <summary>
    /// Each wrapper is created only when its mono part exists. The button wrapper needs both the
    /// sell and the use button, and its events are routed to the click handlers below.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (wnd.priceList != null)
        {
            _m_wPriceList = new WCGGGUIWndBagPriceList(wnd.priceList);
        }
        if (wnd.itemIcon != null)
        {
            _m_wItemIcon = new WCGGGUIWndBagCommonItem(wnd.itemIcon);
        }
        if (wnd.sellBtn != null && wnd.useBtn != null)
        {
            _m_bBtns = new WCGBagDetailBtn(wnd.sellBtn, wnd.useBtn);
            _m_bBtns.sellItemEvent += _onSellBtnClicked;
            _m_bBtns.useItemEvent += _onUseBtnClicked;
        }
    }

    /// <summary>
    /// A null item hides the panel. This happens when the grid has nothing selected, for example
    /// after its list becomes empty.
    /// </summary>
    public void init(WCGBagItem _item)
    {
        if (_item == null) { hideWnd(); return; }
        _m_iItem = _item;
        _m_bBtns.init(_item);
        if (_m_wItemIcon != null)
        {
            _m_wItemIcon.init(_item);
        }
        if (_m_wPriceList != null)
        {
            // The price list is shown and filled only for sellable items. The forbidSell marker
            // always shows the opposite state.
            if (_item.itemRefObj.canSell)
            {
                _m_wPriceList.showWnd();
                _m_wPriceList.init(_item);
            }
            else
            {
                _m_wPriceList.hideWnd();
            }
        }
        ALUGUICommon.setGameObjEnable(wnd.forbidSell, !_item.itemRefObj.canSell);
        // Uses the translated des text from the item reference when it is non-empty. Otherwise it
        // falls back to the uniform reference's own description.
        string tmpDes = string.Empty;
        if (!string.IsNullOrEmpty(_item.itemRefObj.des))
        {
            tmpDes = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_item.itemRefObj.des);
        }
        else
        {
            tmpDes = _item.uniformRefObj.getDesc();
        }
        ALUGUICommon.setLabelTxt(wnd.itemDes, tmpDes);
    }

    /// <summary>
    /// A count of 1 uses one item at once. A larger count uses one at once unless the item allows
    /// batch use, in which case the use popup opens so the player can pick an amount. For example,
    /// 5 batch-usable potions open the popup. A count of 0 or less does nothing.
    /// </summary>
    private void _onUseBtnClicked()
    {
        if (_m_iItem.count == 1)
        {
            WCGSingleton<WCGBagMgr>.instance.useItems(_m_iItem, 1);
        }
        else if (_m_iItem.count > 1)
        {
            if (!_m_iItem.itemRefObj.canBatchUse)
            {
                WCGSingleton<WCGBagMgr>.instance.useItems(_m_iItem, 1);
            }
            else
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIWndQueueBagUseItemNode());
                WCGGGUIWndBagPopUseItem.instance.init(_m_iItem);
            }
        }
    }

    /// <summary>
    /// Selling always goes through the sell popup, whatever the count. The popup hides its counter
    /// when the count is 1.
    /// </summary>
    private void _onSellBtnClicked()
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIWndQueueBagSellItemNode());
        WCGGGUIWndBagPopSellItem.instance.init(_m_iItem);
    }

    private WCGBagItem _m_iItem;
    private WCGGGUIWndBagCommonItem _m_wItemIcon;
    private WCGBagDetailBtn _m_bBtns;
    private WCGGGUIWndBagPriceList _m_wPriceList;
    static private WCGGGUIWndBagDetailBar _g_wInstance = null;
}
