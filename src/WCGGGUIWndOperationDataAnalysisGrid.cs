/*
 * Lists each team's battle operations as collapsible groups: one summary row per team, followed by
 * one row per recorded operation, with the operation rows hidden at first. subWndItemInit builds
 * the rows through the base container's addItemWnd and records them in an OperationAnalysisData
 * keyed by the summary row. A summary row's ClickShowHideBtn event reaches _clickShowHideBtn,
 * which shows or hides the rows of every group whose parent is that row. The group list lives from
 * _onWndInitDone to _onDiscard and is emptied on reset.
 */
using System.Collections.Generic;

/// <summary>
/// 操作分析界面
/// </summary>
public class WCGGGUIWndOperationDataAnalysisGrid :
    _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonOperationAnalysisItem, WCGGGUIMonoOperationDataAnalysisGrid,
        WCGGGUIWndCommonOperationAnalysisItem>
{
    /// <summary>
    /// 操作分析数据列表
    /// </summary>
    private List<OperationAnalysisData> _m_dOperationAnalysisDateList;

    /// <summary>
    /// 锁定的操作界面
    /// </summary>
    private WCGGGUIWndCommonOperationAnalysisItem _m_wTempWndItem;

    public WCGGGUIWndOperationDataAnalysisGrid(WCGGGUIMonoOperationDataAnalysisGrid _containerMono)
        : base(_containerMono)
    {
    }

    /// <summary>
    /// 创建子界面。
    /// </summary>
    /// <param name="_itemMono">mono对象。</param>
    /// <returns>创建出来的子界面对象。</returns>
    protected override WCGGGUIWndCommonOperationAnalysisItem _createItemWnd(WCGGGUIMonoCommonOperationAnalysisItem _itemMono)
    {
        return new WCGGGUIWndCommonOperationAnalysisItem(_itemMono);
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
        // Reset clears the grouping records but keeps the list for the next subWndItemInit.
        if (null != _m_dOperationAnalysisDateList)
        {
            _m_dOperationAnalysisDateList.Clear();
        }           
    }

    /// <summary>
    /// 当界面隐藏释放时调用。
    /// </summary>
    protected override void _onDiscard()
    {
        if (null != _m_dOperationAnalysisDateList)
        {
            _m_dOperationAnalysisDateList.Clear();
        }  
        // With the list null, _clickShowHideBtn returns early until _onWndInitDone creates a new
        // one.
        _m_dOperationAnalysisDateList = null;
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
        _m_dOperationAnalysisDateList = new List<OperationAnalysisData>();
    }

    /// <summary>
    /// 子界面初始化
    /// </summary>
    /// <param name="_team"></param>
    /// <param name="_selfCamp">true 我方 false 敌方</param>
    public void subWndItemInit(WCGBattleTeam _team, bool _selfCamp)
    {
        // A null team adds nothing, not even a summary row.
        if (null == _team)
        {
            return;
        }
        _m_wTempWndItem = addItemWnd();
        if (null == _m_wTempWndItem)
        {
            return;
        }
        _m_wTempWndItem.setRefInfoSum(_team);
        // Only the summary row is colored by camp side; the operation rows added below get no
        // color call here.
        _m_wTempWndItem.setColor(_selfCamp);
        _m_wTempWndItem.ClickShowHideBtn += _clickShowHideBtn;

        // A team without analysis data keeps its summary row but gets no group, so toggling that
        // row changes nothing.
        if (_team.DataAnalysisMgr == null)
        {
            return;
        }

        // The group is registered under the summary row before any operation rows are added to it.
        OperationAnalysisData tempOperationAnalysisData = new OperationAnalysisData(_m_wTempWndItem);
        _m_dOperationAnalysisDateList.Add(tempOperationAnalysisData);

        List<WCGBattleDataAnalysisMgr.OperationCompleteData> tempOperationAliveDataList = _team.DataAnalysisMgr.OperationDataList;
        if (null == tempOperationAliveDataList)
        {
            return;
        }
        // A null operation entry ends the method, not just the iteration: later entries are
        // skipped and the final hide does not run. For example, entries [a, null, b] add only a's
        // row, and that row is never passed to setVisible(false).
        for (int i = 0; i < tempOperationAliveDataList.Count; ++i)
        {
            if (null == tempOperationAliveDataList[i])
            {
                return;
            }
            _m_wTempWndItem = addItemWnd();
            if (null == _m_wTempWndItem)
            {
                return;
            }
            _m_wTempWndItem.setRefInfoItem(tempOperationAliveDataList[i]);
            tempOperationAnalysisData.addItem(_m_wTempWndItem);
        }
        // Operation rows start collapsed until the summary row's toggle shows them.
        tempOperationAnalysisData.setVisible(false);
    }

    //战斗数据列表内部伸缩点击事件
    private void _clickShowHideBtn(bool _isShow, WCGGGUIWndCommonOperationAnalysisItem _item)
    {
        // Every group whose parent is the clicked row is updated, because the loops do not stop at
        // the first match.
        if (null == _m_dOperationAnalysisDateList)
        {
            return;
        }
        if (_isShow == true)
        {
            for (int i = 0; i < _m_dOperationAnalysisDateList.Count; ++i)
            {
                if (_m_dOperationAnalysisDateList[i].ParentNodeItem == _item)
                {
                    _m_dOperationAnalysisDateList[i].setVisible(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < _m_dOperationAnalysisDateList.Count; ++i)
            {
                if (_m_dOperationAnalysisDateList[i].ParentNodeItem == _item)
                {
                    _m_dOperationAnalysisDateList[i].setVisible(false);
                }
            }
        }
    }

    //伸缩数据内部类
    public class OperationAnalysisData
    {
        //操作分析界面
        private WCGGGUIWndCommonOperationAnalysisItem _m_wOperationAnalysisItem;

        //操作分析数据列表
        private List<WCGGGUIWndCommonOperationAnalysisItem> _m_lOperationAnalysisItemList;

        /// <summary>
        /// Pairs a summary row with its operation rows. Only the child rows are shown or hidden by
        /// setVisible; the summary row is used only for matching.
        /// </summary>
        public OperationAnalysisData(WCGGGUIWndCommonOperationAnalysisItem _item)
        {
            _m_wOperationAnalysisItem = _item;
            _m_lOperationAnalysisItemList = new List<WCGGGUIWndCommonOperationAnalysisItem>();
        }

        public WCGGGUIWndCommonOperationAnalysisItem ParentNodeItem
        {
            get
            {
                return _m_wOperationAnalysisItem;
            }
        }

        public void setVisible(bool _isShow)
        {
            if (null == _m_lOperationAnalysisItemList)
            {
                return;
            }
            if (true == _isShow)
            {
                for (int i = 0; i < _m_lOperationAnalysisItemList.Count; ++i)
                {
                    _m_lOperationAnalysisItemList[i].showWnd();
                }
            }
            else
            {
                for (int i = 0; i < _m_lOperationAnalysisItemList.Count; ++i)
                {
                    _m_lOperationAnalysisItemList[i].hideWnd();
                }
            }
        }

        /// <summary>
        /// Null rows are ignored, so setVisible only touches real rows.
        /// </summary>
        public void addItem(WCGGGUIWndCommonOperationAnalysisItem _item)
        {
            if (null == _item)
            {
                return;
            }
            if (null == _m_lOperationAnalysisItemList)
            {
                return;
            }
            _m_lOperationAnalysisItemList.Add(_item);
        }
    }
}
