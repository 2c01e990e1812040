using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// The grid of the rewards to pick from: one cell per reward, a tap picks or unpicks a cell, and
/// once the needed number is picked a new pick replaces the earliest one. The pop-up's confirm
/// button follows the count. The grid made last is the one the cells report to (instance).
/// </summary>
public class WCGGGUIWndBagSelectItemGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoBagSelectItemGridItem, WCGGGUIMonoBagSelectItemGrid, WCGGGUIWndBagSelectItemGridItem>
{
    private static WCGGGUIWndBagSelectItemGrid _g_instance = null;
    public static WCGGGUIWndBagSelectItemGrid instance { get { return _g_instance; } }

    private List<WCGGGUIWndBagSelectItemGridItem> _m_lItemList = new List<WCGGGUIWndBagSelectItemGridItem>();
    private List<int> _m_lSelectedIndexList = new List<int>();
    private int _m_iNeedSelectNum = 0;

    public WCGGGUIWndBagSelectItemGrid(WCGGGUIMonoBagSelectItemGrid _containerMono) : base(_containerMono)
    {
        _g_instance = this;
    }

    /// <summary>
    /// The indexes of the picked rewards, in the order they were picked.
    /// </summary>
    public List<int> SelectedIndexList { get { return new List<int>(_m_lSelectedIndexList); } }

    protected override WCGGGUIWndBagSelectItemGridItem _createItemWnd(WCGGGUIMonoBagSelectItemGridItem _itemMono)
    {
        return new WCGGGUIWndBagSelectItemGridItem(_itemMono);
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        _clearItems();
    }

    protected override void _onDiscard()
    {
        _m_lItemList.Clear();
        _m_lSelectedIndexList.Clear();
        if (_g_instance == this)
        {
            _g_instance = null;
        }
    }

    protected override void _onWndInitDone() { }

    private void _clearItems()
    {
        clearAll();
        _m_lItemList.Clear();
        _m_lSelectedIndexList.Clear();
    }

    /// <summary>
    /// Shows one cell per reward, none picked; _needSelectNum rewards are to be picked.
    /// </summary>
    public void refreshWindow(List<LANRARIAGoodsPriceInfoObj> _uniformIdToNumList, int _needSelectNum)
    {
        _clearItems();
        _m_iNeedSelectNum = _needSelectNum;
        showWnd();

        if (null != _uniformIdToNumList)
        {
            for (int i = 0; i < _uniformIdToNumList.Count; i++)
            {
                if (null == _uniformIdToNumList[i])
                {
                    continue;
                }
                WCGGGUIWndBagSelectItemGridItem item = addItemWnd();
                if (null == item)
                {
                    continue;
                }
                item.Index = i;
                item.showWnd();
                item.setItem(_uniformIdToNumList[i]);
                item.setSelected(false);
                _m_lItemList.Add(item);
            }
        }
        _refreshConfirm();
    }

    /// <summary>
    /// A tap on the cell of the reward _index.
    /// </summary>
    public void chgIndex(int _index)
    {
        if (_index < 0)
        {
            return;
        }

        if (_m_lSelectedIndexList.Contains(_index))
        {
            _m_lSelectedIndexList.Remove(_index);
            _setItemSelected(_index, false);
        }
        else
        {
            if (_m_iNeedSelectNum <= 0)
            {
                return;
            }
            if (_m_lSelectedIndexList.Count >= _m_iNeedSelectNum)
            {
                int earliest = _m_lSelectedIndexList[0];
                _m_lSelectedIndexList.RemoveAt(0);
                _setItemSelected(earliest, false);
            }
            _m_lSelectedIndexList.Add(_index);
            _setItemSelected(_index, true);
        }
        _refreshConfirm();
    }

    private void _setItemSelected(int _index, bool _isSelect)
    {
        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            if (_m_lItemList[i].Index == _index)
            {
                _m_lItemList[i].setSelected(_isSelect);
            }
        }
    }

    private void _refreshConfirm()
    {
        if (null != WCGGGUIWndBagSelectItem.instance.wnd)
        {
            WCGGGUIWndBagSelectItem.instance.ShowBtnConfirm(_m_lSelectedIndexList.Count, _m_iNeedSelectNum);
        }
    }
}
