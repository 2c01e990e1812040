using System;
using System.Collections.Generic;

/// <summary>
/// The guild icons to pick from (all of the table), the picked one selected.
/// </summary>
public class WCGGGUIWndGuildIconSelectGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonSelectButton, WCGGGUIMonoCommonSelectButtonGrid, WCGGGUIWndGuildIconISelectButton>
{
    private List<WCGGGUIWndGuildIconISelectButton> _m_lItemList = new List<WCGGGUIWndGuildIconISelectButton>();

    public Action<WCGGuildIconRefObj> clickDelegate;

    public WCGGGUIWndGuildIconSelectGrid(WCGGGUIMonoCommonSelectButtonGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndGuildIconISelectButton _createItemWnd(WCGGGUIMonoCommonSelectButton _itemMono)
    {
        return new WCGGGUIWndGuildIconISelectButton(_itemMono);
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
            List<WCGGuildIconRefObj> refList = WCGSingleton<WCGRefCoreMgr>.instance.guildIconList;
            for (int i = 0; null != refList && i < refList.Count; i++)
            {
                if (null == refList[i])
                {
                    continue;
                }
                WCGGGUIWndGuildIconISelectButton item = addItemWnd();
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
            WCGGuildIconRefObj iconRef = _m_lItemList[i].guildIconRef;
            _m_lItemList[i].setSelected(null != iconRef && iconRef.id == _selectId);
        }
    }

    private void _onClickItem(WCGGGUIWndGuildIconISelectButton _item)
    {
        if (null != clickDelegate && null != _item.guildIconRef)
        {
            clickDelegate(_item.guildIconRef);
        }
    }
}
