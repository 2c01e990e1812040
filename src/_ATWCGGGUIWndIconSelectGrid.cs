using System;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// The icons of a table to pick from, a select button each (made the first time), the picked one
/// selected; a tap on a button reports its icon. The subclass names the table and binds a button
/// to its icon.
/// </summary>
public abstract class _ATWCGGGUIWndIconSelectGrid<_T_BUTTON, _T_REF> : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonSelectButton, WCGGGUIMonoCommonSelectButtonGrid, _T_BUTTON>
    where _T_BUTTON : _ATWCGGGUIWndCommonSelectButton<WCGGGUIMonoCommonSelectButton>
    where _T_REF : class, _IALBasicRefObj
{
    private List<_T_BUTTON> _m_lItemList = new List<_T_BUTTON>();

    public Action<_T_REF> clickDelegate;

    protected _ATWCGGGUIWndIconSelectGrid(WCGGGUIMonoCommonSelectButtonGrid _containerMono) : base(_containerMono) { }

    protected abstract List<_T_REF> _refList { get; }
    protected abstract _T_REF _iconRef(_T_BUTTON _item);
    protected abstract void _setItem(_T_BUTTON _item, _T_REF _ref);

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }

    protected override void _onDiscard()
    {
        _m_lItemList.Clear();
        clickDelegate = null;
    }

    protected override void _onWndInitDone() { }

    /// <summary>
    /// The buttons of the table's icons, the one of _selectId selected.
    /// </summary>
    public void refreshWindow(long _selectId)
    {
        if (0 == _m_lItemList.Count)
        {
            List<_T_REF> refList = _refList;
            for (int i = 0; null != refList && i < refList.Count; i++)
            {
                if (null == refList[i])
                {
                    continue;
                }
                _T_BUTTON item = addItemWnd();
                if (null == item)
                {
                    continue;
                }
                item.showWnd();
                _setItem(item, refList[i]);
                _m_lItemList.Add(item);
            }
        }
        setSelected(_selectId);
    }

    public void setSelected(long _selectId)
    {
        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            _T_REF iconRef = _iconRef(_m_lItemList[i]);
            _m_lItemList[i].setSelected(null != iconRef && iconRef._refId == _selectId);
        }
    }

    protected void _onClickItem(_T_BUTTON _item)
    {
        _T_REF iconRef = _iconRef(_item);
        if (null != clickDelegate && null != iconRef)
        {
            clickDelegate(iconRef);
        }
    }
}
