using System;
using System.Collections.Generic;

/// <summary>
/// The national icons of a guild to pick from (all of the table), the picked one selected.
/// </summary>
public class WCGGGUIWndGuildNationalIconSelectGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonSelectButton, WCGGGUIMonoCommonSelectButtonGrid, WCGGGUIWndGuildNationalIconSelectButton>
{
    private List<WCGGGUIWndGuildNationalIconSelectButton> _m_lItemList = new List<WCGGGUIWndGuildNationalIconSelectButton>();

    public Action<WCGNationalIconRefObj> clickDelegate;

    public WCGGGUIWndGuildNationalIconSelectGrid(WCGGGUIMonoCommonSelectButtonGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndGuildNationalIconSelectButton _createItemWnd(WCGGGUIMonoCommonSelectButton _itemMono)
    {
        return new WCGGGUIWndGuildNationalIconSelectButton(_itemMono);
    }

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
    /// One button per icon of the table (made the first time), the one of _selectId selected.
    /// </summary>
    public void refreshWindow(long _selectId)
    {
        if (0 == _m_lItemList.Count)
        {
            List<WCGNationalIconRefObj> refList = WCGSingleton<WCGRefCoreMgr>.instance.nationalIconList;
            for (int i = 0; null != refList && i < refList.Count; i++)
            {
                if (null == refList[i])
                {
                    continue;
                }
                WCGGGUIWndGuildNationalIconSelectButton item = addItemWnd();
                if (null == item)
                {
                    continue;
                }
                item.showWnd();
                item.setItem(refList[i]);
                item.onClickSelectButton = _onClickItem;
                _m_lItemList.Add(item);
            }
        }
        setSelected(_selectId);
    }

    public void setSelected(long _selectId)
    {
        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            WCGNationalIconRefObj iconRef = _m_lItemList[i].nationalIconRef;
            _m_lItemList[i].setSelected(null != iconRef && iconRef.id == _selectId);
        }
    }

    private void _onClickItem(WCGGGUIWndGuildNationalIconSelectButton _item)
    {
        if (null != clickDelegate && null != _item.nationalIconRef)
        {
            clickDelegate(_item.nationalIconRef);
        }
    }
}
