/*
 * The batch-use popup on the addition layer. It combines the common popup body with a count picker
 * bounded by the item's count. It is opened by the detail bar only for batch-usable items with
 * more than one copy. init restarts the use count at 1, counter changes overwrite it, and confirm
 * closes the popup through the UI queue manager and then uses that many items.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBagPopUseItem : _AWCGGGUIBasicWnd<WCGGGUIMonoBagPopUseItem>
{
    public WCGGGUIWndBagPopUseItem() : base(EALUIWndLayer.ADDITION) { }

    public static WCGGGUIWndBagPopUseItem instance
    {
        get
        {
            if (_g_wInstance == null)
            {
                _g_wInstance = new WCGGGUIWndBagPopUseItem();
            }
            return _g_wInstance;
        }
    }

    protected override string _monoAssetPath { get { return WCGGGUIMonoBagPopUseItem.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBagPopUseItem.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onDiscard()
    {
        _m_iItem = null;
        _m_lUseCount = 1;

        if (_m_wPopComm != null) { _m_wPopComm.discard(); }
        if (_m_wCounter != null) { _m_wCounter.discard(); }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wPopComm != null) { _m_wPopComm.resetWnd(); }
        if (_m_wCounter != null) { _m_wCounter.resetWnd(); }
    }

    protected override void _onShowWnd()
    {
        if (_m_wPopComm != null) { _m_wPopComm.showWnd(); }
        if (_m_wCounter != null) { _m_wCounter.showWnd(); }
    }

    protected override void _onWndInitDone()
    {
        if (wnd.counter != null)
        {
            _m_wCounter = new WCGGGUIWndBagPopCounter(wnd.counter);
            _m_wCounter.regCounterChangedEvent(_onCounterChanged);
        }

        if (wnd.popComm != null)
        {
            _m_wPopComm = new WCGGGUIWndBagPopCommon(wnd.popComm);
            _m_wPopComm.regCloseBtnEvent(_onCloseBtnClick);
            _m_wPopComm.regConfirmBtnEvent(_onConfirmBtnClick);
        }
    }

    /// <summary>
    /// Both the local use count and the counter restart at 1, so a reopened popup never reuses the
    /// last amount.
    /// </summary>
    public void init(WCGBagItem _item)
    {
        _m_iItem = _item;
        _m_lUseCount = 1;
        if (_m_wCounter != null)
        {
            _m_wCounter.init(_item);
        }
        if (_m_wPopComm != null)
        {
            _m_wPopComm.init(_item);
        }
    }

    /// <summary>
    /// Rolls back the UI queue first, then asks the bag manager to use _m_lUseCount of the item.
    /// </summary>
    private void _onConfirmBtnClick(GameObject _btn)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        WCGSingleton<WCGBagMgr>.instance.useItems(_m_iItem, _m_lUseCount);
    }

    private void _onCloseBtnClick(GameObject _btn)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    /// <summary>
    /// Only stores the value. The counter has already updated its own label.
    /// </summary>
    private void _onCounterChanged(long _newCount)
    {
        _m_lUseCount = _newCount;
    }



    private WCGGGUIWndBagPopCommon _m_wPopComm;
    private WCGGGUIWndBagPopCounter _m_wCounter;
    private WCGBagItem _m_iItem;
    private long _m_lUseCount = 1;
    static private WCGGGUIWndBagPopUseItem _g_wInstance = null;
}
