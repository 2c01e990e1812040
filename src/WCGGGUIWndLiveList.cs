/*
 * Keeps one pool of grid items per competition type and shows a page of live records in the pool
 * for the requested type. Init builds the pools from the mono's showList. preInit and chgVeiw hide
 * the outgoing type's items, and initGrid fills items in order and hides the rest. Every lookup
 * shares the scratch fields _m_lTempList and _m_wTempItem. As a result, _getLiveGridItem searches
 * whichever pool the last ShowCount, initGrid or _hideItems call bound.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
public class WCGGGUIWndLiveList : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoLiveList>
{
    /// <summary>
    /// Type whose pool is currently shown. It is set by preInit and chgVeiw and read by ShowCount.
    /// </summary>
    private EWCGLiveCompetitionType _m_eLiveCompetitionType;
    /// <summary>
    /// One item list per type, built once at init, with keys compared by
    /// EWCGLiveCompetitionTypeComparer.
    /// </summary>
    private Dictionary<EWCGLiveCompetitionType, List<WCGGGUIWndLiveGridItem>> _m_eShowListForType;
    private showListforLiveType _m_sTempShowListForLiveType;
    private List<WCGGGUIWndLiveGridItem> _m_lTempList;
    private WCGGGUIWndLiveGridItem _m_wTempItem;

    /// <summary>
    /// Scroll content position captured in preInit and restored after each filled page.
    /// </summary>
    private Vector3 _m_vStarPos = Vector3.zero;
    public WCGGGUIWndLiveList(WCGGGUIMonoLiveList _wnd) : base(_wnd)
    {
    }

    public EWCGLiveCompetitionType LiveCompetitionType
    {
        get { return _m_eLiveCompetitionType; }
    }

    /// <summary>
    /// Counts the item slots in the current type's pool, not the records shown, and rebinds
    /// _m_lTempList as a side effect.
    /// </summary>
    public int ShowCount
    {
        get { return _m_eShowListForType == null || !_m_eShowListForType.TryGetValue(_m_eLiveCompetitionType,out _m_lTempList) ?0 : _m_lTempList.Count; }
    }

    protected override void _onShowWnd()
    {
        _setNullDataShow(false);
    }

    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Empties the type map, after which ShowCount reads 0 and initGrid returns early for every
    /// type.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_eShowListForType != null)
        {
            _m_eShowListForType.Clear();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_eShowListForType != null)
        {
            _m_eShowListForType.Clear();
        }
        _m_eShowListForType = null;
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        //初始化所有显示数据列表
        _m_eShowListForType = new Dictionary<EWCGLiveCompetitionType, List<WCGGGUIWndLiveGridItem>>(new EWCGLiveCompetitionTypeComparer());
        if (wnd.showList != null)
        {
            for (int i = 0; i < wnd.showList.Count; i++)
            {
                List<WCGGGUIWndLiveGridItem> list = new List<WCGGGUIWndLiveGridItem>();
                _m_sTempShowListForLiveType = wnd.showList[i];
                if (_m_sTempShowListForLiveType == null
                    || _m_sTempShowListForLiveType.liveItem == null)
                {
                    continue;
                }

                for (int j = 0; j < _m_sTempShowListForLiveType.liveItem.Count; j++)
                {
                    list.Add(new WCGGGUIWndLiveGridItem(_m_sTempShowListForLiveType.liveItem[j]));
                }
                // Dictionary.Add throws if two showList entries share a liveType. Entries with no
                // item list are skipped, so their type has no pool.
                _m_eShowListForType.Add(_m_sTempShowListForLiveType.liveType,list);
            }
        }
        
    }
    /// <summary>
    /// Called from the window's init with the default type. It hides that pool before any data
    /// arrives and captures the scroll start position.
    /// </summary>
    public void preInit(EWCGLiveCompetitionType _type)
    {
        _m_eLiveCompetitionType = _type;
        _hideItems(_m_eLiveCompetitionType);
        if (wnd != null && wnd.scrollRect != null)
        {
            _m_vStarPos = wnd.scrollRect.content.localPosition;
        }
    }

    /// <summary>
    /// Only a real type change hides the old pool; selecting the same type leaves its items as they
    /// are.
    /// </summary>
    public void chgVeiw(EWCGLiveCompetitionType _type)
    {
        if (_m_eLiveCompetitionType != _type)
        {
            _hideItems(_m_eLiveCompetitionType);
            _m_eLiveCompetitionType = _type;
        }
    }

    /// <summary>
    /// Binds _m_lTempList to the list of the given type before filling it.
    /// </summary>
    public void initGrid(List<WCGLiveInfo> _liveInfoList,EWCGLiveCompetitionType _type)
    {
        if (wnd ==null ||wnd.showList == null)
        {
            return;
        }

        if (_m_eShowListForType == null || !_m_eShowListForType.TryGetValue(_type, out _m_lTempList) || _m_lTempList == null)
        {
            return;
        }

        // A null or empty page hides every item in the pool and shows the null-data objects
        // instead.
        if (_liveInfoList == null || _liveInfoList.Count == 0)
        {
            for (int i = 0; i < _m_lTempList.Count; i++)
            {
                _m_lTempList[i].hideWnd();
            }
            _setNullDataShow(true);
            return;
        }

        _setNullDataShow(false);

        for (int i = 0; i < _m_lTempList.Count; i++)
        {
            _m_wTempItem = _m_lTempList[i];
            // Records are matched to items by index. An index past the end of the page, or a null
            // record, leaves that item unchanged.
            if (_m_wTempItem==null || _liveInfoList == null || _liveInfoList.Count < i+1 || _liveInfoList[i] ==null)
            {
                continue;
            }

            _m_wTempItem.init(_liveInfoList[i]);
        }
        //如果当前显示item数量比返回来的Item数量多
        if (_m_lTempList.Count >= _liveInfoList.Count)
        {
            // Hides items beyond the page, starting from the end: with 6 items and 4 records,
            // indices 5 and then 4 are hidden.
            for (int i = _m_lTempList.Count; i > _liveInfoList.Count; i--)
            {
                _m_lTempList[i-1].hideWnd();
            }
        }

        if (wnd != null && wnd.scrollRect !=null)
        {
            // Each filled page starts from the recorded scroll position.
            wnd.scrollRect.content.localPosition = _m_vStarPos;
        }

        

    }

    /// <summary>
    /// Hides every non-null item in the type's pool, binding _m_lTempList to that pool.
    /// </summary>
    private void _hideItems(EWCGLiveCompetitionType _type)
    {
        if (_m_eShowListForType.TryGetValue(_type,out _m_lTempList))
        {
            if (_m_lTempList ==null)
            {
                return;
            }
            for (int i = 0; i < _m_lTempList.Count; i++)
            {
                _m_wTempItem = _m_lTempList[i];
                if (_m_wTempItem == null)
                {
                    continue;
                }
                _m_wTempItem.hideWnd();
            }
        }
    }

    private void _setNullDataShow(bool _show)
    {
        if (wnd ==null || wnd.nullDataShowList == null)
        {
            return;
        }
        for (int i = 0; i < wnd.nullDataShowList.Count; i++)
        {
            ALUGUICommon.setGameObjEnable(wnd.nullDataShowList[i], _show);
        }
    }

    //拿到Item
    private WCGGGUIWndLiveGridItem _getLiveGridItem(long _liveId)
    {
        // Returns the first shown item in the bound pool whose recordId equals the ID. Hidden
        // items are ignored, so a record no longer on screen gets no refresh.
        for (int i = 0; i < _m_lTempList.Count; i++)
        {
            _m_wTempItem = _m_lTempList[i];
            if (_m_wTempItem == null || !_m_wTempItem.isShow || _m_wTempItem.recordId != _liveId)
            {
                continue;
            }

            return _m_wTempItem;
        }
        return null;
    }

    public void refreshVotedNum(WCGLiveInfo _liveInfo)
    {
        WCGGGUIWndLiveGridItem item = _getLiveGridItem(_liveInfo.LiveID);
        if (item != null)
        {
            item.refreshVotedNum();
        }
    }
}
