using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// A scrolled grid showing a list of data, a row each: the grid keeps its own copy of the list.
/// The subclass makes a row and fills it from its data.
/// </summary>
public abstract class _ATWCGGGUIWndDataGrid<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND, _T_DATA> : _AWCGGGUIBasicGridSubWnd<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND>
    where _T_ITEM_MONO : _TALUGUIMonoGridItem
    where _T_CONTAINER_MONO : _TALUGUIMonoGridWnd<_T_ITEM_MONO>
    where _T_ITEM_WND : _ATALUGUIBasicGridItemWnd<_T_ITEM_MONO>
{
    protected List<_T_DATA> _m_lDataList = new List<_T_DATA>();

    protected _ATWCGGGUIWndDataGrid(_T_CONTAINER_MONO _wnd) : base(_wnd) { }

    protected abstract void _setRowData(_T_ITEM_WND _itemWnd, _T_DATA _data);

    protected override void _refreshItemwnd(_T_ITEM_WND _itemWnd, int _itemIdx)
    {
        _itemWnd.showWnd();
        _setRowData(_itemWnd, _m_lDataList[_itemIdx]);
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { _m_lDataList.Clear(); }
    protected override void _onDiscard() { _m_lDataList.Clear(); }
    protected override void _onWndInitDone() { }

    /// <summary>
    /// Copies the list to show (null shows none); the caller then sets the item count.
    /// </summary>
    protected void _setDataList(List<_T_DATA> _dataList)
    {
        _m_lDataList.Clear();
        if (null != _dataList)
        {
            _m_lDataList.AddRange(_dataList);
        }
    }
}
