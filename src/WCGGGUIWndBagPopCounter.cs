/*
 * A quantity picker for the sell and use popups. It keeps a count between 1 and the item's total
 * and shows it as "count/total". Its four buttons step the count or jump to either end. A handler
 * fires only when the value actually changes.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBagPopCounter : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBagPopCounter>
{
    public WCGGGUIWndBagPopCounter(WCGGGUIMonoBagPopCounter _wnd) : base(_wnd) { }

    protected override void _onDiscard()
    {
        _m_dCountChangedEvent = null;
        _m_iSellCount = 0;
        _m_iTotalCount = 0;
    }
    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        ALUGUICommon.combineBtnClick(wnd.decreaseBtn, _onDecreaseBtnClick);
        ALUGUICommon.combineBtnClick(wnd.increaseBtn, _onIncreaseBtnClick);
        ALUGUICommon.combineBtnClick(wnd.minBtn, _onMinBtnClick);
        ALUGUICommon.combineBtnClick(wnd.maxBtn, _onMaxBtnClick);
    }

    /// <summary>
    /// Starts at 1 of item.count. No change event is raised here, so owners keep their own starting
    /// value of 1.
    /// </summary>
    public void init(WCGBagItem _item)
    {
        _m_iSellCount = 1;
        _m_iTotalCount = _item.count;
        ALUGUICommon.setLabelTxt(wnd.countInfo,
            _m_iSellCount + "/" + _m_iTotalCount);
    }

    /// <summary>
    /// Stops at 1, so the count never drops below 1.
    /// </summary>
    private void _onDecreaseBtnClick(GameObject _btn)
    {
        if(_m_iSellCount <= 1) { return; }
        --_m_iSellCount;
        _onSellCountChanged(_m_iSellCount);
    }

    private void _onIncreaseBtnClick(GameObject _btn)
    {
        if(_m_iSellCount >= _m_iTotalCount) { return; }
        ++_m_iSellCount;
        _onSellCountChanged(_m_iSellCount);
    }

    /// <summary>
    /// With a total of 5 and a count of 2, the count jumps to 5, the label reads "5/5" and
    /// listeners receive 5. A second click does nothing.
    /// </summary>
    private void _onMaxBtnClick(GameObject _btn)
    {
        if (_m_iSellCount == _m_iTotalCount) { return; }
        _m_iSellCount = _m_iTotalCount;
        _onSellCountChanged(_m_iSellCount);
    }

    private void _onMinBtnClick(GameObject _btn)
    {
        if(_m_iSellCount == 1) { return; }
        _m_iSellCount = 1;
        _onSellCountChanged(_m_iSellCount);
    }

    /// <summary>
    /// Both branches give the same result, since adding a delegate to null yields that delegate.
    /// Null handlers are ignored.
    /// </summary>
    public void regCounterChangedEvent(System.Action<long> _event)
    {
        if(_event == null) { return; }
        if (_m_dCountChangedEvent == null)
        {
            _m_dCountChangedEvent = _event;
        }
        else
        {
            _m_dCountChangedEvent += _event;
        }
    }

    private void _onSellCountChanged(long _newCount)
    {
        wnd.countInfo.text = _newCount + "/" + _m_iTotalCount;
        if (_m_dCountChangedEvent != null)
        {
            _m_dCountChangedEvent(_newCount);
        }
    }

    private System.Action<long> _m_dCountChangedEvent;
    private long _m_iSellCount;
    private long _m_iTotalCount;
}
