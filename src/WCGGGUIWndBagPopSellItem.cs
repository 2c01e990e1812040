/*
 * The sell popup on the addition layer. It combines the common popup body, a sell-count picker, a
 * unit price bar and a total gain bar. It is opened by the detail bar after a queue node is added.
 * init fills every part, and counter changes update the chosen count and the gain bar. Confirm
 * sends a sell request for the chosen count, and both buttons close through the UI queue manager.
 * The sell count returns to 1 at init-done, on hide and on discard.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBagPopSellItem : _AWCGGGUIBasicWnd<WCGGGUIMonoBagPopSellItem>
{
    public WCGGGUIWndBagPopSellItem() : base(EALUIWndLayer.ADDITION) { }

    public static WCGGGUIWndBagPopSellItem instance
    {
        get
        {
            if (_g_wInstance == null)
            {
                _g_wInstance = new WCGGGUIWndBagPopSellItem();
            }
            return _g_wInstance;
        }
    }
    protected override string _monoAssetPath { get { return WCGGGUIMonoBagPopSellItem.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBagPopSellItem.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
    protected override void _onDiscard()
    {
        _m_iItem = null;
        _m_lSellCount = 1;

        if (_m_wPopComm != null) { _m_wPopComm.discard(); }
        if (_m_wCounter != null) { _m_wCounter.discard(); }
        if (_m_wPriceBar != null) { _m_wPriceBar.discard(); }
        if (_m_wGainBar != null) { _m_wGainBar.discard(); }
    }

    /// <summary>
    /// Resetting on hide makes the next opening start from 1 unless the counter changes it.
    /// </summary>
    protected override void _onHideWnd()
    {
        _m_lSellCount = 1;
    }

    protected override void _onReset()
    {
        if (_m_wPopComm != null) { _m_wPopComm.resetWnd(); }
        if (_m_wPriceBar != null) { _m_wPriceBar.resetWnd(); }
        if (_m_wGainBar != null) { _m_wGainBar.resetWnd(); }
    }

    protected override void _onShowWnd()
    {
        if (_m_wPopComm != null) { _m_wPopComm.showWnd(); }
        if (_m_wPriceBar != null) { _m_wPriceBar.showWnd(); }
        if (_m_wGainBar != null) { _m_wGainBar.showWnd(); }
    }

    protected override void _onWndInitDone()
    {
        _m_lSellCount = 1;

        if (wnd.popComm != null)
        {
            _m_wPopComm = new WCGGGUIWndBagPopCommon(wnd.popComm);
            _m_wPopComm.regCloseBtnEvent(_onCloseBtnClick);
            _m_wPopComm.regConfirmBtnEvent(_onConfirmBtnClick);
        }

        if (wnd.sellCounter != null)
        {
            _m_wCounter = new WCGGGUIWndBagPopCounter(wnd.sellCounter);
            _m_wCounter.regCounterChangedEvent(_onCounterChanged);
        }

        if (wnd.priceBar != null)
        {
            _m_wPriceBar = new WCGGGUIWndBagPriceList(wnd.priceBar);
        }

        if (wnd.gainBar != null)
        {
            _m_wGainBar = new WCGGGUIWndBagPriceList(wnd.gainBar);
        }
    }

    /// <summary>
    /// For a single item the counter is hidden and the sell count keeps its value of 1. Otherwise
    /// the counter is shown and restarted at 1. Both price bars start from the item's own price
    /// data.
    /// </summary>
    public void init(WCGBagItem _item)
    {
        _m_iItem = _item;

        if (_item.count == 1 && _m_wCounter != null)
        {
            _m_wCounter.hideWnd();
        }
        else if(_m_wCounter != null)
        {
            _m_wCounter.showWnd();
            _m_wCounter.init(_item);
        }

        if (_m_wPopComm != null)
        {
            _m_wPopComm.init(_item);
        }

        if (_m_wPriceBar != null)
        {
            _m_wPriceBar.init(_item);
        }

        if (_m_wGainBar != null)
        {
            _m_wGainBar.init(_item);
        }
    }

    /// <summary>
    /// Sends the sell request first, then rolls the UI queue back to close the popup.
    /// </summary>
    private void _onConfirmBtnClick(GameObject _btn)
    {
        WCGSingleton<WCGBagMgr>.instance.reqSellItems(_m_iItem, _m_lSellCount);
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    private void _onCloseBtnClick(GameObject _btn)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    /// <summary>
    /// Each gain entry is the unit sell price for that currency times the chosen count. For
    /// example, num 20 and count 3 give 60. Only the gain bar changes, and the price bar keeps the
    /// unit prices.
    /// </summary>
    private void _onCounterChanged(long _newCount)
    {
        _m_lSellCount = _newCount;
        var tmpSellPrices = _m_iItem.itemRefObj.sellPrice;
        for (int i = 0, tmpMax = tmpSellPrices.Count; i < tmpMax; ++i)
        {
            _m_wGainBar.setPrice(tmpSellPrices[i].uniform_item_id, tmpSellPrices[i].num * _newCount);
        }
    }

    private WCGGGUIWndBagPopCommon _m_wPopComm;
    private WCGGGUIWndBagPopCounter _m_wCounter;
    private WCGBagItem _m_iItem;
    private WCGGGUIWndBagPriceList _m_wPriceBar;
    private WCGGGUIWndBagPriceList _m_wGainBar;

    private long _m_lSellCount = 1;
    static private WCGGGUIWndBagPopSellItem _g_wInstance = null;
}
