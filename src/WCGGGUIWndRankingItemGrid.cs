using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 排行榜item容器窗口
/// </summary>
public class WCGGGUIWndRankingItemGrid : _AWCGGGUIBasicGridSubWnd<WCGGGUIMonoRankingItem, WCGGGUIMonoRankingItemGrid, WCGGGUIWndRankingItem>
{
    /// <summary>
    /// Holds the manager's list by reference; reset and discard drop that reference instead of clearing it.
    /// </summary>
    List<WCGRankInfo> _m_lRankInfoList;

    public WCGGGUIWndRankingItemGrid(WCGGGUIMonoRankingItemGrid _containerMono) : base(_containerMono)
    {
    }

    protected override WCGGGUIWndRankingItem _createItemWnd(WCGGGUIMonoRankingItem _itemMono)
    {
        return new WCGGGUIWndRankingItem(_itemMono);
    }

    protected override void _refreshItemwnd(WCGGGUIWndRankingItem _itemWnd, int _itemIdx)
    {
        // Rows past the end of the data get null, and the item keeps its old content.
        if (_itemIdx >= _m_lRankInfoList.Count)
        {
            _itemWnd.setItem(null);
            return;
        }

        WCGRankInfo info = _m_lRankInfoList[_itemIdx];
        _itemWnd.setItem(info);
    }
    
    #region 基础窗口

    /// <summary>
    /// 显示窗口
    /// </summary>

    protected override void _onShowWnd()
    {
    }

    /// <summary>
    /// 隐藏窗口
    /// </summary>
    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// 打开窗口观察者对象
    /// </summary>
    protected override void _onReset()
    {
        // Replaces the list with an empty one, leaving the list passed in by the caller intact.
        if(_m_lRankInfoList != null)
        {
            _m_lRankInfoList = new List<WCGRankInfo>();
        }
    }

    /// <summary>
    /// 丢弃
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_lRankInfoList != null)
        {
            _m_lRankInfoList = new List<WCGRankInfo>();
        }
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        _m_lRankInfoList = new List<WCGRankInfo>();
    }

    #endregion

    /// <summary>
    /// 设置当前排行榜列表
    /// </summary>
    /// <param name="_rankInfoList"></param>
    public void setItemList(List<WCGRankInfo> _rankInfoList)
    {
        // A null list is ignored and the current rows stay.
        if(_rankInfoList == null)
        {
            return;
        }

        _m_lRankInfoList = _rankInfoList;

        // 显示指定个数的排行榜内容
        _refreshAllItem();
    }

    #region 成员方法

    /// <summary>
    /// 刷新所有的item状态
    /// </summary>
    protected void _refreshAllItem()
    {
        if (_m_lRankInfoList == null)
        {
            // Item count follows the data list; the base grid calls _refreshItemwnd for each
            // index.
            setItemCount(0);
        }
        else
        {
            setItemCount(_m_lRankInfoList.Count);
        }
    }

    /// <summary>
    /// 页面滚动控制
    /// </summary>
    /// <param name="_isEnbale"></param>
    public void enableScrollRect(bool _isEnbale)
    {
        // Does nothing without a loaded prefab or a ScrollRect.
        if (wnd == null || null == wnd.scrollRect)
        {
            return;
        }
        wnd.scrollRect.enabled = _isEnbale;
    }

    #endregion
}
