using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// A container showing a list of data, a row each: rows are kept and reused from one list to the
/// next, rows beyond the list hide. The subclass fills a row from its data.
/// </summary>
public abstract class _ATWCGGGUIWndRowGrid<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND, _T_DATA> : _AWCGGGUIBasicSubWndContainer<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND>
    where _T_ITEM_MONO : _AALBasicUIWndMono
    where _T_CONTAINER_MONO : _TALUGUIMonoContainerWnd<_T_ITEM_MONO>
    where _T_ITEM_WND : _ATALBasicUISubWnd<_T_ITEM_MONO>
{
    private List<_T_ITEM_WND> _m_lItemList = new List<_T_ITEM_WND>();

    protected _ATWCGGGUIWndRowGrid(_T_CONTAINER_MONO _containerMono) : base(_containerMono) { }

    protected abstract void _setRowData(_T_ITEM_WND _itemWnd, _T_DATA _data);

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            _m_lItemList[i].resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        _m_lItemList.Clear();
    }

    protected override void _onWndInitDone() { }

    public void refreshWindow(List<_T_DATA> _dataList)
    {
        int count = null == _dataList ? 0 : _dataList.Count;
        for (int i = 0; i < count; i++)
        {
            if (i >= _m_lItemList.Count)
            {
                _T_ITEM_WND newItem = addItemWnd();
                if (null == newItem)
                {
                    return;
                }
                _m_lItemList.Add(newItem);
            }
            _m_lItemList[i].showWnd();
            _setRowData(_m_lItemList[i], _dataList[i]);
        }
        for (int i = count; i < _m_lItemList.Count; i++)
        {
            _m_lItemList[i].hideWnd();
        }
    }
}
