/*
 * Caches live competition records for one competition type, split into pages of
 * WCGGGUIWndLive.instance.ShowCount items each. addnewLiveInfo replaces one page: it sets the
 * current and maximum page, removes that page's old range, and inserts the new records at the
 * page's offset. liveInfo slices one page out of the flat list and makes it the current page.
 * Slots of pages not loaded yet can hold null entries.
 */
using System.Collections.Generic;
using ZALSALIO.p003_NormalOp;
using UnityEngine;

/// <summary>
/// 每个子数据
/// </summary>
public class WCGLiveData
{

    private EWCGLiveCompetitionType _m_eLiveCompetitionType;
    /// <summary>
    /// 最大页面 下标
    /// </summary>
    private int _m_iMaxPageIndex;
    /// <summary>
    /// 当前页面 下标
    /// </summary>
    private int _m_iCurPageIndex;

    /// <summary>
    /// 直播信息列表
    /// </summary>
    private List<WCGLiveInfo> _m_lLiveInfoList;
    private List<WCGLiveInfo> _m_TempLiveInfoList;

    public WCGLiveData(EWCGLiveCompetitionType _type)
    {
        _m_eLiveCompetitionType = _type;
        // Pages are numbered from 1, so page p covers items ShowCount*(p-1) up to ShowCount*p-1.
        _m_iMaxPageIndex = 1;
        _m_iCurPageIndex = 1;
        _m_lLiveInfoList = new List<WCGLiveInfo>();
        _m_TempLiveInfoList = new List<WCGLiveInfo>();
    }

    public EWCGLiveCompetitionType LiveCompetitionType
    {
        get { return _m_eLiveCompetitionType; }
    }

    public int MaxPageIndex
    {
        get { return _m_iMaxPageIndex; }
    }

    public int CurPageIndex
    {
        get { return _m_iCurPageIndex; }
    }

    public List<WCGLiveInfo> LiveInfoList
    {
        get { return _m_lLiveInfoList; }
    }
    public List<WCGLiveInfo> curInfoList
    {
        get { return liveInfo(_m_iCurPageIndex); }
    }

    /// <summary>
    /// Only the upper bound is checked against the last total page count received.
    /// </summary>
    public bool PageLegal(int _page)
    {
        return (_m_iMaxPageIndex >= _page);
    }

    /// <summary>
    /// 从数据中移除某一页的直播信息
    /// </summary>
    public void removeLiveInfoForPage(int _page)
    {
        if (!PageLegal(_page) || _m_lLiveInfoList == null)
        {
            return;
        }

        // Pages past the last item are skipped. With 25 items and ShowCount 10, Ceil(2.5) = 3, so
        // pages 1 to 3 pass and page 4 returns.
        if (Mathf.Ceil((float)_m_lLiveInfoList.Count / (float)WCGGGUIWndLive.instance.ShowCount) < _page)
        {
            return;
        }

        // The count removed is a full ShowCount, or fewer on the last page. With 25 items,
        // ShowCount 10 and page 3, it removes 5 items starting at index 20.
        _m_lLiveInfoList.RemoveRange(
            WCGGGUIWndLive.instance.ShowCount * (_page - 1),
            _m_lLiveInfoList.Count - WCGGGUIWndLive.instance.ShowCount * (_page - 1) > WCGGGUIWndLive.instance.ShowCount
            ? WCGGGUIWndLive.instance.ShowCount : _m_lLiveInfoList.Count - WCGGGUIWndLive.instance.ShowCount * (_page - 1)
            );
    }
    /// <summary>
    /// 获取对应页面的直播信息
    /// </summary>
    /// <param name="_page">页数</param>
    public List<WCGLiveInfo> liveInfo(int _page)
    {
        if (!PageLegal(_page) || _m_lLiveInfoList == null)
        {
            return null;
        }

        if (Mathf.Ceil((float)_m_lLiveInfoList.Count / (float)WCGGGUIWndLive.instance.ShowCount) < _page)
        {
            return null;
        }

        // Same range as removeLiveInfoForPage: page 3 of 25 items gives GetRange(20, 5). A new
        // list is created on each call, and its entries may be null placeholders.
        _m_TempLiveInfoList = _m_lLiveInfoList.GetRange(
            WCGGGUIWndLive.instance.ShowCount * (_page - 1),
            _m_lLiveInfoList.Count - WCGGGUIWndLive.instance.ShowCount * (_page - 1) > WCGGGUIWndLive.instance.ShowCount
            ? WCGGGUIWndLive.instance.ShowCount : _m_lLiveInfoList.Count - WCGGGUIWndLive.instance.ShowCount * (_page - 1)
            );

        // Reading a page also makes it the current page, so curInfoList and CurPageIndex follow
        // the last page read.
        _m_iCurPageIndex = _page;
        return _m_TempLiveInfoList;
    }

    public void addnewLiveInfo(int curpage, int _totalPage, List<ZALSALIO_EliteBattleRecordInfo> _elitBattleRecordInfo)
    {
        _m_iCurPageIndex = curpage;
        _m_iMaxPageIndex = _totalPage;
        //将替换的页清空
        removeLiveInfoForPage(_m_iCurPageIndex);
        if (!PageLegal(_m_iCurPageIndex) || _m_lLiveInfoList == null)
        {
            return;
        }
        if (_elitBattleRecordInfo != null)
        {
            ZALSALIO_EliteBattleRecordInfo _record;
            for (int i = 0; i < _elitBattleRecordInfo.Count; i++)
            {
                _record = _elitBattleRecordInfo[i];
                if (_record == null)
                {
                    continue;
                }
                // Inserts at the page's offset so the page's items stay in server order. Places of
                // earlier pages not loaded yet are held by null entries until their page arrives.
                int _index = WCGGGUIWndLive.instance.ShowCount * (curpage - 1) + i;
                while (_m_lLiveInfoList.Count < _index)
                {
                    _m_lLiveInfoList.Add(null);
                }
                _m_lLiveInfoList.Insert(_index, new WCGLiveInfo(_record));
            }
        }
    }
}
