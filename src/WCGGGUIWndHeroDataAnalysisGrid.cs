/*
 * Lists hero battle statistics for each team as collapsible groups: each team gets a summary row
 * followed by one row per hero, and the hero rows start hidden. The base container creates the row
 * wrappers through _createItemWnd. subWndItemInit records each summary row together with its hero
 * rows in a HeroAnalysisData entry. When a summary row raises ClickShowHideBtn, _clickShowHideBtn
 * finds the entries whose parent is that row and shows or hides their hero rows. The entry list is
 * created in _onWndInitDone, emptied on reset and dropped on discard.
 */
using System.Collections.Generic;

/// <summary>
/// 英雄战斗数据分析界面
/// </summary>
public class WCGGGUIWndHeroDataAnalysisGrid :
    _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonHeroAnalysisItem, WCGGGUIMonoHeroDataAnalysisGrid,
        WCGGGUIWndCommonHeroAnalysisItem>
{
    /// <summary>
    /// 英雄分析数据列表
    /// </summary>
    private List<HeroAnalysisData> _m_dHeroAnalysisDateList;

    /// <summary>
    /// 锁定的英雄界面
    /// </summary>
    private WCGGGUIWndCommonHeroAnalysisItem _m_wTempWndItem;

    /// <summary>
    /// 英雄战斗数据分析界面
    /// </summary>
    /// <param name="_containerMono">容器mono对象</param>
    public WCGGGUIWndHeroDataAnalysisGrid(WCGGGUIMonoHeroDataAnalysisGrid _containerMono)
        : base(_containerMono)
    {
    }

    /// <summary>
    /// 创建子界面。
    /// </summary>
    /// <param name="_itemMono">mono对象。</param>
    /// <returns>创建出来的子界面对象。</returns>
    protected override WCGGGUIWndCommonHeroAnalysisItem _createItemWnd(WCGGGUIMonoCommonHeroAnalysisItem _itemMono)
    {
        return new WCGGGUIWndCommonHeroAnalysisItem(_itemMono);
    }

    /// <summary>
    /// 当界面打开时调用。
    /// </summary>
    protected override void _onShowWnd()
    {
    }

    /// <summary>
    /// 当界面关闭时调用。
    /// </summary>
    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// 当界面重置时调用。
    /// </summary>
    protected override void _onReset()
    {
        // Only the grouping records are cleared; the list object is kept for the next
        // subWndItemInit.
        if (null != _m_dHeroAnalysisDateList)
        {
            _m_dHeroAnalysisDateList.Clear();
        }           
    }

    /// <summary>
    /// 当界面隐藏释放时调用。
    /// </summary>
    protected override void _onDiscard()
    {
        if (null != _m_dHeroAnalysisDateList)
        {
            _m_dHeroAnalysisDateList.Clear();
        }  
        // With the list null, _clickShowHideBtn returns early until _onWndInitDone creates a new
        // one.
        _m_dHeroAnalysisDateList = null;
    }

    /// <summary>
    /// 当界面对象初始化完毕后根据传入的数据信息初始化界面状态。
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // Each init creates a new list, which drops any groups recorded before.
        _m_dHeroAnalysisDateList = new List<HeroAnalysisData>();
    }

    /// <summary>
    /// 子界面初始化
    /// </summary>
    /// <param name="_teamResult"></param>
    /// <param name="_isSelf"></param>
    public void subWndItemInit(WCGTeamResult _teamResult, bool _isSelf)
    {
        // A team's first row is its summary row. The field is reused below and ends up pointing at
        // the last row added.
        _m_wTempWndItem = addItemWnd();
        if (null == _m_wTempWndItem)
        {
            return;
        }
        _m_wTempWndItem.setRefInfoSum(_teamResult);
        _m_wTempWndItem.setColor(_isSelf);
        // Only summary rows are subscribed, so only they can expand or collapse a group.
        _m_wTempWndItem.ClickShowHideBtn += _clickShowHideBtn;
        // A team without analysis data keeps its summary row but gets no group, so toggling that
        // row finds nothing to show or hide.
        if (_teamResult.Team.DataAnalysisMgr == null)
        {
            return;
        }

        // The group is registered before its hero rows are added. For example, three hero entries
        // with one null give one summary row and two hero rows, hidden at the end.
        HeroAnalysisData tempHeroAnalysisData = new HeroAnalysisData(_m_wTempWndItem);
        _m_dHeroAnalysisDateList.Add(tempHeroAnalysisData);

        List<WCGBattleDataAnalysisMgr.ActorBattleData> tempHeroBattelDataList = _teamResult.Team.DataAnalysisMgr.HeroBattelDataList;
        if (null == tempHeroBattelDataList)
        {
            return;
        }
        for (int i = 0; i < tempHeroBattelDataList.Count; ++i)
        {
            if (null == tempHeroBattelDataList[i])
            {
                continue;
            }
            // If a row cannot be added, the method returns before the final hide, so the hero rows
            // already added for this team keep whatever visibility addItemWnd gave them.
            _m_wTempWndItem = addItemWnd();
            if (null == _m_wTempWndItem)
            {
                return;
            }
            _m_wTempWndItem.setRefInfoItem(tempHeroBattelDataList[i]);
            _m_wTempWndItem.setColor(_isSelf);

            tempHeroAnalysisData.addItem(_m_wTempWndItem);
        }
        // Hero rows start collapsed until the summary row's toggle asks to show them.
        tempHeroAnalysisData.setVisible(false);
    }

    //战斗数据列表内部伸缩点击事件
    private void _clickShowHideBtn(bool _isShow, WCGGGUIWndCommonHeroAnalysisItem _item)
    {
        // Every group whose parent is the clicked row is updated, because the loops do not stop at
        // the first match.
        if (null == _m_dHeroAnalysisDateList)
        {
            return;
        }
        if (_isShow == true)
        {
            for (int i = 0; i < _m_dHeroAnalysisDateList.Count; ++i)
            {
                if (_m_dHeroAnalysisDateList[i].ParentNodeItem == _item)
                {
                    _m_dHeroAnalysisDateList[i].setVisible(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < _m_dHeroAnalysisDateList.Count; ++i)
            {
                if (_m_dHeroAnalysisDateList[i].ParentNodeItem == _item)
                {
                    _m_dHeroAnalysisDateList[i].setVisible(false);
                }
            }
        }
    }

    //伸缩数据内部类
    public class HeroAnalysisData
    {
        //锁定的英雄界面
        private WCGGGUIWndCommonHeroAnalysisItem _m_wHeroAnalysisItem;

        //英雄分析数据列表
        private List<WCGGGUIWndCommonHeroAnalysisItem> _m_wHeroAnalysisChidItemList;

        /// <summary>
        /// Pairs a summary row with its hero rows. The summary row is only stored for matching;
        /// setVisible never shows or hides it.
        /// </summary>
        public HeroAnalysisData(WCGGGUIWndCommonHeroAnalysisItem _item)
        {
            _m_wHeroAnalysisItem = _item;
            _m_wHeroAnalysisChidItemList = new List<WCGGGUIWndCommonHeroAnalysisItem>();
        }

        public WCGGGUIWndCommonHeroAnalysisItem ParentNodeItem
        {
            get
            {
                return _m_wHeroAnalysisItem;
            }
        }

        public void setVisible(bool _isShow)
        {
            if (null == _m_wHeroAnalysisChidItemList)
            {
                return;
            }
            if (true == _isShow)
            {
                for (int i = 0; i < _m_wHeroAnalysisChidItemList.Count; ++i)
                {
                    _m_wHeroAnalysisChidItemList[i].showWnd();
                }
            }
            else
            {
                for (int i = 0; i < _m_wHeroAnalysisChidItemList.Count; ++i)
                {
                    _m_wHeroAnalysisChidItemList[i].hideWnd();
                }
            }
        }

        /// <summary>
        /// Null rows are ignored, so only real rows are toggled by setVisible.
        /// </summary>
        public void addItem(WCGGGUIWndCommonHeroAnalysisItem _item)
        {
            if (null == _item)
            {
                return;
            }
            if (null == _m_wHeroAnalysisChidItemList)
            {
                return;
            }
            _m_wHeroAnalysisChidItemList.Add(_item);
        }
    }
}
